/*
 * Keeps typed objects and text in isolated storage, turning objects to and from XML with
 * DataContractSerializer and a list of known types. Every storage call takes the instance's async
 * lock, so operations through one CacheManager run one at a time. SafeLoad builds on ExistInCache,
 * Load and Delete, and each of those takes the lock separately. Load, Save, SaveText and
 * AppendText catch every exception and pass its message to LogMessage, while the other members let
 * errors reach the caller.
 */
namespace Toolkit.Common
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;

    public class CacheManager : ICacheManager
    {
        private const string ComponentName = "CacheManager";
        private const string DebugFormatString = "{0}> {1}";

        /// <summary>
        /// Copied from the constructor argument, so later changes to the caller's sequence have no
        /// effect here. AddKnownType appends to it, and every serializer built afterwards sees the
        /// addition.
        /// </summary>
        private List<Type> knownTypes;
        /// <summary>
        /// Held by a using block in each storage method, so it is released when the block ends,
        /// even if the call throws.
        /// </summary>
        private AsyncLock asyncLock;

        public CacheManager(IEnumerable<Type> knownTypes)
        {
            if (knownTypes == null)
            {
                throw new ArgumentNullException("knownTypes");
            }

            this.knownTypes = new List<Type>(knownTypes);
            this.asyncLock = new AsyncLock();
        }

        public async Task Delete(string path)
        {
            // Checking and deleting inside one lock means no other call on this instance can come
            // between the two steps.
            using (await asyncLock.LockAsync())
            {
                if (await Container.Instance.IsolatedStorageManager().FileExists(path))
                {
                    await Container.Instance.IsolatedStorageManager().DeleteFile(path);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot catch some exception types that are platform specific")]
        public async Task<DataType> Load<DataType>(string path)
        {
            // Stays default when the stream is null or the read throws, so callers get null for
            // reference types and zero-like values for value types.
            DataType instance = default(DataType);
            try
            {
                using (await this.asyncLock.LockAsync())
                using (var stream = await Container.Instance.IsolatedStorageManager().Load(path))
                {
                    if (stream != null)
                    {
                        // Built on every call so it uses the known types as they are now.
                        var serializer = new DataContractSerializer(typeof(DataType), this.knownTypes);
                        instance = (DataType)serializer.ReadObject(stream);
                    }
                }
            }
            catch (Exception e)
            {
                LogMessage("Loading data exception ignored: " + e.Message);
            }

            return instance;
        }

        public async Task<DataType> SafeLoad<DataType>(string path)
        {
            DataType result = default(DataType);
            // The existence check, the load and the delete each take the lock on their own, so the
            // lock is not held across the whole sequence.
            if (await this.ExistInCache(path))
            {
                LogMessage("Retrieving cached " + typeof(DataType).Name);
                result = await this.Load<DataType>(path);

                // For a non-nullable value type this is never true, so a failed load returns
                // default without deleting the file. For a reference type, a failed read yields
                // null and the file is deleted, so the next call finds nothing cached.
                if (result == null)
                {
                    LogMessage("Failed to load cached " + typeof(DataType).Name);
                    await this.Delete(path);
                }
            }

            return result;
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot catch some exception types that are platform specific")]
        public async Task Save(string path, object data)
        {
            try
            {
                // These checks throw inside the try, so they end in the same handler as
                // serialization errors, and the caller sees no exception.
                if (string.IsNullOrEmpty(path))
                {
                    throw new ArgumentNullException("path");
                }

                if (data == null)
                {
                    throw new ArgumentNullException("data");
                }

                using (await this.asyncLock.LockAsync())
                using (var stream = new MemoryStream())
                {
                    // The root is written as the runtime type of data, so loading must name a type
                    // with the same data contract.
                    var serializer = new DataContractSerializer(data.GetType(), this.knownTypes);
                    serializer.WriteObject(stream, data);
                    // WriteObject leaves the position at the end, so the stream is moved back to
                    // its start before storage reads from it.
                    stream.Seek(0, SeekOrigin.Begin);
                    await Container.Instance.IsolatedStorageManager().Save(path, stream);
                }
            }
            catch (Exception e)
            {
                LogMessage("Saving data exception ignored: " + e.Message);
            }
        }

        public async Task SaveText(string path, string text)
        {
            try
            {
                using (await this.asyncLock.LockAsync())
                {
                    await Container.Instance.IsolatedStorageManager().Save(path, text);
                }
            }
            catch (Exception e)
            {
                LogMessage("SaveText data exception ignored: " + e.Message);
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Cannot catch some exception types that are platform specific")]
        public async Task AppendText(string path, string text)
        {
            try
            {
                using (await this.asyncLock.LockAsync())
                {
                    await Container.Instance.IsolatedStorageManager().AppendText(path, text);
                }
            }
            catch (Exception e)
            {
                LogMessage("AppendText data exception ignored: " + e.Message);
            }
        }

        public async Task<bool> ExistInCache(string key)
        {
            bool result = false;
            using (await this.asyncLock.LockAsync())
            {
                result = await Container.Instance.IsolatedStorageManager().FileExists(key);
            }

            return result;
        }

        public async Task<string> ReadText(string path)
        {
            string text = null;

            using (await this.asyncLock.LockAsync())
            {
                // Unlike Load, there is no null check or catch here. A null stream makes the
                // StreamReader constructor throw ArgumentNullException, and that reaches the
                // caller.
                using (var stream = await Container.Instance.IsolatedStorageManager().Load(path))
                using (var reader = new StreamReader(stream))
                {
                    text = reader.ReadToEnd();
                }
            }

            return text;
        }


        public void AddKnownType(Type type)
        {
            // Not locked, so a call made while a Load or Save is building its serializer can
            // change the list during that call.
            this.knownTypes.Add(type);
        }

        public async Task<DateTimeOffset> GetFileCreationTime(string path)
        {
            using (await this.asyncLock.LockAsync())
            {
                return await Container.Instance.IsolatedStorageManager().GetFileCreationTime(path);
            }
        }

        public async Task DeleteFolder(string folderPath)
        {
            using (await this.asyncLock.LockAsync())
            {
                // As in Delete, the existence check and the removal share one lock, so a missing
                // folder is skipped instead of raising an error.
                if (await Container.Instance.IsolatedStorageManager().FolderExists(folderPath))
                {
                    await Container.Instance.IsolatedStorageManager().DeleteFolder(folderPath);
                }
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "message", Justification = "Unused in release builds")]
        private static void LogMessage(string message)
        {
        }
    }
}
