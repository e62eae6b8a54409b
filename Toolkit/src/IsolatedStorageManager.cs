/*
 * Wraps the app's local storage for file, folder and keyed-setting operations. Most file methods
 * resolve paths against ApplicationData.Current.LocalFolder, while AppendText goes through the
 * IsolatedStorageFile user store and the settings methods use
 * IsolatedStorageSettings.ApplicationSettings. Storage failures inside the file and folder methods
 * are rethrown as IsolatedStorageException with the original as the inner exception. FileExists
 * and FolderExists are the exception: they turn FileNotFoundException into false. No state is kept
 * between calls, and Save(path, Stream) decodes the stream to text and hands it to Save(path,
 * string).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Runtime.InteropServices.WindowsRuntime;
using System.Threading.Tasks;
using Toolkit.Common;
using Windows.Storage;
using Windows.Storage.FileProperties;
using Windows.Storage.Streams;

namespace Toolkit
{
    /// <summary>
    /// Provides methods for manipulating user data files.
    /// 
    /// All exceptions are wrapped in an <see cref="IsolatedStorageException"/> that
    /// can be caught instead of more specific exception types.
    /// 
    /// See <see cref="IIsolatedStorageManager"/>
    /// </summary>
    public class IsolatedStorageManager : IIsolatedStorageManager
    {
        private const string ComponentName = "IsolatedStorageManager";
        public async Task CreateFolder(string dir)
        {
            try
            {
                // OpenIfExists makes a repeat call on an existing folder succeed and leaves that
                // folder's contents in place.
                await ApplicationData.Current.LocalFolder.CreateFolderAsync(dir,
                    CreationCollisionOption.OpenIfExists);
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        /// <summary>
        /// Save a file. (WinRT)
        /// </summary>
        public async Task Save(string path, Stream inputStream)
        {
            // These checks run before any try block, so a null or empty argument surfaces as
            // ArgumentNullException rather than being wrapped.
            if (string.IsNullOrEmpty(path)) { throw new ArgumentNullException("path"); }
            if (inputStream == null) { throw new ArgumentNullException("inputStream"); }

            string text = null;
            // Disposing the reader also disposes inputStream, so the caller's stream is closed
            // after this call. The bytes are decoded as UTF-8 unless a byte-order mark indicates
            // another encoding.
            using (StreamReader reader = new StreamReader(inputStream))
            {
                // This read is outside any try block, so a failure while reading the stream
                // propagates unwrapped.
                text = await reader.ReadToEndAsync();
            }

            // ReadToEndAsync returns an empty string for an empty stream, so an empty stream still
            // produces an empty file.
            if (text != null)
            {
                await Save(path, text);
            }
        }

        /// <summary>
        /// Save a file. (WinRT)
        /// </summary>
        public async Task Save(string path, string text)
        {
            if (string.IsNullOrEmpty(path)) { throw new ArgumentNullException("path"); }
            if (text == null) { throw new ArgumentNullException("text"); }
            try
            {
                // ReplaceExisting discards any earlier file at this path, so Save overwrites; use
                // AppendText to add to existing content.
                StorageFile file = await ApplicationData.Current.LocalFolder.CreateFileAsync(path,
                    CreationCollisionOption.ReplaceExisting);
                Stream fileStream = await file.OpenStreamForWriteAsync();
                // Disposing the writer flushes buffered text and closes fileStream. Leaving the
                // using block early could lose the tail of the text.
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    await writer.WriteAsync(text);
                } 
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        /// <summary>
        /// Append data to the end of a file.
        /// </summary>
        public async Task AppendText(string path, string text)
        {
            try
            {
                // FileMode.Append creates the file if it is missing and starts writing at its
                // current end. No null checks are done here, so bad arguments become
                // IsolatedStorageException.
                using (IsolatedStorageFile userStore = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    using (StreamWriter writer = new StreamWriter(new IsolatedStorageFileStream(path, FileMode.Append, userStore)))
                    {
                        await writer.WriteAsync(text);
                    }
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        /// <summary>
        /// Loads the file "fileName" from the "local folder" and returns a stream which can either be looped or setup for anything.
        /// </summary>
        /// <param name="path">File path</param>
        /// <returns>A stream of the file</returns>
        public async Task<Stream> Load(string path)
        {
            try
            {
                // The caller owns the returned stream and must dispose it.
                return await ApplicationData.Current.LocalFolder.OpenStreamForReadAsync(path);
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task DeleteFile(string path)
        {
            try
            {
                // GetFileAsync throws when the file does not exist, so deleting a missing file
                // ends in IsolatedStorageException rather than doing nothing.
                StorageFile file = await ApplicationData.Current.LocalFolder.GetFileAsync(path);
                if (file != null)
                {
                    await file.DeleteAsync();
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task DeleteFolder(string path)
        {
            try
            {
                // A missing folder throws here and is wrapped, as in DeleteFile.
                StorageFolder folder = await ApplicationData.Current.LocalFolder.GetFolderAsync(path);
                if (folder != null)
                {
                    await folder.DeleteAsync();
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task DeleteFolderContents(string path)
        {
            try
            {
                // Removes everything directly inside the folder but keeps the folder itself.
                StorageFolder folder = await ApplicationData.Current.LocalFolder.GetFolderAsync(path);
                if (folder != null)
                {
                    // GetItemsAsync returns both files and subfolders at the top level, and each
                    // one is deleted with PermanentDelete.
                    var items = await folder.GetItemsAsync();
                    if (items.Count >= 1)
                    {
                        // One task is started per item, so all deletions run together. For
                        // example, three items produce three tasks in indexes 0 to 2.
                        Task[] tasks = new Task[items.Count];
                        for (int i = 0; i < items.Count; i++)
                        {
                            tasks[i] = items[i].DeleteAsync(StorageDeleteOption.PermanentDelete).AsTask();
                        }
                        // This blocks the current thread until every deletion finishes. If any
                        // deletion fails, WaitAll throws an AggregateException, which is then
                        // wrapped, so the message is the aggregate's.
                        Task.WaitAll(tasks);
                    }
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task<bool> FileExists(string path)
        {
            try
            {
                // A missing file makes GetFileAsync throw FileNotFoundException, which the next
                // catch turns into false. Other failures, such as an invalid path, are wrapped
                // instead.
                var file = await ApplicationData.Current.LocalFolder.GetFileAsync(path);
                return file != null;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task<bool> FolderExists(string path)
        {
            try
            {
                // Same pattern as FileExists, applied to a folder lookup.
                var folder = await ApplicationData.Current.LocalFolder.GetFolderAsync(path);
                return folder != null;
            }
            catch (FileNotFoundException)
            {
                return false;
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task<DateTimeOffset> GetFileCreationTime(string path)
        {
            try
            {
                var file = await ApplicationData.Current.LocalFolder.GetFileAsync(path);
                if (file != null)
                {
                    BasicProperties prop = await file.GetBasicPropertiesAsync();
                    // The value is BasicProperties.ItemDate. DateTimeOffset.MinValue below serves
                    // as the "no file" result.
                    return prop.ItemDate;
                }
                else
                {
                    return DateTimeOffset.MinValue;
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        public async Task<string[]> GetFileNames(string path)
        {
            try
            {
                var folder = await ApplicationData.Current.LocalFolder.GetFolderAsync(path);
                if (folder != null)
                {
                    List<string> toReturn = new List<string>();

                    // Only files directly in the folder are listed, not subfolders, and only their
                    // names are returned, not their paths. An empty folder yields an empty array,
                    // and a missing folder throws and is wrapped.
                    var files = await folder.GetFilesAsync();
                    foreach (var item in files)
                    {
                        toReturn.Add(item.Name);
                    }

                    return toReturn.ToArray();
                }
                else
                {
                    return null;
                }
            }
            catch (Exception e)
            {
                throw new IsolatedStorageException(e.Message, e);
            }
        }

        // Method (with template paramater)
        public void SaveSetting<T>(string name, T value) where T : class
        {
            // Unlike the file methods, a bad name here raises ArgumentException, not
            // ArgumentNullException.
            if (string.IsNullOrEmpty(name)) { throw new ArgumentException("Setting name is invalid", "name"); }

            IsolatedStorageSettings appSettings = IsolatedStorageSettings.ApplicationSettings;

            try
            {
                // If an if setting with the name does not exist, add it
                // otherwise update the value of the existing setting
                if (!appSettings.Contains(name))
                {
                    // Add is used only for new keys, because Add with a key that already exists
                    // throws. Existing keys are overwritten through the indexer.
                    appSettings.Add(name, value);
                }
                else
                {
                    appSettings[name] = value;
                }
                // Save writes the whole settings store at once, not just this key.
                appSettings.Save();
            }
            catch (Exception)
            {
                // The exception is rethrown unchanged, so settings errors are not wrapped in
                // IsolatedStorageException the way file errors are.
                throw;
            }
        }

        /// <summary>
        /// Method to attempt to load a value from storage with a supplied fallback if necessary.
        /// </summary>
        /// <typeparam name="T">Type of the setting's underlying value.</typeparam>
        /// <param name="name">Name of the setting to try to fetch.</param>
        /// <param name="defaultValue">Default value to be used as a fallback if the setting does not exist.</param>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "We want to supress any possible error")]
        public T TryGetSetting<T>(string name, T defaultValue) where T : class
        {
            if (string.IsNullOrEmpty(name)) { throw new ArgumentException("Setting name is invalid", "name"); }

            IsolatedStorageSettings appSettings = IsolatedStorageSettings.ApplicationSettings;

            try
            {
                if (appSettings.Contains(name))
                {
                    // The "as T" cast yields null when the stored value is not a T. For example, a
                    // stored string requested as List<string> returns null, not defaultValue.
                    return appSettings[name] as T;
                }
            }
            catch (Exception)
            { }

            // This line is reached when the name is absent or when the lookup threw, since any
            // such exception is silently dropped.
            return defaultValue;
        }

    }

}
