namespace Toolkit.Common
{
    using System.Threading.Tasks;
    using System;

    /// <summary>
    /// Defines CacheMangaer interface. Provides cache managment methods.
    /// </summary>
    public interface ICacheManager
    {
        /// <summary>
        /// Delete a file at given path
        /// </summary>
        /// <param name="path">The local file path</param>
        /// <returns>The task </returns>
        Task Delete(string path);

        /// <summary>
        /// Loads the file by given type
        /// </summary>
        /// <typeparam name="DataType">The data type to de-serialization</typeparam>
        /// <param name="path">The local file path</param>
        /// <returns>The task <see cref="DataType"/></returns>
        Task<DataType> Load<DataType>(string path);

        /// <summary>
        /// Loads the file by given type without throwing exception when it fails.
        /// </summary>
        /// <typeparam name="DataType">The data type to de-serialization</typeparam>
        /// <param name="path">The local file path</param>
        /// <returns>The task <see cref="DataType"/></returns>
        Task<DataType> SafeLoad<DataType>(string path);

        /// <summary>
        /// Save the given data instance into the local file path
        /// </summary>
        /// <param name="path">The local file path</param>
        /// <param name="data">The object to serialize</param>
        /// <returns>The task</returns>
        Task Save(string path, object data);

        /// <summary>
        /// Saves the given text into a text file at local file path.
        /// </summary>
        /// <param name="path">The local file path</param>
        /// <param name="text">The text to save.</param>
        /// <returns>The task</returns>
        Task SaveText(string path, string text);

        /// <summary>
        /// Appends the given text into a text file at local file path.
        /// </summary>
        /// <param name="path">The local file path</param>
        /// <param name="text">The text to save.</param>
        /// <returns>The task</returns>
        Task AppendText(string path, string text);

        /// <summary>
        /// Check if the given key exist in the key-value storage package
        /// </summary>
        /// <param name="key">The key</param>
        /// <returns>The Task</returns>
        Task<bool> ExistInCache(string key);

        /// <summary>
        /// Reads the file at the local path and provides its text.
        /// </summary>
        /// <param name="path">The local file path</param>
        /// <returns>Task that returns text on success.</returns>
        Task<string> ReadText(string path);

        /// <summary>
        /// Adds the given type as a known type during serialization.
        /// </summary>
        /// <param name="type">The type to add.</param>
        void AddKnownType(Type type);

        /// <summary>
        /// Gets the file creation time for the given file.
        /// </summary>
        /// <param name="path">The absolute file path.</param>
        /// <returns>Task with the file creation time.</returns>
        Task<DateTimeOffset> GetFileCreationTime(string path);

        /// <summary>
        /// Deletes the given folder and all its content.
        /// </summary>
        /// <param name="folderPath">The absolute path of folder.</param>
        /// <returns>Task to await on.</returns>
        Task DeleteFolder(string folderPath);
    }
}
