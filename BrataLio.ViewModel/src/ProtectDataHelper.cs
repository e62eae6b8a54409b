/*
 * Keeps small secrets as files under ProtectedData in the app's isolated storage. EncryptAndStore
 * encrypts the UTF-8 text with ProtectedData and writes it to a file named by the key.
 * DecryptString reverses the same steps, so the two must agree on folder, entropy and encoding.
 */
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Keeps a secret encrypted for this user (ProtectedData) in an isolated-storage file named by
    /// its key.
    /// </summary>
    public static class ProtectDataHelper
    {
        /// <summary>
        /// The key is used as the file name as it stands, so it must be valid as an
        /// isolated-storage file name.
        /// </summary>
        private const string Folder = "ProtectedData";

        public static void EncryptAndStore(string value, string key)
        {
            // The entropy is null here and in Unprotect. Changing it on one side only makes stored
            // values unreadable.
            byte[] data = ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null);
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!store.DirectoryExists(Folder))
                {
                    // The folder is made on first store only. DecryptString never creates it and
                    // reads a missing folder as a missing value.
                    store.CreateDirectory(Folder);
                }

                // FileMode.Create overwrites any earlier value under the same key, so the latest
                // store wins.
                using (Stream stream = store.OpenFile(Folder + "/" + key, FileMode.Create, FileAccess.Write))
                {
                    stream.Write(data, 0, data.Length);
                }
            }
        }

        /// <summary>
        /// The value stored under <paramref name="key"/>, or null when there is none.
        /// </summary>
        public static string DecryptString(string key)
        {
            using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string path = Folder + "/" + key;
                if (!store.FileExists(path))
                {
                    // A key that was never stored gives null rather than throwing.
                    return null;
                }

                using (Stream stream = store.OpenFile(path, FileMode.Open, FileAccess.Read))
                using (MemoryStream copy = new MemoryStream())
                {
                    stream.CopyTo(copy);
                    return Encoding.UTF8.GetString(ProtectedData.Unprotect(copy.ToArray(), null));
                }
            }
        }
    }
}
