namespace GamesHub.Model
{
    using System;
    using System.IO.IsolatedStorage;
    using Windows.Storage;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using Toolkit.Common;

    /// <summary>
    /// A wrapper around the Asset Cache isolated storage management
    /// </summary>
    public static class AvatarAssetManager
    {
        private const string ComponentName = "AvatarAssetManager";
        private const string AssetCacheFolder = "AvatarAssets";

        /// <summary>
        /// Gets the asset cache folder from the storage folder
        /// </summary>
        /// <returns>The asset cache folder</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1024:UsePropertiesWhereAppropriate",
            Justification = "Caller awaits this")]
        public static Windows.Foundation.IAsyncOperation<StorageFolder> GetAssetCacheFolder()
        {
            // OpenIfExists makes this idempotent: it creates the folder on first use and returns
            // the existing one afterwards.
            return ApplicationData.Current.LocalFolder.CreateFolderAsync(AssetCacheFolder, CreationCollisionOption.OpenIfExists);
        }

        /// <summary>
        /// Deletes all contents of the asset cache folder
        /// </summary>
        /// <returns>The task for clearing the asset cache</returns>
        public static async Task ClearAssetCache()
        {
            try
            {
                // Checked first so a cache that was never created is not an error.
                if (await Toolkit.Common.ContainerExtensions.IsolatedStorageManager(Container.Instance).FolderExists(AssetCacheFolder))
                {
                    // Only the contents are removed; the folder itself stays for later use by
                    // GetAssetCacheFolder.
                    await Toolkit.Common.ContainerExtensions.IsolatedStorageManager(Container.Instance).DeleteFolderContents(AssetCacheFolder);
                }
            }            
            catch (IsolatedStorageException)
            {
                // throw away exceptions
            }
        }
    }
}
