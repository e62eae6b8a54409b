/*
 * Runs video downloads through the Windows background transfer API, keyed to the signed-in user.
 * InitializeDownloadLocation must run before DownloadAsync or IsDiskSpaceAvailable, because it
 * sets the target folder they use. DownloadAsync starts a transfer in the user's transfer group
 * and adds the item to MainViewModel.Instance.AppSettings.DownloadItems. OnCompleted passes the
 * finished operation to CheckForCompletionAsync, which matches it back to that item by Guid and
 * owner id. Phone-storage files are then moved into data/<ownerId> in isolated storage; on error
 * the file and item are removed. The synchronous wrappers block their caller on Task.Run until the
 * async versions finish.
 */
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Networking.BackgroundTransfer;
using Windows.Storage;
using XBoxVideo.ViewModel.Enums;
using Microsoft.Phone.Info;
using XboxVideoNative;

namespace XBoxVideo.ViewModel.BTService
{
    public class BlueBTService : IBTService
    {
        /// <summary>
        /// Root of finished phone-storage downloads in isolated storage; each file ends up at
        /// data/&lt;ownerId&gt;/&lt;item Id&gt;.
        /// </summary>
        private readonly string dataDirectory = "data";

        /// <summary>
        /// Base transfer group name; BTGroupName adds "_" and the XUID to it when a user is signed
        /// in.
        /// </summary>
        private readonly string btGroupName = "xbvbtgp";
        /// <summary>
        /// Set only by InitializeDownloadLocation, and read by DownloadAsync and
        /// IsDiskSpaceAvailable.
        /// </summary>
        private StorageFolder localFolder;
        /// <summary>
        /// Cached group, rebuilt by BTGroup whenever its name no longer matches BTGroupName.
        /// </summary>
        private BackgroundTransferGroup btGroup;

        public int ActiveDownloads
        {
            get
            {
                // Task.Run runs the async count on the thread pool, and Wait blocks this getter
                // until the result is ready.
                var task = Task.Run(async () => await GetActiveDownloadsCount());
                task.Wait();
                return task.Result;
            }
        }

        /// <summary>
        /// Caps concurrent transfers: with 24 active this is true, with 25 it is false.
        /// </summary>
        public bool AllowDownload { get { return ActiveDownloads < 25; } }

        public string BTGroupName
        {
            get
            {
                // With XUID 123 this yields "xbvbtgp_123"; CheckForCompletionAsync splits that on
                // '_' to get the owner back.
                return
                    !MainViewModel.Instance.IsAuthenticated
                        ? btGroupName
                        : string.Format("{0}_{1}", btGroupName, MainViewModel.Instance.AuthenticatedUser.XUID);
            }
        }

        public string UserDirectoryName
        {
            get { return !MainViewModel.Instance.IsAuthenticated ? "user" : MainViewModel.Instance.AuthenticatedUser.XUID; }
        }

        public BackgroundTransferGroup BTGroup
        {
            get
            {
                // A new group is created when the signed-in user changes, so each user's transfers
                // stay apart.
                if (btGroup == null || btGroup.Name != BTGroupName)
                    btGroup = BackgroundTransferGroup.CreateGroup(BTGroupName);
                return btGroup;
            }
        }

        public bool Download(DownloadModel item)
        {
            // Blocks the caller until DownloadAsync finishes and returns its result.
            var task = Task.Run(async () => await DownloadAsync(item));
            task.Wait();
            return task.Result;
        }

        public bool CancelDownload(DownloadModel item)
        {
            var task = Task.Run(async () => await CancelDownloadAsync(item));
            task.Wait();
            return task.Result;
        }

        public bool RemoveDownloaded(DownloadModel item)
        {
            var task = Task.Run(async () => await RemoveDownloadedAsync(item));
            task.Wait();
            return task.Result;
        }

        public void RestoreBackgroundOperations()
        {
            // The returned task is not awaited, so this returns before the restore completes.
            RestoreBackgroundOperationsAsync();
        }

        public DownloadOperation GetDownloadInstance(Guid guid)
        {
            var task = Task.Run(async () => await GetDownloadInstanceAsync(guid));
            task.Wait();
            return task.Result;
        }

        public void UpdateActiveDownloadsFlag()
        {
            UpdateActiveDownloadsFlagAsync();
        }

        public void RemovePendingRequest(string userId)
        {
            // Blocks until every transfer in the current group is cancelled and its matching item
            // removed.
            var task = Task.Run(async () => await RemovePendingDownloadsAsync());
            task.Wait();
        }

        public bool IsDiskSpaceAvailable(long spaceRequired, bool increaseQuotaSpace = true)
        {
            var nativeComponent = new WinNlsRuntimeComponent();
            // Free bytes are read for localFolder's volume, so InitializeDownloadLocation must
            // have set localFolder first.
            var availableBytes = (long)nativeComponent.GetAvailableBytes(localFolder.Path);
            if (availableBytes < spaceRequired)
            {
                // On shortage the user sees a localized message and the caller gets false.
                MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoDiskSpaceText"));
                return false;
            }
            return true;
        }

        public async Task InitializeDownloadLocation(DownloadModel item)
        {
            // Opens the "Xbox Video" folder in the videos library, creating it if it is absent.
            var videosFolder = await KnownFolders.VideosLibrary.CreateFolderAsync("Xbox Video", CreationCollisionOption.OpenIfExists);
            // Any path not on drive C: counts as an SD card, e.g. "D:\Videos\Xbox Video" gives
            // SDCard.
            var isSdCard = videosFolder.Path.StartsWith("C:") == false;
            item.DownloadLocation = isSdCard ? DownloadLocation.SDCard : DownloadLocation.PhoneStorage;
            if (item.DownloadLocation == DownloadLocation.SDCard)
            {
                // SD-card downloads go into a subfolder named after the item's OwnerId, where they
                // stay.
                localFolder = await videosFolder.CreateFolderAsync(item.OwnerId, CreationCollisionOption.OpenIfExists);
            }
            else
            {
                // Phone downloads land in the local folder root and are moved into data/<ownerId>
                // when they complete.
                localFolder = ApplicationData.Current.LocalFolder;
            }
        }

        public async Task<bool> DownloadAsync(DownloadModel item)
        {
            // Built outside the try, so a malformed URL throws to the caller instead of returning
            // false.
            Uri fileUri = new Uri(item.DownloadUrl);

            try
            {
                // The file is named by the item Id alone; CheckForCompletionAsync and
                // RemoveFileAsync find it by that name.
                string wppFileName = item.Id;

                //Create downloader instance
                var backgroundDownloader = new BackgroundDownloader();
                backgroundDownloader.Method = "GET";
                // Putting the transfer in the current user's group makes it visible to
                // GetActiveDownloads and carries the owner id in the group name.
                backgroundDownloader.TransferGroup = BTGroup;

                // ReplaceExisting overwrites any earlier file with the same Id.
                var downloadTask = localFolder.CreateFileAsync(wppFileName, CreationCollisionOption.ReplaceExisting);
                var localFile = await downloadTask;
                if (item.DownloadLocation == DownloadLocation.SDCard)
                {
                    // Only the SD-card path is stored, since phone files change location when they
                    // complete.
                    item.ExternalFilePath = localFile.Path;
                }

                DownloadOperation download = backgroundDownloader.CreateDownload(fileUri, localFile);
                download.CostPolicy = BackgroundTransferCostPolicy.Default;

                // Attach progress and completion handlers.
                var downloadProcess = download.StartAsync();
                downloadProcess.Progress += HandleProgressChange;

                // Completion goes to OnCompleted, which hands the finished operation to
                // CheckForCompletionAsync.
                downloadProcess.Completed += OnCompleted;

                // The Guid is the key used later to match this transfer back to the item in
                // cancel, completion and pending removal.
                item.Guid = download.Guid;
                UpdateActiveDownloadsFlag();
            }
            catch (Exception e)
            {
                e.Unhandled();
                // On failure the error message is shown, false is returned and the item is not
                // added to the list.
                MainViewModel.InstanceBase.HandleError(e.Message);
                return false;
            }

            // The item joins the saved list only after its transfer has started.
            MainViewModel.Instance.AppSettings.DownloadItems.Add(item);

            return true;
        }

        public async Task<bool> CancelDownloadAsync(DownloadModel item)
        {
            try
            {
                var currentDownloads = await GetActiveDownloads(BTGroupName);
                if (currentDownloads != null && currentDownloads.Count > 0)
                {
                    // A transfer is matched to the item by Guid; if none matches, only the list
                    // removal below happens.
                    var currentDownload = currentDownloads.FirstOrDefault(n => n.Guid == item.Guid);
                 
                    if (currentDownload != null)
                    {
                        // The token is cancelled before it is disposed.
                        item.CancelToken.Cancel();

                        item.CancelToken.Dispose();
                      
                        // Deletes the partial file from wherever RemoveFileAsync resolves it.
                        await RemoveFileAsync(item);
                        // Waits 200 ms before recounting, so the count is read after the
                        // cancellation has had that time to take effect.
                        await Task.Delay(200);
                        UpdateActiveDownloadsFlagAsync();
                    }
                }
            }
            catch (Exception e)
            {
                e.Unhandled();
                return false;
            }

            // Returns whether the item was in the list; if an exception was thrown earlier, the
            // item stays in the list.
            return MainViewModel.Instance.AppSettings.DownloadItems.Remove(item);
        }
        public async Task<bool> RemoveDownloadedAsync(DownloadModel item)
        {
            // Nothing is touched unless the item was in the saved list.
            if (MainViewModel.Instance.AppSettings.DownloadItems.Remove(item))
            {
                // Blocks on CancelDownloadAsync; the item is already out of the list, so that
                // method's own Remove returns false, and the result is ignored.
                CancelDownload(item);
                // The file may already be gone after cancelling; RemoveFileAsync absorbs that
                // failure.
                await RemoveFileAsync(item);
                return true;
            }
            return false;
        }

        public async Task RestoreBackgroundOperationsAsync()
        {
            // Without a signed-in user there is no per-user group to restore.
            if (MainViewModel.Instance.AuthenticatedUser == null)
            {
                return;
            }
          
            var currentDownloads = await GetActiveDownloads(BTGroupName);

            if (currentDownloads != null && currentDownloads.Count > 0)
            {
                MainViewModel.Instance.ActiveDownloadCount = currentDownloads.Count;
                foreach (var downloadOperation in currentDownloads)
                {
                    //forward progress
                    var process = downloadOperation.AttachAsync();
                    // AttachAsync reconnects to transfers left from a previous run, so completion
                    // still gets handled.
                    process.Progress += HandleProgressChange;

                    process.Completed += OnCompleted;
                }
            }
        }

        public async Task UpdateActiveDownloadsFlagAsync()
        {
            int count = await GetActiveDownloadsCount();
            // The count is computed off the UI thread, and the property is set through the
            // dispatcher.
            MainViewModel.InstanceBase.Dispatcher.BeginInvoke(() => MainViewModel.Instance.ActiveDownloadCount = count);
        }


        public async Task<int> GetActiveDownloadsCount()
        {
            var currentDownloads = await GetActiveDownloads(BTGroupName);
            return currentDownloads.Count;
        }

        public async Task<IReadOnlyList<DownloadOperation>> GetActiveDownloads(string groupName)
        {
            // The groupName argument is passed, but the lookup goes through BTGroup, the current
            // user's group.
            return await BackgroundDownloader.GetCurrentDownloadsForTransferGroupAsync(BTGroup);
        }

        public async Task CheckForCompletionAsync(DownloadOperation downloadItem) //download complete, write to isolated storage
        {
            // For "xbvbtgp_123" this gives ["xbvbtgp", "123"], so ownerId is "123".
            string[] portions = downloadItem.TransferGroup.Name.Split('_');
            string ownerId = portions[1];
            // An item must match both Guid and owner, so a transfer from another user's group
            // never updates it.
            var currentItem =
                MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(
                    c => c.Guid.Equals(downloadItem.Guid) && c.OwnerId.Equals(ownerId));
            if (currentItem != null)
            {
                if (downloadItem.Progress.Status == BackgroundTransferStatus.Completed)
                {
                    if(currentItem.DownloadLocation==DownloadLocation.PhoneStorage)
                    {
                        // The folder is created for ownerId from the group name, the user who
                        // started the download, which the move target uses too, whoever is signed
                        // in now.
                        await CreateFolderStructureAsync(ownerId);
                        UpdateActiveDownloadsFlag();
                        // The file to move sits at the store root under the item Id, because
                        // DownloadAsync created it in the local folder.
                        string inFileName = currentItem.Id;
                        using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
                        {
                            string outFileName = string.Format("{0}/{1}/{2}", dataDirectory, ownerId, inFileName);

                            // IsolatedStorageFile.MoveFile throws if the destination exists, so an
                            // older copy is deleted first.
                            if (isf.FileExists(outFileName))
                            {
                                isf.DeleteFile(outFileName);
                            }

                            isf.MoveFile(inFileName, outFileName);//finalize file
                            // Item state feeds the UI, so it is changed on the dispatcher thread.
                            MainViewModel.InstanceBase.Dispatcher.BeginInvoke(() =>
                                {
                                    currentItem.ResetDownloadProgress();
                                    currentItem.Status = DownloadStatus.Downloaded;
                                });
                        }
                    }
                    else
                    {
                        // SD-card files are already in their final folder, so only status and
                        // count change.
                        UpdateActiveDownloadsFlag();
                        MainViewModel.InstanceBase.Dispatcher.BeginInvoke(() =>
                        {
                            currentItem.ResetDownloadProgress();
                            currentItem.Status = DownloadStatus.Downloaded;
                        });
                    }
                }
                else if (downloadItem.Progress.Status == BackgroundTransferStatus.Error)
                {
                    await RemoveFileAsync(currentItem); //remove isolated file

                    MainViewModel.InstanceBase.Dispatcher.BeginInvoke(
                        () => {
                                  // Resets the initiating flag so the UI leaves its pending state
                                  // for this failed download.
                                  MainViewModel.Instance.IsDownloadInitiating = false;
                                  currentItem.Status = DownloadStatus.None;
                              });

                    //clean-up
                    MainViewModel.Instance.AppSettings.DownloadItems.Remove(currentItem);
                    // After the failed item leaves the list, its token is cancelled.
                    currentItem.CancelToken.Cancel();
                }
            }
        }

        /// <summary>
        /// Creates data and then data/&lt;ownerId&gt; only where they are missing, so repeated
        /// calls are harmless; there are no awaits, so it runs synchronously.
        /// </summary>
        private async Task CreateFolderStructureAsync(string ownerId)
        {
            using (IsolatedStorageFile isf = IsolatedStorageFile.GetUserStoreForApplication())
            {
                if (!isf.DirectoryExists(dataDirectory))
                {
                    isf.CreateDirectory(dataDirectory);
                }

                string fullPath = string.Format("{0}/{1}", dataDirectory, ownerId);
                if (!isf.DirectoryExists(fullPath))
                {
                    isf.CreateDirectory(fullPath);
                }
            }
        }

        public async Task RemoveFileAsync(DownloadModel item)
        {
            try
            {
                Windows.Storage.StorageFolder localFolder;
                // The file resolves as follows: SD card is Videos/Xbox Video/<OwnerId>/<Id>, a
                // finished phone file is local/data/<OwnerId>/<Id>, and an unfinished phone file
                // is local/<Id>.
                if (item.DownloadLocation == DownloadLocation.SDCard)
                {
                    localFolder = await KnownFolders.VideosLibrary.GetFolderAsync("Xbox Video");
                }
                else
                {
                    if (item.Status == DownloadStatus.Downloaded)
                    {
                        localFolder = await ApplicationData.Current.LocalFolder.GetFolderAsync(dataDirectory);
                    }
                    else
                    {
                        localFolder = ApplicationData.Current.LocalFolder;
                    }
                }
                if (localFolder != null)
                {
                    // An unfinished phone download sits in the local folder itself, any other file in
                    // an <ownerId> subfolder. GetFolderAsync and GetFileAsync throw rather than return
                    // null when the folder or file is missing; the catch below absorbs that, so a
                    // missing file is not reported.
                    var userIdLocalFolder = item.DownloadLocation == DownloadLocation.PhoneStorage && item.Status != DownloadStatus.Downloaded ? localFolder : await localFolder.GetFolderAsync(item.OwnerId);
                    if (userIdLocalFolder != null)
                    {
                        var yourFile = await userIdLocalFolder.GetFileAsync(item.Id);
                        if (yourFile != null)
                        {
                            await yourFile.DeleteAsync();
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure is absorbed here, so callers carry on as if the file were gone.
                e.Unhandled();
            }
        }

        public async Task<DownloadOperation> GetDownloadInstanceAsync(Guid guid)
        {
            var currentDownloads = await BackgroundDownloader.GetCurrentDownloadsForTransferGroupAsync(BTGroup);
            // Returns null when no transfer in the current group has this Guid.
            return currentDownloads.Count>0 ? currentDownloads.FirstOrDefault(n => n.Guid == guid) : null;
        }

        public async Task RemovePendingDownloadsAsync()
        {
            var currentDownloads = await GetActiveDownloads(BTGroupName);

            if (currentDownloads.Count > 0)
            {
                foreach (var item in currentDownloads)
                {
                    // A transfer with no matching item is still cancelled below.
                    var downloadItem = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(n => n.Guid.Equals(item.Guid));
                    if (downloadItem != null)
                        MainViewModel.Instance.AppSettings.DownloadItems.Remove(downloadItem);
                    // Attaching yields an operation handle whose Cancel stops the transfer itself.
                    item.AttachAsync().Cancel();
                }
            }
        }

        private void HandleProgressChange(IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> asyncInfo,
                                          DownloadOperation e)
        {
            // An unknown or zero total is skipped, which avoids dividing by zero.
            if (e.Progress.TotalBytesToReceive > 0)
            {
                // Integer percentage, e.g. 50 of 200 bytes received gives 25.
                var progress = Convert.ToInt32(e.Progress.BytesReceived * 100 / e.Progress.TotalBytesToReceive);
            }
        }

        private async void OnCompleted(IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> asyncInfo,
                                       AsyncStatus asyncStatus)
        {
            // Only a successful completion reaches CheckForCompletionAsync.
            if (asyncStatus == AsyncStatus.Completed)
            {
                // GetResults returns the DownloadOperation, whose group name and Guid identify the
                // item.
                var result = asyncInfo.GetResults();

                await CheckForCompletionAsync(result);
            }
        }
    }
}
