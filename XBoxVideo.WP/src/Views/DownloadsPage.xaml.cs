/*
 * Shows the active downloads and lets the user cancel them. On load it syncs two status grids with
 * the DownloadsCollection, then loads downloads and attaches status tracking, either immediately
 * or, if not yet signed in, on the next authentication change. The last context menu opened is
 * remembered so the back press and cancel-all can defer to it while it is open. Leaving the page
 * detaches status tracking and the authentication handler.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using System.ComponentModel;

using BrataLio.ViewModel;

using Microsoft.Phone.Controls;
using Microsoft.Phone.Info;
using Microsoft.Phone.Shell;

using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.WP.Views
{
    public partial class DownloadsPage
    {
        DownloadsCollection datacontext;
        /// <summary>
        /// Last cancel context menu opened; the back press and cancel-all check whether it is still
        /// open.
        /// </summary>
        ContextMenu cancelDownloadContextMenu;

        public DownloadsPage ()
        {
            InitializeComponent ();
            Loaded += DownloadsPage_Loaded;
        }

        private void DownloadsPage_Loaded (object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy ("Navigation", false);
            datacontext = DataContext as DownloadsCollection;
            // Unsubscribing first keeps repeated Loaded events from stacking duplicate handlers.
            datacontext.PropertyChanged -= Datacontext_PropertyChanged;
            datacontext.PropertyChanged += Datacontext_PropertyChanged;
            // Called with null arguments to set both grids from the current state before any
            // change arrives.
            Datacontext_PropertyChanged (datacontext, null);

            if (MainViewModel.Instance.IsAuthenticated)
            {
                LoadActiveDownloads ();
            }
            else
            {
                // One-shot subscription: the handler removes itself on the first change.
                MainViewModel.Instance.AuthenticationChanged += Instance_AuthenticationChanged;
            }
        }

        void Datacontext_PropertyChanged (object sender, PropertyChangedEventArgs e)
        {
            // The cancel-all bar goes once the downloads are cancelled; the message shows once they are done.
            CancelDownloadsGrid.Visibility = datacontext.IsDownloadsCancelled ? Visibility.Collapsed : Visibility.Visible;
            DownloadsCompletedGrid.Visibility = datacontext.IsDownloadsCompleted ? Visibility.Visible : Visibility.Collapsed;
        }

        void Instance_AuthenticationChanged (object sender, EventArgs e)
        {
            MainViewModel.Instance.AuthenticationChanged -= Instance_AuthenticationChanged;

            // If the change was a sign-out, nothing loads and the handler stays removed.
            if (MainViewModel.Instance.IsAuthenticated)
            {
                LoadActiveDownloads ();
            }
        }

        protected override void OnBackNavigation (CancelEventArgs cancelEvent)
        {
            if ((cancelDownloadContextMenu != null) && cancelDownloadContextMenu.IsOpen)
            {
                cancelDownloadContextMenu.IsOpen = false;

                //  When closing the context menu bring the page back to a state
                //  where the last item cancelled is active and pressing back will
                //  not generate an infinite loop.
                cancelEvent.Cancel = true;
            }
            else
            {
                // A plain back press clears cancelled items before leaving the page.
                datacontext.ResetCancelledItems ();
            }

            base.OnBackNavigation (cancelEvent);
        }

        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            if (datacontext != null)
            {
                // A list snapshot of the collection is passed when detaching status tracking.
                DownloadModel.DetachDownloadsStatus (datacontext.Collection.ToList());
            }

            // Also removed here in case authentication never changed while the page was shown.
            MainViewModel.Instance.AuthenticationChanged -= Instance_AuthenticationChanged;

            base.OnNavigatedFrom(args, isBack);
        }


        private void DownloadItemGrid_Hold (object sender, System.Windows.Input.GestureEventArgs e)
        {
            var element = (sender as Grid).DataContext as DownloadModel;

            // Hold is left unhandled only for paused, downloaded, errored or waiting items; every
            // other status marks it handled.
            switch (element.Status)
            {
                case DownloadStatus.Paused:
                case DownloadStatus.Downloaded:
                case DownloadStatus.Error:
                case DownloadStatus.Waiting:
                    e.Handled = false;
                    break;

                default:
                    e.Handled = true;
                    break;
            }
        }

        private void CancelDownloadContextMenu_Opened (object sender, RoutedEventArgs e)
        {
            cancelDownloadContextMenu = sender as ContextMenu;
        }

        private void CancelAllDownloadButton_Click (object sender, RoutedEventArgs e)
        {
            // Ignored while an item's cancel menu is still open.
            if ((cancelDownloadContextMenu != null) && cancelDownloadContextMenu.IsOpen)
            {
                return;
            }

            datacontext.CancelDownloadsCommand.Execute (null);
        }

        private void LoadActiveDownloads ()
        {
            try
            {
                datacontext.LoadActiveDownloads ();
                // Status tracking is attached to a snapshot taken after loading, matching the
                // detach in OnNavigatedFrom.
                DownloadModel.AttachDownloadsStatus (datacontext.Collection.ToList ());
            }
            catch (Exception ex)
            {
                // Failures go to Unhandled and are shown to the user instead of escaping the event
                // handler.
                ex.Unhandled ();
                MessageBox.Show (ex.Message);
            }
        }
    }
}
