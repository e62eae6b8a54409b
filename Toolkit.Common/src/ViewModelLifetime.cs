namespace Toolkit.Common
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Class representing the lifetime of the viewmodel in the DotNetRuntimeShell
    /// </summary>
    [DataContract(Namespace = "")]
    public class ViewModelLifetime
    {
        /// <summary>
        /// This field is not a DataMember, and deserialization runs no initializer, so it stays at
        /// the default MinValue. A deserialized lifetime therefore reads as expired until Reset.
        /// </summary>
        private DateTime birthDate = DateTime.MinValue;

        /// <summary>
        /// Initializes a new instance of the ViewModelLifetime class.
        /// </summary>
        public ViewModelLifetime() : this(ViewModelValidity.OneDay)
        {
        }

        /// <summary>
        /// Initializes a new instance of the ViewModelLifetime class.
        /// </summary>
        /// <param name="validity">
        /// An enumeration describing the validity lifetime for the view.
        /// </param>
        public ViewModelLifetime(ViewModelValidity validity)
        {
            // The enum's numeric value is taken as the number of minutes.
            this.LifetimeInMinutes = (int)validity;
        }

        /// <summary>
        /// Initializes a new instance of the ViewModelLifetime class.
        /// </summary>
        /// <param name="lifetimeInMinutes">
        /// Number of minutes the view should be considered valid for.
        /// </param>
        public ViewModelLifetime(int lifetimeInMinutes)
        {
            this.LifetimeInMinutes = lifetimeInMinutes;
        }

        [DataMember]
        public int LifetimeInMinutes { get; set; }

        /// <summary>
        /// Gets a value indicating whether the lifetime of the view has been exceeded.
        /// </summary>
        public bool IsExpired
        {
            get
            {
                // MinValue means never started or forced to expire. The check is strict: with 60
                // minutes and Reset at 10:00 UTC, the lifetime is still valid at exactly 11:00 and
                // expired after that.
                return (this.birthDate == DateTime.MinValue) ||
                    TimeSpan.Compare(
                        (DateTime.UtcNow - this.birthDate),
                        TimeSpan.FromMinutes(this.LifetimeInMinutes)) > 0;
            }
        }

        /// <summary>
        /// Restarts the lifetime clock.
        /// </summary>
        public void Reset()
        {
            this.birthDate = DateTime.UtcNow;
        }

        /// <summary>
        /// Forces immediate expiration.
        /// </summary>
        public void Expire()
        {
            this.birthDate = DateTime.MinValue;
        }
    }
}
