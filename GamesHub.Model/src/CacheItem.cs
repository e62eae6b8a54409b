namespace GamesHub.Model
{
    using System;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    /// <summary>
    /// Data container to put in Cache dictionaries
    /// </summary>
    /// <typeparam name="TItemValue">type (must be class) to be used in a CacheItems dictonary</typeparam>
    [DataContract]
    public class CacheItem<TItemValue>
        where TItemValue : class
    {
        /// <summary>
        /// Only Value carries [DataMember]; the expiry is not part of the data contract, so a
        /// deserialized item keeps MinValue and reads as expired until ExpirationTime is set again.
        /// </summary>
        private DateTimeOffset _expirationTime;
        private TItemValue _value;

        /// <summary>
        /// Default constructor is used during serialization
        /// </summary>
        public CacheItem()
        {
            // MinValue makes a default-constructed item count as already expired, so it is never
            // served as fresh.
            this._expirationTime = DateTimeOffset.MinValue;
            this._value = default(TItemValue);
        }

        /// <summary>
        /// Constructor that sets the expiration
        /// </summary>
        /// <param name="value">value to be stored</param>
        /// <param name="expirationTime">time from now when the data should expire</param>
        public CacheItem(TItemValue value, TimeSpan expirationTime)
        {
            // Expiry is relative to creation: a 5 minute TimeSpan created at 12:00 UTC expires at
            // 12:05 UTC. A negative TimeSpan yields an item that is expired at once.
            this._expirationTime = DateTimeOffset.UtcNow.Add(expirationTime);
            this._value = value;
        }

        /// <summary>
        /// Gets whether or not the cached data has expired
        /// </summary>
        public bool IsExpired
        {
            // Strictly earlier than now: an item whose expiry equals the current instant is still
            // treated as valid.
            get { return this.ExpirationTime.CompareTo(DateTimeOffset.UtcNow) < 0; }
        }

        /// <summary>
        /// Gets or sets the actual value cached by this entity
        /// </summary>
        [DataMember]
        public TItemValue Value
        {
            get { return this._value; }
            set { this._value = value; }
        }

        /// <summary>
        /// Gets the time at which this cache item expires.
        /// </summary>
        public DateTimeOffset ExpirationTime
        {
            get
            {
                return this._expirationTime;
            }

            set
            {
                this._expirationTime = value;
            }
        }
    }
}
