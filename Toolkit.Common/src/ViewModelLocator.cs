namespace Toolkit.Common
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Base class that exposes minimum interface used by DotNetRuntimeShell
    /// when parsing arguments and providing inputs to the view specific 
    /// ViewModel.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ViewModelLocator
    {
        /// <summary>
        /// Initializes a new instance of the ViewModelLocator class.
        /// </summary>
        public ViewModelLocator()
        {
            // Keys compare ordinally and case-sensitively.
            this.Cabinet = new Dictionary<string, NotifyPropertyBase>();
        }

        /// <summary>
        /// Deserialization runs no constructor, and the setter accepts anything. If Cabinet ends up
        /// null, every method below throws.
        /// </summary>
        [DataMember]
        public Dictionary<string, NotifyPropertyBase> Cabinet { get; set; }

        /// <summary>
        /// Add the four letter code of a view and its associated view model.
        /// </summary>
        /// <param name="key">
        /// The four letter code identifying the associated view.
        /// </param>
        /// <param name="viewModel">
        /// A view model that will be associated with the specified key.
        /// </param>
        /// <remarks>
        /// If the key is already present, the view model will be updated
        /// with the new view model.
        /// </remarks>
        public void AddOrSet(string key, NotifyPropertyBase viewModel)
        {
            // This replaces any existing entry and throws for a null key. A null view model is
            // stored, and Locate then returns null just as for a missing key.
            this.Cabinet[key] = viewModel;
        }

        /// <summary>
        /// Returns a view model associated with the specified key.
        /// </summary>
        /// <param name="key">
        /// The four letter code identifying the associated view.
        /// </param>
        /// <returns>
        /// A ViewModel if the key is registered, null otherwise.
        /// </returns>
        public NotifyPropertyBase Locate(string key)
        {
            if (this.Cabinet.ContainsKey(key))
            {
                return this.Cabinet[key];
            }

            return null;
        }

        /// <summary>
        /// Removes the specified key from the repository.
        /// </summary>
        /// <param name="key">
        /// The four letter code identifying the associated view.
        /// </param>
        public void Remove(string key)
        {
            // Removing a key that is not present does nothing.
            if (this.Cabinet.ContainsKey(key))
            {
                this.Cabinet.Remove(key);
            }
        }

        /// <summary>
        /// Determines whether the specified key is already present in the repository.
        /// </summary>
        /// <param name="key">
        /// The four letter code identifying the associated view.
        /// </param>
        /// <returns>
        /// True if the repository contains the specified key, otherwise false.
        /// </returns>
        public bool ContainsKey(string key)
        {
            return this.Cabinet.ContainsKey(key);
        }
    }
}
