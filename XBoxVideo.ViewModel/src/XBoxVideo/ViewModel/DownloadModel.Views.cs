/*
 * Adds to the download model what the details pages use: commands to pause and resume its
 * background transfer, a command to remove the title from the collection, and an event for when
 * the transfer stops running. Each command is built on its first read and then reused. Pause and
 * resume find the transfer through the background downloader by Guid and change Status only when
 * one is found. The stop event comes from comparing the status before a change with the current
 * one.
 */
using System;
using System.Windows.Input;
using BrataLio.ViewModel;
using Newtonsoft.Json;
using Windows.Networking.BackgroundTransfer;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// What the details pages take from a download: pausing and resuming its transfer, removing
    /// the title from the collection, and word that the transfer has stopped.
    /// </summary>
    public partial class DownloadModel
    {
        private ICommand pauseDownloadCommand;
        private ICommand resumeDownloadCommand;
        private ICommand removeFromCollectionCommand;

        /// <summary>
        /// Raised when the transfer stops running: finished, paused, cancelled or failed.
        /// </summary>
        public event EventHandler ItemDownloadCompleted;

        /// <summary>
        /// Kept out of the JSON form of the download, so only data is written and read back.
        /// </summary>
        [JsonIgnore]
        public ICommand PauseDownloadCommand
        {
            get
            {
                // Built once on first read; later reads and bindings get the same instance.
                if (pauseDownloadCommand == null)
                {
                    pauseDownloadCommand = new RelayCommand(OnPauseDownloadCommand);
                }

                return pauseDownloadCommand;
            }
        }

        [JsonIgnore]
        public ICommand ResumeDownloadCommand
        {
            get
            {
                if (resumeDownloadCommand == null)
                {
                    resumeDownloadCommand = new RelayCommand(OnResumeDownloadCommand);
                }

                return resumeDownloadCommand;
            }
        }

        [JsonIgnore]
        public ICommand RemoveFromCollectionCommand
        {
            get
            {
                if (removeFromCollectionCommand == null)
                {
                    removeFromCollectionCommand = new RelayCommand(OnRemoveFromCollectionCommand);
                }

                return removeFromCollectionCommand;
            }
        }

        private void OnStatusChanged(DownloadStatus previous)
        {
            // Fires only when the status leaves Downloading: Downloading to Paused raises it,
            // while Paused to Downloading or Downloading to Downloading does not.
            if (previous == DownloadStatus.Downloading && status != DownloadStatus.Downloading && ItemDownloadCompleted != null)
            {
                ItemDownloadCompleted(this, EventArgs.Empty);
            }
        }

        private void OnPauseDownloadCommand()
        {
            DownloadOperation operation = MainViewModel.BackgroundDownload.GetDownloadInstance(Guid);
            // With no transfer for this Guid the command does nothing and Status keeps its value.
            if (operation != null)
            {
                operation.Pause();
                Status = DownloadStatus.Paused;
            }
        }

        private void OnResumeDownloadCommand()
        {
            DownloadOperation operation = MainViewModel.BackgroundDownload.GetDownloadInstance(Guid);
            if (operation != null)
            {
                operation.Resume();
                Status = DownloadStatus.Downloading;
                AttachProgressListener();
            }
        }

        /// <summary>
        /// Deletes the download of the title, if any, and hides the title in the collection.
        /// </summary>
        private void OnRemoveFromCollectionCommand()
        {
            // The title's download is deleted before the title is hidden; its media type comes
            // from the purchase history entry with the same Id.
            OnRemoveDownloadCommand();
            PurchaseHistoryHelper.RemoveFromCollection(Id, PurchaseHistoryHelper.GetPurchasedItem(Id).MediaType);
        }
    }
}
