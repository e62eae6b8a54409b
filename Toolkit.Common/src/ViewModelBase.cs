namespace Toolkit.Common
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class of the view models: activation by the page that shows it, its display state,
    /// and the network check its refreshes rest on. None of this state is a data member, so a
    /// view model restored from storage starts inactive.
    /// </summary>
    [DataContract(Namespace = "")]
    public abstract class ViewModelBase : NotifyPropertyBase
    {
        /// <summary>
        /// The display state.
        /// </summary>
        private ViewModelState currentState;

        /// <summary>
        /// Whether the view model's work is done (its page may close).
        /// </summary>
        private bool isFinished;

        /// <summary>
        /// Initializes a new instance of the ViewModelBase class.
        /// </summary>
        /// <param name="useCommandManager">
        /// Whether commands should be re-queried by a command manager; the phone has none, so no
        /// caller asks for one and the value changes nothing.
        /// </param>
        protected ViewModelBase(bool useCommandManager)
        {
        }

        /// <summary>
        /// Gets a value indicating whether the view model is active (between Activate and DeActivate).
        /// </summary>
        public bool IsActive { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the device has a network connection, as the registered
        /// INetworkConnectionUtility reports it.
        /// </summary>
        public bool IsNetworkAvailable
        {
            get
            {
                return Container.Instance.Resolve<INetworkConnectionUtility>().IsConnected;
            }
        }

        /// <summary>
        /// Gets or sets the display state; a change raises PropertyChanged and OnCurrentStateChanged.
        /// </summary>
        public ViewModelState CurrentState
        {
            get
            {
                return this.currentState;
            }

            set
            {
                if (this.SetPropertyValue(ref this.currentState, value, "CurrentState"))
                {
                    this.OnCurrentStateChanged();
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the view model's work is done, so that its page
        /// can close.
        /// </summary>
        public bool IsFinished
        {
            get
            {
                return this.isFinished;
            }

            set
            {
                this.SetPropertyValue(ref this.isFinished, value, "IsFinished");
            }
        }

        /// <summary>
        /// Activates the view model (its page is shown).
        /// </summary>
        public virtual void Activate()
        {
            this.IsActive = true;
        }

        /// <summary>
        /// Deactivates the view model (its page is left).
        /// </summary>
        public virtual void DeActivate()
        {
            this.IsActive = false;
        }

        /// <summary>
        /// Called after CurrentState changed.
        /// </summary>
        protected virtual void OnCurrentStateChanged()
        {
        }
    }
}
