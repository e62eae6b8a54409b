/*
 * Builds and caches a name-sorted list of the installed packages that pass
 * CollectionItem.IsValidPackage, leaving out the running app itself. GetCurrentData must run on
 * the UI thread. It first opens or creates the icon folder under the local folder, then loads the
 * list once on a background task. Later calls return that cached list until InvalidateCollection
 * clears it. GetCollectionItem searches the same list by a braced id string, and the static
 * ClearIconCache empties the icon folder through the isolated storage manager.
 */
namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Threading.Tasks;
    using Windows.ApplicationModel;
    using Windows.ApplicationModel.Store;
    using Windows.Phone.Management.Deployment;
    using Windows.Storage;
    using Toolkit.Common;

    /// <summary>
    /// Implements collection item management functionality.
    /// </summary>
    public class CollectionItemManager
    {
        private const string ComponentName = "CollectionItemManager";
        private const string IconStorageLocation = "AppIconStorage";
        /// <summary>
        /// Doubled braces are literal braces in string.Format, so a Guid ending in 01 becomes
        /// "{00000000-0000-0000-0000-000000000001}".
        /// </summary>
        private const string AppIdFormat = "{{{0}}}";

        /// <summary>
        /// Null means the list has not been loaded or the last load failed, so the next
        /// GetCurrentData call tries again.
        /// </summary>
        private List<CollectionItem> collection;
        private StorageFolder iconFolder;

        /// <summary>
        /// Delete all collection item icons from storage.
        /// </summary>
        /// <returns>Task for asynchronous operation.</returns>
        public static async Task ClearIconCache()
        {
            // Delete icons from storage.
            bool folderExists = await Container.Instance.IsolatedStorageManager().FolderExists(IconStorageLocation);
            if (folderExists)
            {
                try
                {
                    // Only IsolatedStorageException is swallowed; any other exception reaches the
                    // caller.
                    await Container.Instance.IsolatedStorageManager().DeleteFolderContents(IconStorageLocation);
                }
                catch (IsolatedStorageException)
                {
                    // Nothing to do if we can't clean up icons
                }
            }
        }

        /// <summary>
        /// Gets the current data.
        /// </summary>
        /// <returns>The current data.</returns>
        [SuppressMessage(
            "Microsoft.Design", 
            "CA1024:UsePropertiesWhereAppropriate", 
            Justification = "Async method")]
        public async Task<IEnumerable<CollectionItem>> GetCurrentData()
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // If folder creation fails, iconFolder stays null and loading is skipped, so null is
            // returned and the folder is tried again on the next call.
            if (this.iconFolder == null)
            {
                this.iconFolder = await GetStorageFolder();
            }

            if (this.collection == null && this.iconFolder != null)
            {
                try
                {
                    // LoadData can also return null when package enumeration fails, which leaves
                    // the collection unset so a later call retries.
                    this.collection = await LoadData(this.iconFolder);
                }
                catch (Exception)
                {
                    // Return null data on error.
                }
            }

            return this.collection;
        }

        /// <summary>
        /// Get a collection item from its id.
        /// </summary>
        /// <param name="appId">The application id.</param>
        /// <returns>The Collection item.</returns>
        public async Task<CollectionItem> GetCollectionItem(Guid appId)
        {
            var collectionItems = await this.GetCurrentData();
            if (collectionItems != null)
            {
                var appIdStr = GuidToString(appId);
                foreach (var item in collectionItems)
                {
                    // The comparison ignores case so ids that differ only in hex letter case still
                    // match; the first match is returned.
                    if (string.Equals(appIdStr, item.AppId, StringComparison.OrdinalIgnoreCase))
                    {
                        return item;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Invalidate the collection to force a refresh.
        /// </summary>
        public void InvalidateCollection()
        {
            // Only the list is dropped; the icon folder is kept and reused by the next load.
            this.collection = null;
        }

        [SuppressMessage(
            "Microsoft.Design", 
            "CA1031:DoNotCatchGeneralExceptionTypes", 
            Justification = "Need to catch platform exceptions")]
        private static Task<List<CollectionItem>> LoadData(StorageFolder iconFolder)
        {
            // Do this work on manager thread.
            return Task.Run(
                () =>
                {
                    List<CollectionItem> newItems = new List<CollectionItem>();
                    // The running app's own id, formatted the same way as item ids so it can be
                    // excluded below.
                    var appId = GuidToString(CurrentApp.AppId);
                    IEnumerable<Package> packages;
                    try
                    {
                        packages = InstallationManager.FindPackages();
                    }
                    catch (Exception)
                    {
                        return null;
                    }

                    if (packages == null)
                    {
                        return null;
                    }

                    foreach (var package in packages)
                    {
                        // The try is per package, so a failing package only drops its own entry
                        // instead of the whole list.
                        try
                        {
                            if (CollectionItem.IsValidPackage(package))
                            {
                                string id = CollectionItem.GetAppId(package);
                                if (!string.Equals(appId, id, StringComparison.OrdinalIgnoreCase))
                                {
                                    newItems.Add(new CollectionItem(package, iconFolder));
                                }
                            }
                        }
                        catch (Exception)
                        {
                            // Ignore errors.
                        }
                    }

                    // OrderBy is stable, so items with equal names keep the order FindPackages
                    // returned.
                    var sortedList = newItems.OrderBy(o => o.Name).ToList();
                    return sortedList;
                });
        }

        private static string GuidToString(Guid appId)
        {
            return string.Format(CultureInfo.InvariantCulture, AppIdFormat, appId.ToString());
        }

        private static async Task<StorageFolder> GetStorageFolder()
        {
            StorageFolder folder = null;

            try
            {
                // OpenIfExists reuses an existing folder; any failure is swallowed and null is
                // returned.
                folder =
                    await
                    ApplicationData.Current.LocalFolder.CreateFolderAsync(
                        IconStorageLocation,
                        CreationCollisionOption.OpenIfExists);
            }
            catch (Exception)
            {
            }

            return folder;
        }
    }
}
