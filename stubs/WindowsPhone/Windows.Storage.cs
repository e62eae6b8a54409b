// Stands in for the Windows Phone platform's Windows.Storage namespace: folders and files over a
// directory on disk (ApplicationData.Current.LocalFolder is the app's isolated store under the
// data folder, see WindowsPhone.DataFolder), with the stream extensions of System.IO.WindowsRuntimeStorageExtensions.
namespace Windows.Storage
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.IO;
    using global::System.Linq;
    using global::System.Threading.Tasks;
    using global::Windows.Foundation;
    using global::Windows.Storage.FileProperties;

    public enum CreationCollisionOption
    {
        GenerateUniqueName = 0,
        ReplaceExisting = 1,
        FailIfExists = 2,
        OpenIfExists = 3,
    }

    public enum StorageDeleteOption
    {
        Default = 0,
        PermanentDelete = 1,
    }

    [Flags]
    public enum FileAttributes
    {
        Normal = 0,
        ReadOnly = 1,
        Directory = 16,
        Archive = 32,
        Temporary = 256,
    }

    public interface IStorageItem
    {
        string Name { get; }

        string Path { get; }

        FileAttributes Attributes { get; }

        DateTimeOffset DateCreated { get; }

        IAsyncAction DeleteAsync();

        IAsyncAction DeleteAsync(StorageDeleteOption option);

        IAsyncOperation<BasicProperties> GetBasicPropertiesAsync();

        bool IsOfType(StorageItemTypes type);
    }

    [Flags]
    public enum StorageItemTypes
    {
        None = 0,
        File = 1,
        Folder = 2,
    }

    public interface IStorageFile : IStorageItem
    {
        string ContentType { get; }
    }

    public interface IStorageFolder : IStorageItem
    {
        IAsyncOperation<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options);

        IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options);

        IAsyncOperation<StorageFile> GetFileAsync(string name);

        IAsyncOperation<StorageFolder> GetFolderAsync(string name);

        IAsyncOperation<IReadOnlyList<IStorageItem>> GetItemsAsync();

        IAsyncOperation<IReadOnlyList<StorageFile>> GetFilesAsync();
    }

    /// <summary>Common part of files and folders: a path on disk.</summary>
    public abstract class StorageItemBase : IStorageItem
    {
        internal StorageItemBase(string path)
        {
            this.Path = path;
        }

        public string Name
        {
            get { return global::System.IO.Path.GetFileName(this.Path.TrimEnd(global::System.IO.Path.DirectorySeparatorChar)); }
        }

        public string Path { get; private set; }

        public abstract FileAttributes Attributes { get; }

        public DateTimeOffset DateCreated
        {
            get { return new DateTimeOffset(File.GetCreationTime(this.Path)); }
        }

        public IAsyncAction DeleteAsync()
        {
            return this.DeleteAsync(StorageDeleteOption.Default);
        }

        public IAsyncAction DeleteAsync(StorageDeleteOption option)
        {
            // The option is ignored, so the item is always deleted from disk, and a folder is
            // deleted with its contents. With the platform's Default option, the item can instead
            // go to the Recycle Bin.
            return Task.Run(() => this.Delete()).AsAsyncAction();
        }

        public IAsyncOperation<BasicProperties> GetBasicPropertiesAsync()
        {
            return Task.Run(() => new BasicProperties(this.Path)).AsAsyncOperation();
        }

        public abstract bool IsOfType(StorageItemTypes type);

        internal abstract void Delete();

        /// <summary>Resolves a relative name (with / or \) below <paramref name="folder"/>; refuses names that leave it.</summary>
        internal static string Combine(string folder, string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("The name is empty.", "name");
            }

            string relative = name.Replace('\\', '/').Trim('/');
            string full = global::System.IO.Path.GetFullPath(global::System.IO.Path.Combine(folder, relative));
            string root = global::System.IO.Path.GetFullPath(folder).TrimEnd('/') + "/";
            if (!full.StartsWith(root, StringComparison.Ordinal))
            {
                throw new ArgumentException("The name leaves the folder: " + name, "name");
            }

            return full;
        }
    }

    public sealed class StorageFile : StorageItemBase, IStorageFile
    {
        internal StorageFile(string path)
            : base(path)
        {
        }

        public string ContentType
        {
            // The real property gives the file's MIME type, such as text/plain. This stub always
            // gives an empty string.
            get { return string.Empty; }
        }

        public string DisplayName
        {
            get { return global::System.IO.Path.GetFileNameWithoutExtension(this.Path); }
        }

        public override FileAttributes Attributes
        {
            // This stub always reports Archive. The real property reports the file's actual
            // attributes, such as ReadOnly.
            get { return FileAttributes.Archive; }
        }

        public override bool IsOfType(StorageItemTypes type)
        {
            return type == StorageItemTypes.File;
        }

        internal override void Delete()
        {
            if (!File.Exists(this.Path))
            {
                throw new FileNotFoundException("The file does not exist.", this.Path);
            }

            File.Delete(this.Path);
        }
    }

    public sealed class StorageFolder : StorageItemBase, IStorageFolder
    {
        internal StorageFolder(string path)
            : base(path)
        {
        }

        public string DisplayName
        {
            get { return this.Name; }
        }

        public override FileAttributes Attributes
        {
            get { return FileAttributes.Directory; }
        }

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName)
        {
            return this.CreateFileAsync(desiredName, CreationCollisionOption.FailIfExists);
        }

        public IAsyncOperation<StorageFile> CreateFileAsync(string desiredName, CreationCollisionOption options)
        {
            return Task.Run(() =>
            {
                string path = Combine(this.Path, desiredName);
                if (Directory.Exists(path))
                {
                    throw new UnauthorizedAccessException("A folder has this name: " + desiredName);
                }

                if (File.Exists(path))
                {
                    switch (options)
                    {
                        case CreationCollisionOption.FailIfExists:
                            throw new IOException("The file already exists: " + desiredName);
                        case CreationCollisionOption.OpenIfExists:
                            return new StorageFile(path);
                        case CreationCollisionOption.GenerateUniqueName:
                            path = UniqueName(path);
                            break;
                    }
                }

                Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(path));
                File.WriteAllBytes(path, new byte[0]);
                return new StorageFile(path);
            }).AsAsyncOperation();
        }

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName)
        {
            return this.CreateFolderAsync(desiredName, CreationCollisionOption.FailIfExists);
        }

        public IAsyncOperation<StorageFolder> CreateFolderAsync(string desiredName, CreationCollisionOption options)
        {
            return Task.Run(() =>
            {
                string path = Combine(this.Path, desiredName);
                if (File.Exists(path))
                {
                    throw new UnauthorizedAccessException("A file has this name: " + desiredName);
                }

                if (Directory.Exists(path))
                {
                    switch (options)
                    {
                        case CreationCollisionOption.FailIfExists:
                            throw new IOException("The folder already exists: " + desiredName);
                        case CreationCollisionOption.ReplaceExisting:
                            Directory.Delete(path, true);
                            break;
                        case CreationCollisionOption.GenerateUniqueName:
                            path = UniqueName(path);
                            break;
                    }
                }

                Directory.CreateDirectory(path);
                return new StorageFolder(path);
            }).AsAsyncOperation();
        }

        public IAsyncOperation<StorageFile> GetFileAsync(string name)
        {
            return Task.Run(() =>
            {
                string path = Combine(this.Path, name);
                if (!File.Exists(path))
                {
                    throw new FileNotFoundException("The file does not exist.", name);
                }

                return new StorageFile(path);
            }).AsAsyncOperation();
        }

        public IAsyncOperation<StorageFolder> GetFolderAsync(string name)
        {
            return Task.Run(() =>
            {
                string path = Combine(this.Path, name);
                if (!Directory.Exists(path))
                {
                    throw new FileNotFoundException("The folder does not exist.", name);
                }

                return new StorageFolder(path);
            }).AsAsyncOperation();
        }

        public IAsyncOperation<IReadOnlyList<IStorageItem>> GetItemsAsync()
        {
            return Task.Run(() =>
            {
                List<IStorageItem> items = new List<IStorageItem>();
                items.AddRange(Directory.GetDirectories(this.Path).OrderBy(p => p, StringComparer.Ordinal).Select(p => (IStorageItem)new StorageFolder(p)));
                items.AddRange(Directory.GetFiles(this.Path).OrderBy(p => p, StringComparer.Ordinal).Select(p => (IStorageItem)new StorageFile(p)));
                return (IReadOnlyList<IStorageItem>)items;
            }).AsAsyncOperation();
        }

        public IAsyncOperation<IReadOnlyList<StorageFile>> GetFilesAsync()
        {
            return Task.Run(() => (IReadOnlyList<StorageFile>)Directory.GetFiles(this.Path).OrderBy(p => p, StringComparer.Ordinal).Select(p => new StorageFile(p)).ToList()).AsAsyncOperation();
        }

        public override bool IsOfType(StorageItemTypes type)
        {
            return type == StorageItemTypes.Folder;
        }

        internal override void Delete()
        {
            if (!Directory.Exists(this.Path))
            {
                throw new FileNotFoundException("The folder does not exist.", this.Path);
            }

            Directory.Delete(this.Path, true);
        }

        private static string UniqueName(string path)
        {
            string folder = global::System.IO.Path.GetDirectoryName(path);
            string stem = global::System.IO.Path.GetFileNameWithoutExtension(path);
            string extension = global::System.IO.Path.GetExtension(path);
            for (int i = 2; ; i++)
            {
                string candidate = global::System.IO.Path.Combine(folder, stem + " (" + i + ")" + extension);
                if (!File.Exists(candidate) && !Directory.Exists(candidate))
                {
                    return candidate;
                }
            }
        }
    }

    /// <summary>The app's data folders under the stand-in's data folder.</summary>
    public sealed class ApplicationData
    {
        private static readonly ApplicationData current = new ApplicationData();

        private ApplicationData()
        {
        }

        public static ApplicationData Current
        {
            get { return current; }
        }

        public StorageFolder LocalFolder
        {
            get { return new StorageFolder(WindowsPhone.DataFolder.LocalFolder); }
        }

        private static StorageFolder Folder(string name)
        {
            string path = global::System.IO.Path.Combine(WindowsPhone.DataFolder.Root, name);
            Directory.CreateDirectory(path);
            return new StorageFolder(path);
        }
    }
}

namespace Windows.Storage.FileProperties
{
    using global::System;
    using global::System.IO;

    public sealed class BasicProperties
    {
        internal BasicProperties(string path)
        {
            if (File.Exists(path))
            {
                FileInfo info = new FileInfo(path);
                this.Size = (ulong)info.Length;
                this.DateModified = new DateTimeOffset(info.LastWriteTime);
            }
            else if (Directory.Exists(path))
            {
                this.DateModified = new DateTimeOffset(Directory.GetLastWriteTime(path));
            }
            else
            {
                throw new FileNotFoundException("The item does not exist.", path);
            }
        }

        public ulong Size { get; private set; }

        public DateTimeOffset DateModified { get; private set; }

        public DateTimeOffset ItemDate
        {
            get { return this.DateModified; }
        }
    }
}

namespace System.IO
{
    using global::System.Threading.Tasks;
    using global::Windows.Storage;

    /// <summary>Stands in for the platform's WindowsRuntimeStorageExtensions: .NET streams over stand-in files.</summary>
    public static class WindowsRuntimeStorageExtensions
    {
        public static Task<Stream> OpenStreamForReadAsync(this IStorageFile windowsRuntimeFile)
        {
            return Task.Run(() => (Stream)new FileStream(windowsRuntimeFile.Path, FileMode.Open, FileAccess.Read, FileShare.Read));
        }

        public static Task<Stream> OpenStreamForWriteAsync(this IStorageFile windowsRuntimeFile)
        {
            return Task.Run(() => (Stream)new FileStream(windowsRuntimeFile.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None));
        }

        public static Task<Stream> OpenStreamForReadAsync(this IStorageFolder rootDirectory, string relativePath)
        {
            return Task.Run(() =>
            {
                string path = StorageItemBase.Combine(rootDirectory.Path, relativePath);
                return (Stream)new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
            });
        }

        public static Task<Stream> OpenStreamForWriteAsync(this IStorageFolder rootDirectory, string relativePath, CreationCollisionOption creationCollisionOption)
        {
            return Task.Run(async () =>
            {
                // The cast throws InvalidCastException for any IStorageFolder that is not this
                // stub's StorageFolder. The real extension works with any folder.
                StorageFile file = await ((StorageFolder)rootDirectory).CreateFileAsync(relativePath, creationCollisionOption);
                return (Stream)new FileStream(file.Path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
            });
        }
    }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    /// <summary>Stands in for the platform's AsyncInfo: makes the WinRT async types from task factories.</summary>
    public static class AsyncInfo
    {
        public static global::Windows.Foundation.IAsyncAction Run(Func<System.Threading.CancellationToken, System.Threading.Tasks.Task> taskProvider)
        {
            // Nothing ever cancels this source, and the returned action is not linked to it.
            // Cancelling the result therefore never signals the token, unlike the platform's
            // AsyncInfo, which cancels it.
            System.Threading.CancellationTokenSource cancellation = new System.Threading.CancellationTokenSource();
            return System.Threading.Tasks.Task.Run(() => taskProvider(cancellation.Token)).AsAsyncAction();
        }

        public static global::Windows.Foundation.IAsyncOperation<TResult> Run<TResult>(Func<System.Threading.CancellationToken, System.Threading.Tasks.Task<TResult>> taskProvider)
        {
            // As with the action overload, nothing ever cancels this token.
            System.Threading.CancellationTokenSource cancellation = new System.Threading.CancellationTokenSource();
            return System.Threading.Tasks.Task.Run(() => taskProvider(cancellation.Token)).AsAsyncOperation();
        }
    }
}
