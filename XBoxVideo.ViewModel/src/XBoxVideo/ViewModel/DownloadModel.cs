/*
 * A saved download of one title for one user: it keeps the title's ids, owner and size, tracks
 * Status and a percent DownloadProgress, and offers start, cancel and remove commands that go
 * through the background-download service held by MainViewModel. Progress comes from re-attaching
 * to the platform DownloadOperation found by Guid; at most one listener is held at a time, and
 * each progress report is moved onto the UI dispatcher before it sets DownloadProgress. Members
 * marked JsonIgnore are not stored, so a reloaded item rebuilds its commands lazily and gets a
 * fresh CancelToken from the constructor.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Input;
using BrataLio.ViewModel;
using Newtonsoft.Json;
using Windows.Foundation;
using Windows.Networking.BackgroundTransfer;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A download of one title for one user. The stored list in the app settings keeps these
    /// between runs; the background transfer is found again by Guid.
    /// </summary>
    public partial class DownloadModel : ResultItem
    {
        private DownloadStatus status;
        private string rentExpiryTime;
        private int downloadProgress;
        private ICommand cancelDownloadCommand;
        private ICommand startDownloadCommand;
        private ICommand removeDownloadCommand;
        /// <summary>
        /// The attach operation whose Progress event is subscribed; non-null means a listener is
        /// attached, which AttachProgressListener checks so the same item never subscribes twice.
        /// </summary>
        private IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> listenedTransfer;

        /// <summary>
        /// Cancelling CancelToken cancels the background transfer of this item.
        /// </summary>
        public DownloadModel()
        {
            CancelToken = new CancellationTokenSource();
            // The callback runs on the thread that calls Cancel on the source, and only once per
            // source.
            CancelToken.Token.Register(CancelTransfer);
        }

        public string OwnerId { get; set; }

        public string ParentId { get; set; }

        public string SeasonId { get; set; }

        /// <summary>
        /// Identifies the background transfer; Guid.Empty means no transfer is known, and then
        /// attaching and cancelling both do nothing.
        /// </summary>
        public Guid Guid { get; set; }

        public string DownloadUrl { get; set; }

        public long SizeInBytes { get; set; }

        public string ExternalFilePath { get; set; }

        public DownloadLocation DownloadLocation { get; set; }

        public DownloadStatus Status
        {
            get { return status; }
            set
            {
                // The old value is kept so that OnStatusChanged gets it after listeners have
                // already been told of the new one.
                DownloadStatus previous = status;
                status = value;
                RaisePropertyChanged("Status");
                OnStatusChanged(previous);
            }
        }

        public string RentExpiryTime
        {
            get { return rentExpiryTime; }
            set
            {
                rentExpiryTime = value;
                RaisePropertyChanged("RentExpiryTime");
            }
        }

        /// <summary>
        /// Percent of the file received, updated while a progress listener is attached.
        /// </summary>
        public int DownloadProgress
        {
            get { return downloadProgress; }
            set
            {
                downloadProgress = value;
                RaisePropertyChanged("DownloadProgress");
            }
        }

        /// <summary>
        /// Not stored, so every item read back gets a new, uncancelled source from the constructor.
        /// </summary>
        [JsonIgnore]
        public CancellationTokenSource CancelToken { get; set; }

        [JsonIgnore]
        public ICommand CancelDownloadCommand
        {
            get
            {
                // Built on first use and then reused, so bindings see one command instance per
                // item.
                if (cancelDownloadCommand == null)
                {
                    cancelDownloadCommand = new RelayCommand(OnCancelDownloadCommand);
                }

                return cancelDownloadCommand;
            }
        }

        [JsonIgnore]
        public ICommand StartDownloadCommand
        {
            get
            {
                if (startDownloadCommand == null)
                {
                    startDownloadCommand = new RelayCommand(OnStartDownloadCommand);
                }

                return startDownloadCommand;
            }
        }

        [JsonIgnore]
        public ICommand RemoveDownloadCommand
        {
            get
            {
                if (removeDownloadCommand == null)
                {
                    removeDownloadCommand = new RelayCommand(OnRemoveDownloadCommand);
                }

                return removeDownloadCommand;
            }
        }

        /// <summary>
        /// Takes the title's id, name, address and series or season from the video, for the
        /// signed-in user.
        /// </summary>
        public void PopulateBasicDetails(Video video)
        {
            Id = video.Id;
            DisplayName = video.Name;
            DownloadUrl = video.DownloadUrl;
            SizeInBytes = video.SizeInBytes;
            ParentId = video.ParentId;
            // With no signed-in user OwnerId keeps whatever it held before.
            if (MainViewModel.Instance.AuthenticatedUser != null)
            {
                OwnerId = MainViewModel.Instance.AuthenticatedUser.XUID;
            }

            Episode episode = video as Episode;
            if (episode != null)
            {
                // For an episode the video's ParentId is replaced by the series id, so ParentId
                // groups downloads by series.
                ParentId = episode.SeriesId;
                SeasonId = episode.SeasonId;
            }
        }

        /// <summary>
        /// Follows the progress of each of the downloads.
        /// </summary>
        public static void AttachDownloadsStatus(List<DownloadModel> downloads)
        {
            foreach (DownloadModel download in downloads)
            {
                download.AttachProgressListener();
            }
        }

        /// <summary>
        /// Follows the running background transfer of this item, if there is one, so that
        /// DownloadProgress moves with it.
        /// </summary>
        public void AttachProgressListener()
        {
            // Returns without change when there is no service, no transfer id, or a listener
            // already attached.
            if (MainViewModel.BackgroundDownload == null || Guid == Guid.Empty || listenedTransfer != null)
            {
                return;
            }

            DownloadOperation operation = MainViewModel.BackgroundDownload.GetDownloadInstance(Guid);
            // The service may not know the transfer any more, in which case no listener is
            // attached and progress stays where it was.
            if (operation != null)
            {
                listenedTransfer = operation.AttachAsync();
                listenedTransfer.Progress += OnProgress;
            }
        }

        public void DetachProgressListener()
        {
            if (listenedTransfer != null)
            {
                listenedTransfer.Progress -= OnProgress;
                listenedTransfer = null;
            }
        }

        /// <summary>
        /// Stops following the downloads of the season or series this item stands for.
        /// </summary>
        public void StopSeasonDownloadStatusUpdate()
        {
            // Picks every other stored download in the same series or season; a null ParentId or
            // SeasonId matches nothing, so an item with both null detaches only itself. Example:
            // ParentId "p", SeasonId "s" detaches all others with ParentId "p" or SeasonId "s".
            DetachDownloadsStatus(MainViewModel.Instance.AppSettings.DownloadItems.FindAll(n => n != this
                && ((ParentId != null && n.ParentId == ParentId) || (SeasonId != null && n.SeasonId == SeasonId))));
            DetachProgressListener();
        }

        public void ResetDownloadProgress()
        {
            DownloadProgress = 0;
        }

        public static void DetachDownloadsStatus(List<DownloadModel> downloads)
        {
            foreach (var download in downloads)
            {
                download.DetachProgressListener();
            }
        }

        private void OnProgress(IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> asyncInfo, DownloadOperation operation)
        {
            if (operation.Progress.TotalBytesToReceive > 0)
            {
                // Multiplies before dividing so whole percents are not lost: 250 of 1000 bytes
                // gives 25000 / 1000 = 25. The check above skips reports while the total size is
                // still zero, which would otherwise divide by zero.
                int progress = Convert.ToInt32(operation.Progress.BytesReceived * 100 / operation.Progress.TotalBytesToReceive);
                // Progress is reported off the UI thread, so the property is set through the
                // dispatcher.
                MainViewModel.InstanceBase.Dispatcher.BeginInvoke(() => DownloadProgress = progress);
            }
        }

        private void CancelTransfer()
        {
            if (MainViewModel.BackgroundDownload != null && Guid != Guid.Empty)
            {
                DownloadOperation operation = MainViewModel.BackgroundDownload.GetDownloadInstance(Guid);
                if (operation != null)
                {
                    // Cancelling the operation returned by AttachAsync is what stops the
                    // background transfer itself.
                    operation.AttachAsync().Cancel();
                }
            }
        }

        /// <summary>
        /// Starts the background download of DownloadUrl into the user's download folder when a
        /// transfer slot and the disk space are free, then follows its progress.
        /// </summary>
        private async void OnStartDownloadCommand()
        {
            IBTService service = MainViewModel.BackgroundDownload;
            // When the service refuses another parallel download the user is told and neither
            // status nor progress changes.
            if (!service.AllowDownload)
            {
                MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_MaxParallelDownloadReachedText"));
                return;
            }

            // The location is set up and awaited before space is checked; if space is short
            // nothing further happens and Status is left as it was.
            await service.InitializeDownloadLocation(this);
            if (service.IsDiskSpaceAvailable(SizeInBytes))
            {
                // Status is set before the transfer is started and rolled back to None when
                // Download reports failure.
                Status = DownloadStatus.Downloading;
                if (service.Download(this))
                {
                    AttachProgressListener();
                }
                else
                {
                    Status = DownloadStatus.None;
                }
            }
        }

        /// <summary>
        /// Stops following the download and deletes it (its file and its entry).
        /// </summary>
        private void OnRemoveDownloadCommand()
        {
            // Detaching first means no late progress report can touch the item after it is removed
            // and reset.
            DetachProgressListener();
            MainViewModel.BackgroundDownload.RemoveDownloaded(this);
            ResetDownloadProgress();
            Status = DownloadStatus.None;
        }

        private void OnCancelDownloadCommand()
        {
            // Progress is reset and Status becomes Cancelled even when there is no service to
            // cancel through.
            DetachProgressListener();
            if (MainViewModel.BackgroundDownload != null)
            {
                MainViewModel.BackgroundDownload.CancelDownload(this);
            }

            ResetDownloadProgress();
            Status = DownloadStatus.Cancelled;
        }
    }
}
