// Stand-in for Windows.Phone.Storage.SharedAccess.SharedStorageAccessManager: files another app shares
// by token (here: the package thumbnails of the InstallationManager stand-in).
namespace Windows.Phone.Storage.SharedAccess
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public static class SharedStorageAccessManager
    {
        private static readonly Dictionary<string, string> sharedFiles = new Dictionary<string, string>();

        public static string GetSharedFileName(string fileToken)
        {
            return Path.GetFileName(GetSharedFilePath(fileToken));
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
