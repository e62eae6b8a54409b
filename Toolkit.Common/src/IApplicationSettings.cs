namespace Toolkit.Common
{
    /// <summary>
    /// Defines the interface to get/set application settings.
    /// </summary>
    public interface IApplicationSettings
    {
        /// <summary>
        /// Gets or sets the value for the given key.
        /// </summary>
        object this[string key] { get; set; }

        /// <summary>
        /// Gets the value associated with the specified key.
        /// </summary>
        /// <param name="key">Key whose value to get.</param>
        /// <param name="value">
        /// When this method returns, the value associated with the specified key, if the
        /// key is found; otherwise, the default value. This parameter is passed uninitialized.
        /// </param>
        /// <typeparam name="T">Type of the value associated with this key.</typeparam>
        /// <returns>true if the settings contain an element with the specified key; otherwise, false.</returns>
        bool TryGetValue<T>(string key, out T value);
    }
}
