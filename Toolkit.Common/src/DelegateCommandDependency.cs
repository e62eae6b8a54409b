namespace Toolkit.Common
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// Implements a dependency between updates of an INotifyPropertyChanged
    /// implementors property and RaiseCanExecuteChanged calls on a DelegateCommand.
    /// </summary>
    public class DelegateCommandDependency
    {
        /// <summary>
        /// While attached, the owner's PropertyChanged event holds a delegate to this instance.
        /// That keeps this instance and its command reachable from the owner until Detach.
        /// </summary>
        private DelegateCommand delegateCommand;
        private INotifyPropertyChanged propertyOwner;
        private string propertyName;
        /// <summary>
        /// This flag makes Attach and Detach idempotent, so the handler is never subscribed twice
        /// or removed when absent.
        /// </summary>
        private bool attached;

        /// <summary>
        /// Initializes a new instance of the DelegateCommandDependency class.
        /// </summary>
        private DelegateCommandDependency(DelegateCommand delegateCommand, INotifyPropertyChanged propertyOwner, string propertyName)
        {
            this.delegateCommand = delegateCommand;
            this.propertyOwner = propertyOwner;
            this.propertyName = propertyName;
        }

        /// <summary>
        /// Creates a new DelegateCommandDependency and attaches it to the specified
        /// delegateCommand and propertyOwner.PropertyChanged events.
        /// </summary>
        /// <param name="delegateCommand">
        /// The DelegateCommand to be notified about propertyOwners property changes.
        /// </param>
        /// <param name="propertyOwner">
        /// The INotifyPropertyChanged implementor to be observed.
        /// </param>
        /// <param name="propertyName">
        /// The property of propertyOwner we are interested in.
        /// </param>
        public static DelegateCommandDependency Create(DelegateCommand delegateCommand, INotifyPropertyChanged propertyOwner, string propertyName)
        {
            if (delegateCommand == null)
            {
                throw new ArgumentNullException("delegateCommand");
            }

            if (propertyOwner == null)
            {
                throw new ArgumentNullException("propertyOwner");
            }
            
            if (propertyName == null)
            {
                throw new ArgumentNullException("propertyName");
            }

            DelegateCommandDependency dependency = new DelegateCommandDependency(delegateCommand, propertyOwner, propertyName);
            // Create always returns an instance that is already attached.
            dependency.Attach();

            return dependency;
        }

        /// <summary>
        /// Unregisters from the PropertyChanged event.
        /// </summary>
        public void Detach()
        {
            if (attached)
            {
                this.propertyOwner.PropertyChanged -= this.PropertyChanged;
                attached = false;
            }
        }

        /// <summary>
        /// Registers with the PropertyChanged event.
        /// </summary>
        public void Attach()
        {
            if (!attached)
            {
                this.propertyOwner.PropertyChanged += this.PropertyChanged;
                attached = true;
            }
        }
        
        private void PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The match is exact and case-sensitive. A notification with a null or empty property
            // name does not raise CanExecuteChanged.
            if (e.PropertyName == this.propertyName)
            {
                this.delegateCommand.RaiseCanExecuteChanged();
            }
        }
    }
}
