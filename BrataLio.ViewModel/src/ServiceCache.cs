/*
 * Caches response bodies on disk, one file per address. Write stores a body, Read returns it while
 * the file's last write time is within the lifetime, and Remove drops it. All three reach the same
 * file through PathOf, and all take one lock.
 */
using System;
using System.IO;
using System.IO.IsolatedStorage;
using System.Security.Cryptography;
using System.Text;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Response bodies of cached requests, one file per address in isolated storage; a file is
    /// used while it is younger than the request's cache lifetime.
    /// </summary>
    internal static class ServiceCache
    {
        private const string Folder = "ServiceCache";
        /// <summary>
        /// One lock shared by Read, Write and Remove, so threads never read a half-written file or
        /// delete one mid-read.
        /// </summary>
        private static readonly object Gate = new object();

        public static string Read(string url, TimeSpan lifetime)
        {
            lock (Gate)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    // A missing folder needs no check: FileExists is then false and the read is a
                    // miss.
                    string path = PathOf(url);
                    if (!store.FileExists(path))
                    {
                        return null;
                    }

                    // With a 5-minute lifetime, a file written 10 minutes ago is deleted and the
                    // call returns null. A file written 3 minutes ago is read.
                    if (DateTimeOffset.Now - store.GetLastWriteTime(path) > lifetime)
                    {
                        store.DeleteFile(path);
                        return null;
                    }

                    using (StreamReader reader = new StreamReader(store.OpenFile(path, FileMode.Open, FileAccess.Read)))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
        }

        public static void Write(string url, string data)
        {
            // A null body is not stored, so a later Read misses and the caller fetches again.
            if (data == null)
            {
                return;
            }

            lock (Gate)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    if (!store.DirectoryExists(Folder))
                    {
                        store.CreateDirectory(Folder);
                    }

                    // FileMode.Create replaces the old body and renews the write time, so every
                    // Write restarts the lifetime.
                    using (StreamWriter writer = new StreamWriter(store.OpenFile(PathOf(url), FileMode.Create, FileAccess.Write)))
                    {
                        writer.Write(data);
                    }
                }
            }
        }

        public static void Remove(string url)
        {
            lock (Gate)
            {
                using (IsolatedStorageFile store = IsolatedStorageFile.GetUserStoreForApplication())
                {
                    string path = PathOf(url);
                    if (store.FileExists(path))
                    {
                        store.DeleteFile(path);
                    }
                }
            }
        }

        /// <summary>
        /// The SHA-1 hash of the UTF-8 address, made text by ByteToString, names the file. The same
        /// address always maps to the same file, and the name length does not depend on the
        /// address.
        /// </summary>
        private static string PathOf(string url)
        {
            using (SHA1 sha = SHA1.Create())
            {
                return Folder + "/" + sha.ComputeHash(url.ToUTF8ByteArray()).ByteToString();
            }
        }
    }
}
