namespace Toolkit.Common
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    /// <summary>
    /// Defines methods for managing the IsolatedStorage.
    /// </summary>
    public interface IIsolatedStorageManager
    {
        /// <summary>
        /// Saves the input stream to the target path on isolated storage.
        /// </summary>
        Task Save(string path, Stream inputStream);

        /// <summary>
        /// Saves a string (text) to a target path on isolated storage.
        /// </summary>
        Task Save(string path, string text);

        /// <summary>
        /// Appends the text to the specified text file.
        /// </summary>
        Task AppendText(string path, string text);

        /// <summary>
        /// Returns a stream representing the target file (or throw a exception if file not exists).
        /// </summary>
        Task<Stream> Load(string path);

        /// <summary>
        /// Deletes the file at the target path.
        /// </summary>
        Task DeleteFile(string path);

        /// <summary>
        /// Deletes the folder at the target path.
        /// </summary>
        Task DeleteFolder(string path);

        /// <summary>
        /// Deletes the contents of the folder at the target path.
        /// </summary>
        Task DeleteFolderContents(string path);

        /// <summary>
        /// Creates the folders at the target path (with any missing sub-folders).
        /// </summary>
        Task CreateFolder(string dir);

        /// <summary>
        /// True - if file exists otherwise false.
        /// </summary>
        Task<bool> FileExists(string path);

        /// <summary>
        /// True - if specified folder exists, otherwise false;
        /// </summary>
        /// <param name="path">Absolute path to a folder.</param>
        /// <returns>Returns true or false.</returns>
        Task<bool> FolderExists(string path);

        /// <summary>
        /// Gets the file creation time.
        /// </summary>
        Task<DateTimeOffset> GetFileCreationTime(string path);

        /// <summary>
        /// Retrieves the names of files within the directory.
        /// </summary>
        Task<string[]> GetFileNames(string dir);

        /// <summary>
        /// Saves the setting to local setting.
        /// </summary>
        /// <seealso cref="TryGetSetting{T}"/>
        void SaveSetting<T>(string name, T value) where T : class;

        ///<summary>
        /// Gets the setting.
        ///</summary>
        ///<seealso cref="SaveSetting{T}"/>
        T TryGetSetting<T>(string name, T defaultValue) where T : class;  
    }
}
