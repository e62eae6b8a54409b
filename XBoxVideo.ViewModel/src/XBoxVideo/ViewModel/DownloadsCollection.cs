/*
 * Holds the signed-in user's active downloads as a bindable list and lets the UI cancel them all
 * at once. LoadActiveDownloads fills the list from persisted settings, keeping only that user's
 * items that are downloading or waiting. The cancel command cancels each active item through the
 * item's own command. After the app's delay interval, it resets cancelled items to None, clears
 * the list and raises the cancelled flag. ResetFlags sets both observed flags back to false before
 * each load or cancel.
 */
using System;
using XBoxVideo.ViewModel.Enums;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Microsoft.Phone.BackgroundTransfer;

using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class DownloadsCollection : ResultItems<DownloadModel>
    {
        #region Properties
        private bool isDownloadsCancelled = false;
        /// <summary>
        /// Set to true once a cancel-all finishes; the setter raises a change notification even
        /// when the value does not change.
        /// </summary>
        public bool IsDownloadsCancelled
        {
            get
            {
                return this.isDownloadsCancelled;
            }
            set
            {
                this.isDownloadsCancelled = value;
                this.RaisePropertyChanged("IsDownloadsCancelled");
            }
        }

        private bool isDownloadsCompleted = false;
        /// <summary>
        /// Only ResetFlags and a cancel-all touch this flag here, and both set it to false.
        /// </summary>
        public bool IsDownloadsCompleted
        {
            get
            {
                return this.isDownloadsCompleted;
            }
            set
            {
                this.isDownloadsCompleted = value;
                this.RaisePropertyChanged("IsDownloadsCompleted");
            }
        }

        public DownloadsCollection()
            : base()
        {

        }

        #endregion Properties

        #region Commands
        private ICommand cancelDownloadsCommand;
        public ICommand CancelDownloadsCommand
        {
            get
            {

                // Created on first access and then reused, so every binding gets the same command
                // instance.
                if (this.cancelDownloadsCommand == null)
                {
                    this.cancelDownloadsCommand = new RelayCommand(
                                                                           this.OnCancelDownloadsCommand);
                }
                return cancelDownloadsCommand;
            }
        }

        void OnCancelDownloadsCommand()
        {

            //Cancel only downloading and waiting items.

            ResetFlags();
            // An empty list has nothing to cancel locally, so the else branch only drops the
            // user's pending background request, keyed by XUID, and reports the cancel as done.
            if (this.Collection.Count > 0)
            {
                for (int i = 0; i < this.Collection.Count; i++)
                {
                    DownloadModel item = this.Collection[i];
                    switch (item.Status)
                    {
                        case DownloadStatus.Downloading:
                        case DownloadStatus.WaitingForExternalPower:
                        case DownloadStatus.Waiting:
                        case DownloadStatus.WaitingForWiFi:
                            // Each active item cancels itself through its own command; items in
                            // any other status, such as completed ones, are left as they are.
                            item.CancelDownloadCommand.Execute(null);
                            // Stepping the index back makes the next pass look at the same
                            // position again, so an item that shifts into that slot after the
                            // cancel is not skipped.
                            i--;
                            break;
                        default:
                            break;
                    }
                }
                // Runs after the delay, so the per-item cancels come first, then cancelled items
                // are reset to None and the list is emptied.
                Action changeCompleteAction = delegate
                {
                    foreach (var item in this.Collection.ToList().FindAll(n => n.Status == DownloadStatus.Cancelled))
                    {
                        item.Status = DownloadStatus.None;
                    }
                    this.Collection.Clear();
                    this.IsDownloadsCancelled = true;
                    this.IsDownloadsCompleted = false;
                };
                ProcessFlowManager.DelayAction(changeCompleteAction, MainViewModel.Instance.DelayInterval);
                //change completion should be done after delay is completed
            }
            else
            {
                MainViewModel.BackgroundDownload.RemovePendingRequest(MainViewModel.Instance.AuthenticatedUser.XUID);
                this.IsDownloadsCancelled = true;
            }
        }
        #endregion Commands

        public void LoadActiveDownloads()
        {
            //get saved persisted items
            List<DownloadModel> items = MainViewModel.Instance.AppSettings.DownloadItems.FindAll(n => n.OwnerId.Equals(MainViewModel.Instance.AuthenticatedUser.XUID) &&
                                                                                                    (n.Status == DownloadStatus.Downloading ||
                                                                                                     n.Status == DownloadStatus.WaitingForExternalPower ||
                                                                                                     n.Status == DownloadStatus.WaitingForWiFi ||
                                                                                                     n.Status == DownloadStatus.Waiting));
            // With no matching items, the existing list and flags are left untouched rather than
            // cleared.
            if (items.Count > 0)
            {
                this.Collection.Clear();

                ResetFlags();
                foreach (var item in items)
                {
                    //update udpated items in download collection
                    this.Collection.Add(item);
                }
            }
        }

        /// <summary>
        /// Sets download completed and cancelled flags to defaults
        /// </summary>
        public void ResetFlags()
        {
            this.IsDownloadsCancelled = false;
            this.IsDownloadsCompleted = false;
        }

        /// <summary>
        /// Sets downldoStatus of the previously cancelled items to none
        /// </summary>
        public void ResetCancelledItems()
        {
            // ToList gives a List so FindAll can be used; only items whose status is Cancelled
            // change, to None.
            foreach (var item in this.Collection.ToList().FindAll(n => n.Status == DownloadStatus.Cancelled))
            {
                item.Status = DownloadStatus.None;
            }
        }
    }
}
