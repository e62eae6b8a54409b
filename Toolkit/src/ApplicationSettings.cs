namespace Toolkit
{
    using System.IO.IsolatedStorage;
    using Toolkit.Common;

    /// <summary>
    /// Wrapper class for the IsolatedStorageSettings class providing
    /// IApplicationSettings compatibility.
    /// </summary>
    public class ApplicationSettings : IApplicationSettings
    {
        /// <summary>
        /// Indexer for the application settings container.
        /// </summary>
        /// <param name="key">The key of the setting to get or set.</param>
        /// <returns>The value corresponding to the key.</returns>
        public object this[string key]
        {
            get
            {
                // Reading a missing key throws KeyNotFoundException; use TryGetValue when the key
                // may be absent.
                return IsolatedStorageSettings.ApplicationSettings[key];
            }

            set
            {
                // Setting adds the key or replaces its existing value.
                IsolatedStorageSettings.ApplicationSettings[key] = value;
            }
        }

        /// <inheritdoc />
        public bool TryGetValue<T>(string key, out T value)
        {
            // Returns false and leaves value at default(T) when the key is missing.
            return IsolatedStorageSettings.ApplicationSettings.TryGetValue<T>(key, out value);
        }
    }
}
