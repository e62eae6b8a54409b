// Stand-in for Windows.Phone.Storage.SharedAccess.SharedStorageAccessManager: files another app shares
// by token (here: the package thumbnails of the InstallationManager stand-in), copied into a local
// folder on request; and Windows.Storage.NameCollisionOption, which that copy takes.
namespace Windows.Storage
{
    public enum NameCollisionOption
    {
        GenerateUniqueName = 0,
        ReplaceExisting = 1,
        FailIfExists = 2,
    }
}

namespace Windows.Phone.Storage.SharedAccess
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Threading.Tasks;
    using Windows.Foundation;
    using Windows.Storage;

    public static class SharedStorageAccessManager
    {
        /// <summary>
        /// Tokens exist only for files that AddFile registered, which are package thumbnails here,
        /// and last until the process ends; on the phone, tokens come from files that other apps
        /// share.
        /// </summary>
        private static readonly Dictionary<string, string> sharedFiles = new Dictionary<string, string>();

        public static string GetSharedFileName(string fileToken)
        {
            return Path.GetFileName(GetSharedFilePath(fileToken));
        }

        public static IAsyncOperation<StorageFile> CopySharedFileAsync(IStorageFolder destinationFolder, string desiredNewName, NameCollisionOption option, string existingFileToken)
        {
            if (destinationFolder == null)
            {
                throw new ArgumentNullException("destinationFolder");
            }

            string source = GetSharedFilePath(existingFileToken);
            return Task.Run(async () =>
            {
                StorageFile copy = await destinationFolder.CreateFileAsync(desiredNewName, (CreationCollisionOption)option);
                File.Copy(source, copy.Path, true);
                return copy;
            }).AsAsyncOperation();
        }

        internal static string AddFile(string path)
        {
            if (!File.Exists(path))
            {
                throw new FileNotFoundException("Shared file not found", path);
            }

            lock (sharedFiles)
            {
                string token = Guid.NewGuid().ToString("N");
                sharedFiles.Add(token, path);
                return token;
            }
        }

        private static string GetSharedFilePath(string fileToken)
        {
            if (string.IsNullOrEmpty(fileToken))
            {
                throw new ArgumentNullException("fileToken");
            }

            lock (sharedFiles)
            {
                string path;
                if (!sharedFiles.TryGetValue(fileToken, out path))
                {
                    throw new ArgumentException("Unknown file token", "fileToken");
                }

                return path;
            }
        }
    }
}
