/*
 * Drives a collection page with pivots for store movies, store TV series and videos stored on the
 * phone, and ties its view model's events, two dispatcher timers and an application bar to the
 * selected pivot. On load it subscribes to the view model, starts polling the local videos, starts
 * a per-minute rental expiry refresh when signed in with rentals, and removes pivots that the
 * settings or the platform mode do not support. The selected pivot index is saved in page State on
 * forward navigation and restored after tombstoning or when the app instance is preserved. On the
 * local pivot the application bar holds one button, which switches between Select and Delete with
 * the list's multi-select mode; deleting asks for confirmation and then refreshes the lists that
 * show personal videos. Navigating away stops both timers, and back navigation also drops the
 * event subscriptions.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using XBoxVideo.ViewModel;
using System.Threading.Tasks;
using System.Windows.Threading;
#endregion

namespace XBoxVideo.WP.Views
{
    public partial class PurchaseHistoryPage : BaseUserControl
    {
        #region Fields
        /// <summary>
        /// Set from DataContext in the Loaded handler and in OnResultUserControlLoaded; most
        /// handlers below use it without a null check, so they rely on one of those having run
        /// first.
        /// </summary>
        PurchaseHistoryViewModel datacontext;
        Uri selectImageUri = new Uri("\\Toolkit.Content\\ApplicationBar.Select.png", UriKind.Relative);
        Uri trashImageUri = new Uri("\\Toolkit.Content\\ApplicationBar.Delete.png", UriKind.Relative);
        /// <summary>
        /// Both buttons are built once in the constructor and swapped in and out of
        /// ApplicationBar.Buttons by SetupApplicationBar, so each Click handler is attached only
        /// once.
        /// </summary>
        ApplicationBarIconButton appbarButtonSelect;
        ApplicationBarIconButton appbarButtonTrash;
        /// <summary>
        /// True from showing the delete confirmation until its Dismissed handler runs; while it is
        /// true, OnBackNavigation cancels back.
        /// </summary>
        bool isCustomMessageBoxOpen = false;
        /// <summary>
        /// Created only when there are rentals to track; null means the rental refresh has never
        /// been started on this page.
        /// </summary>
        DispatcherTimer rentalExpiryTimer;
        /// <summary>
        /// Reloads the phone's videos on each tick; started in the Loaded handler and stopped in
        /// OnNavigatedFrom.
        /// </summary>
        private DispatcherTimer localVideosPollingTimer;
        #endregion Fields

        public PurchaseHistoryPage()
        {
            // Required to initialize variables
            InitializeComponent();
            // The view model is read from DataContext in the Loaded handler, not in the
            // constructor.
            this.Loaded += PurchaseHistoryPage_Loaded;
            // The buttons are created here but are only added to the bar by SetupApplicationBar
            // once the local pivot is shown.
            CreateApplicationBarItems();
            localVideosPollingTimer = new DispatcherTimer();
            // TimeSpan(hours, minutes, seconds), so a constant of 30 gives a 30 second interval;
            // the timer is not started until Loaded.
            localVideosPollingTimer.Interval = new TimeSpan(0, 0, Constants.PersonalVideosPollingInterval_Seconds);
        }

        void PurchaseHistoryPage_Loaded(object sender, RoutedEventArgs e)
        {
            // Clears the app-wide busy flag under the "Navigation" key now that the page has
            // loaded.
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            datacontext = DataContext as PurchaseHistoryViewModel;
            // Removing before adding keeps a single PropertyChanged subscription when Loaded fires
            // again on a later visit.
            datacontext.PropertyChanged -= Datacontext_PropertyChanged;
            datacontext.PropertyChanged += Datacontext_PropertyChanged;
            ShowSignInState();
            if (localVideosPollingTimer == null)
            {
                localVideosPollingTimer = new DispatcherTimer();
                localVideosPollingTimer.Interval = new TimeSpan(0, 0, Constants.PersonalVideosPollingInterval_Seconds);
            }
            // Starting the timer and attaching Tick here pairs with OnNavigatedFrom, which stops
            // it and detaches Tick.
            localVideosPollingTimer.Start();
            localVideosPollingTimer.Tick += localVideosPollingTimer_Tick;
            // The handler removes itself on its first call, so each Loaded arms one application
            // bar update for the next load of personal videos.
            datacontext.OnPersonalVideosLoaded += OnPersonalVideosLoaded;
            if (MainViewModel.Instance.IsAuthenticated)
            {
                ActivateRentalExpiryTimer();
            }
            // The XAML order is movie, TV, local. Outside hybrid mode the third item, the local
            // pivot, is removed; in hybrid mode the sort filter is put on its first option.
            if (!MainVMBase.IsAppInstancePreserved)
            {
                if (!MainViewModel.Instance.IsSLHybrid)
                {
                    if (this.MovieStorePivot.Items.Count > 2)
                    {
                        this.MovieStorePivot.Items.RemoveAt(2); 
                    }
                }
                else
                {
                    // Index 0 maps to the by-date option in FilterListBox_SelectionChanged, which
                    // runs if this changes the index.
                    this.FilterListBox.SelectedIndex = 0;
                }

                // Both Items[0] reads happen after any removal, so with neither store supported
                // [movie, TV, local] becomes [TV, local] and then [local].
                if (!MainViewModel.Instance.AppSettings.IsSupportingMovieStore && !MainViewModel.Instance.AppSettings.IsSupportingTVStore && this.MovieStorePivot.Items.Count >= 2)
                {
                	var pivotItem = this.MovieStorePivot.Items[0] as Microsoft.Phone.Controls.PivotItem;
                    if (pivotItem.Name.Equals("pivotItemMovie"))
                    {
                        this.MovieStorePivot.Items.RemoveAt(0);
                    }
                    pivotItem = this.MovieStorePivot.Items[0] as Microsoft.Phone.Controls.PivotItem;
                    if (pivotItem.Name.Equals("pivotItemTV"))
                    {
                    	this.MovieStorePivot.Items.RemoveAt(0);
                    }
                }
                else if (!MainViewModel.Instance.AppSettings.IsSupportingMovieStore)
                {
                    // Only movies unsupported: the movie pivot is first in the untrimmed order.
                    var pivotItem = this.MovieStorePivot.Items[0] as Microsoft.Phone.Controls.PivotItem;
                    if (pivotItem.Name.Equals("pivotItemMovie"))
                    {
                        this.MovieStorePivot.Items.RemoveAt(0);
                    }
                }
                else if (!MainViewModel.Instance.AppSettings.IsSupportingTVStore)
                {
                    // Only TV unsupported: the movie pivot is still present, so TV sits at index
                    // 1.
                    var pivotItem = this.MovieStorePivot.Items[1] as Microsoft.Phone.Controls.PivotItem;
                    if (pivotItem.Name.Equals("pivotItemTV"))
                    {
                        this.MovieStorePivot.Items.RemoveAt(1);
                    }
                }
            }

            // Restores the index saved by OnNavigatedFrom and removes the key, so a later load
            // with nothing saved keeps the current selection.
            if (MainVMBase.IsAppInstancePreserved || MainVMBase.IsFromTombStoning)
            {
                if (this.State.ContainsKey("SelectedPivotIndex"))
                {
                    this.MovieStorePivot.SelectedIndex = (int)this.State["SelectedPivotIndex"];
                    this.State.Remove("SelectedPivotIndex");
                }
            }

            if (datacontext != null)
            {
                // Paired with DetachDownloadStatus in OnNavigatedFrom.
                datacontext.Movies.AttachDownloadStatus();
            }
          
            // With neither store supported only the local pivot is left, and RecentlyPlayedVideo
            // is raised again so its bindings refresh.
            if (!MainViewModel.Instance.AppSettings.IsSupportingMovieStore && !MainViewModel.Instance.AppSettings.IsSupportingTVStore)
            {
                datacontext.RaisePropertyChanged("RecentlyPlayedVideo");
            }

            // These three handlers are removed in OnNavigatedFrom only when leaving by back
            // navigation.
            PersonalVideolist.HeaderButtonClicked += PersonalVideosSortOption_Click;
            PersonalVideolist.VideoListSelector.IsSelectionEnabledChanged += VideoListSelector_IsSelectionEnabledChanged;
            PersonalVideolist.VideoListSelector.SelectionChanged += VideoListSelector_SelectionChanged;
        }

        void Datacontext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Raised once the lists are in (SetResult): the shown pivot's "no videos" text is set anew.
            if (e.PropertyName == "ShowEmptyCollectionMessage")
            {
                ShowSignInState();
                // Passed null event args; that handler reads only the pivot and the view model.
                MovieStorePivot_SelectionChanged(MovieStorePivot, null);
            }
        }

        void ShowSignInState()
        {
            // Signed out, the movie and TV pivots ask the user to sign in; signed in, a collection with
            // nothing in it says so.
            SignInGrid.Visibility = MainViewModel.Instance.IsAuthenticated ? Visibility.Collapsed : Visibility.Visible;
            EmptyCollectionText.Visibility = datacontext.ShowEmptyCollectionMessage ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Runs only when signed in, with rented items and a non-empty PurchaseHistory; a timer
        /// that is already running is left alone, so Tick is attached once per start.
        /// </summary>
        void ActivateRentalExpiryTimer()
        {
            if (MainViewModel.Instance.IsAuthenticated && PurchaseHistoryHelper.HasAnyRentedItems())
            {
                if (rentalExpiryTimer == null)
                {
                    rentalExpiryTimer = new DispatcherTimer();
                    // Every 60 seconds the view model recomputes the expiry of rented movies.
                    rentalExpiryTimer.Interval = new TimeSpan(0, 0, 60);
                }

                if (!rentalExpiryTimer.IsEnabled && MainViewModel.Instance.PurchaseHistory.Count > 0)
                {
                    rentalExpiryTimer.Start();
                    rentalExpiryTimer.Tick += RentalExpiryTimer_Tick;
                }
            }
        }

        /// <summary>
        /// Stop and detaching Tick go together, so the next activation, which starts the timer and
        /// attaches Tick again, leaves exactly one handler.
        /// </summary>
        void DeactivateRentalExpiryTimer()
        {
            if (rentalExpiryTimer != null && rentalExpiryTimer.IsEnabled)
            {
                rentalExpiryTimer.Stop();
                rentalExpiryTimer.Tick -= RentalExpiryTimer_Tick;
            }
        }

        private void RentalExpiryTimer_Tick(object sender, EventArgs e)
        {
            datacontext.SetExpiryForRentedMovies();
        }

        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            datacontext = DataContext as PurchaseHistoryViewModel;
            // After tombstoning without a preserved instance, the saved pivot index takes
            // precedence over the pivot named by the request.
            if (!MainVMBase.IsAppInstancePreserved && MainVMBase.IsFromTombStoning)
            {
                if (this.State.ContainsKey("SelectedPivotIndex"))
                {
                    this.MovieStorePivot.SelectedIndex = (int)this.State["SelectedPivotIndex"];
                    this.State.Remove("SelectedPivotIndex");
                }
            }
            else if (!isBack)
            {
                // On forward navigation the collection request registered under the view model's
                // Id names the pivot to open.
                var request = MainViewModel.Instance.ServiceFactory.GetService(datacontext.Id) as CollectionRequest;

                // The "movie" and "tv" pivot names map to 0 and 1, matching the full three-item
                // XAML order; any other name selects the local pivot wherever trimming left it.
                if (request.PivotName == "movie")
                {
                    this.MovieStorePivot.SelectedIndex = 0;            
                }
                else if (request.PivotName == "tv")
                {
                    this.MovieStorePivot.SelectedIndex = 1;            
                }
                else
                {
                  // Searching by name finds the local pivot at index 0 or 2, depending on how many
                  // store pivots were removed; if the local pivot was removed, the selection is
                  // left unchanged.
                  var localItem = this.MovieStorePivot.Items.OfType<Microsoft.Phone.Controls.PivotItem>().FirstOrDefault(p => p.Name == "pivotItemLocal");
                  if (localItem != null)
                  {
                      this.MovieStorePivot.SelectedIndex = this.MovieStorePivot.Items.IndexOf(localItem);
                  }
                }
            }
            base.OnResultUserControlLoaded(basePage, isBack);
        }

        /// <summary>
        /// Runs for every navigation away from the page, forward or back.
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            if (localVideosPollingTimer != null)
            {
                // Detaching Tick is needed because the Loaded handler attaches it again on each
                // return.
                localVideosPollingTimer.Stop();
                localVideosPollingTimer.Tick -= localVideosPollingTimer_Tick;
            }

            DeactivateRentalExpiryTimer();
            // Forward navigation saves the pivot index so it can be restored on return; back
            // navigation leaves the page, so the list and view model subscriptions are dropped
            // instead.
            if(!isBack)             
            {           
                this.State["SelectedPivotIndex"] = this.MovieStorePivot.SelectedIndex;
            }
            else
            {
                PersonalVideolist.VideoListSelector.IsSelectionEnabledChanged -= VideoListSelector_IsSelectionEnabledChanged;
                PersonalVideolist.VideoListSelector.SelectionChanged -= VideoListSelector_SelectionChanged;
                PersonalVideolist.HeaderButtonClicked -= PersonalVideosSortOption_Click;
                if (datacontext != null)
                {
                    datacontext.OnPersonalVideosLoaded -= OnPersonalVideosLoaded;
                }
            }

            if (datacontext != null)
            {
                // View model data is cleared only when NavigationMode is Back, while the download
                // status hook is detached on every navigation away.
                if (args.NavigationMode == NavigationMode.Back)
                {
                    datacontext.ClearDataOnBackNavigation();
                }

                datacontext.Movies.DetachDownloadStatus();
            }

            // Leaving for a URI that contains "CollectionSearch" runs the app's search command.
            if(args.Uri.ToString().Contains("CollectionSearch"))
            {
                MainViewModel.Instance.SearchCommand.Execute(null);
            }

            // Clears every busy flag so none stays on after leaving this page.
            MainViewModel.Instance.ClearAllAppBusy();
        }

        /// <summary>
        /// Back is handled in order: an open sort panel is closed and back is cancelled, an open
        /// delete confirmation cancels back, and multi-select mode is turned off and back is
        /// cancelled; otherwise the base handling proceeds with Cancel unset.
        /// </summary>
        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            if (this.SortOptionDisplayControl.IsPanelOpen)
            {
                this.SortOptionDisplayControl.Close();
                cancelEvent.Cancel = true;
                return;
            }

            if (isCustomMessageBoxOpen)
            {
                cancelEvent.Cancel = true;
                return;
            }

            if (PersonalVideolist.VideoListSelector.IsSelectionEnabled)
            {
                PersonalVideolist.VideoListSelector.EnforceIsSelectionEnabled = false;
                cancelEvent.Cancel = true;
            }

            base.OnBackNavigation(cancelEvent);
        }

        /// <summary>
        /// Also called directly from Datacontext_PropertyChanged with null args.
        /// </summary>
        private void MovieStorePivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (datacontext != null)
            {
				if(MovieStorePivot.Items == null || MovieStorePivot.Items.Count == 0)
				{
						return;
				}
                // SelectedIndex is used as an index into the possibly trimmed Items, so it must
                // lie within that list.
                var selectedItem = this.MovieStorePivot.Items[MovieStorePivot.SelectedIndex] as Microsoft.Phone.Controls.PivotItem;

                // The local pivot hides the sign-in overlay and shows the application bar; a store
                // pivot shows the overlay, leaves multi-select mode and hides the bar.
                if (selectedItem != null && selectedItem.Name.Equals("pivotItemLocal"))
                {
                    this.SignInGridRoot.Visibility = Visibility.Collapsed;
                    SetupApplicationBar();
                }
                else
                {
                    if (PersonalVideolist != null && PersonalVideolist.VideoListSelector.IsSelectionEnabled)
                    {
                        PersonalVideolist.VideoListSelector.EnforceIsSelectionEnabled = false;
                    }
                    this.SignInGridRoot.Visibility = Visibility.Visible;
                    ApplicationBar.IsVisible = false;
                }

                // Display the error only for the movies or tv pivot
                if(selectedItem != null && selectedItem.Name.Equals("pivotItemMovie"))
                {
                    if(datacontext.Movies.Collection.Count == 0)
                    {
                        datacontext.Movies.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText");
                    }
                    else
                    {
                        datacontext.Movies.ErrorMessage = null;
                    }
                }
                else if(selectedItem != null && selectedItem.Name.Equals("pivotItemTV"))
                {
                    if(datacontext.TVSeries.Collection.Count == 0)
                    {
                        datacontext.TVSeries.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText");
                    }
                    else
                    {
                        datacontext.TVSeries.ErrorMessage = null;
                    }
                }

                // When both store collections are empty, both messages are cleared. For example, 0
                // movies and 3 series on the movie pivot shows the movie message, while 0 and 0
                // shows neither.
                if((datacontext.Movies.Collection.Count == 0) && (datacontext.TVSeries.Collection.Count == 0))
                {
                    datacontext.Movies.ErrorMessage=null;
                    datacontext.TVSeries.ErrorMessage=null;
                }

            }
        }

        private void FilterListBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Index 0 selects the by-date text and any other index the A to Z text; the text is
            // also used as the personal videos header below.
            datacontext.SelectedSortOption = this.FilterListBox.SelectedIndex == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_ByDateText") : MainViewModel.Instance.GetStringResource("WP8_VIDEO_AtozText");

            this.SortOptionDisplayControl.Close();
            // Sorting, the header and the change notification are skipped when there are no
            // personal videos.
            if(datacontext.PersonalVideos != null && datacontext.PersonalVideos.Count > 0)
            {
                datacontext.PersonalVideos.Header = datacontext.SelectedSortOption;
                datacontext.SortPersonalVideos();
                datacontext.RaisePropertyChanged("PersonalVideos");
            }
            
        }


        #region [Application Bar]
        private void CreateApplicationBarItems()
        {
            appbarButtonSelect = new ApplicationBarIconButton();
            appbarButtonSelect.IconUri = selectImageUri;
            appbarButtonSelect.Text = MainViewModel.Instance.GetStringResource("WP8_VIDEO_SelectText");
            appbarButtonSelect.Click += OnAppbarButtonSelectClick;

            appbarButtonTrash = new ApplicationBarIconButton();
            appbarButtonTrash.IconUri = trashImageUri;
            appbarButtonTrash.Text = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DeleteText");
            appbarButtonTrash.Click += OnAppbarButtonTrashClick;
        }
        #endregion

        #region Local Videos Tab

        private void PersonalVideosSortOption_Click(object sender, EventArgs e)
        {
            this.SortOptionDisplayControl.Show();
        }

        private void VideoListSelector_IsSelectionEnabledChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            SetupApplicationBar();
        }

        private void VideoListSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateApplicationBar();
        }

        /// <summary>
        /// Rebuilds the bar with one button: Delete while multi-select is on, Select otherwise,
        /// then sets its enabled state.
        /// </summary>
        private void SetupApplicationBar()
        {
            ClearApplicationBar();

            if (PersonalVideolist.VideoListSelector.IsSelectionEnabled)
            {
                ApplicationBar.Buttons.Add(appbarButtonTrash);
            }
            else
            {
                ApplicationBar.Buttons.Add(appbarButtonSelect);
            }

            UpdateApplicationBar();

            ApplicationBar.IsVisible = true;
        }

        private void UpdateApplicationBar()
        {
            // Delete is enabled only when at least one item is checked. The chained assignment
            // disables both Select and the list itself when there are no personal videos, so
            // PersonalVideos must not be null here.
            appbarButtonTrash.IsEnabled = (PersonalVideolist.VideoListSelector.SelectedItems != null) && (PersonalVideolist.VideoListSelector.SelectedItems.Count > 0);
            appbarButtonSelect.IsEnabled = PersonalVideolist.IsEnabled = !(datacontext.PersonalVideos.Collection.Count == 0);
        }

        /// <summary>
        /// Removes buttons from the front until none are left, keeping the page's bar object.
        /// </summary>
        private void ClearApplicationBar()
        {
            while (ApplicationBar.Buttons.Count > 0)
            {
                ApplicationBar.Buttons.RemoveAt(0);
            }
        }

        private void OnAppbarButtonSelectClick(object sender, EventArgs e)
        {
            // Turning selection on raises IsSelectionEnabledChanged, whose handler rebuilds the
            // bar with the Delete button.
            PersonalVideolist.VideoListSelector.EnforceIsSelectionEnabled = true;
        }

        private void OnAppbarButtonTrashClick(object sender, EventArgs e)
        {
            if (PersonalVideolist.VideoListSelector.SelectedItems.Count == 0)
            {
                return;
            }

            var confirm = new CustomMessageBox()
            {
                Caption = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DeleteConfirmationHeader"),
                Message = MainViewModel.Instance.GetStringResource("WP8_VIDEO_PersonalVideosDeleteConfirmation"),
                LeftButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DeleteText"),
                RightButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_CancelText")
            };

            // The result is handled in DeleteConfirm_Dismissed.
            confirm.Dismissed += DeleteConfirm_Dismissed;
            confirm.Show();
            // Set after Show so OnBackNavigation cancels back until the box is dismissed.
            isCustomMessageBoxOpen = true;
        }

        private void DeleteConfirm_Dismissed(object sender, DismissedEventArgs e)
        {
            List<PersonalVideo> videos;

            switch (e.Result)
            {
                case CustomMessageBoxResult.LeftButton:
                    // The checked items are copied into a list before deleting, so the deletion
                    // works from a snapshot of the selection.
                    videos = PersonalVideolist.VideoListSelector.SelectedItems.Cast<PersonalVideo>().ToList();
                    // The returned task is not awaited, so the flag below is reset while the
                    // deletion may still be running.
                    DeletePersonalVideos(videos);
                    break;
                case CustomMessageBoxResult.RightButton:
                case CustomMessageBoxResult.None:
                default:
                    break;
            }

            // Every result, including None, clears the flag so back works again.
            isCustomMessageBoxOpen = false;
        }

        async Task DeletePersonalVideos(List<PersonalVideo> videos)
        {
            int numDeleted = await datacontext.DeletePersonalVideos(videos);

            datacontext.RaisePropertyChanged("PersonalVideos");

            // After deleting, multi-select mode is turned off and the bar is rebuilt with the
            // Select button.
            if (PersonalVideolist.VideoListSelector.IsSelectionEnabled)
            {
                PersonalVideolist.VideoListSelector.EnforceIsSelectionEnabled = false;
                SetupApplicationBar();
            }

            // The observable collection doesn't get notified when we remove an item from the personal videos. 
            // so refresh the collections on deleting personal videos.

            if (MainViewModel.Instance.IsSupportingForCurrentRegion)
            {
                // Where the region is supported, the home view model reloads its personal videos
                // and raises both bound properties.
                await MainViewModel.Instance.HomeViewModel.LoadPersonalVideos();
                MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("PersonalVideos");
                MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("HasPersonalVideosCollection");
            }
            else if (datacontext.RecentlyPlayedVideo != null && datacontext.RecentlyPlayedVideo.VideoType == VideoType.LocalVideo)
            {
                // Otherwise, if the recently played item is a local video whose Id is no longer in
                // the list, it is cleared from the settings and the property is raised so the page
                // stops showing it.
                var personalVideosCollection = datacontext.PersonalVideos.Collection;
                if (!personalVideosCollection.Any(p => p.Id == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id))
                {
                    MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = null;
                    datacontext.RaisePropertyChanged("RecentlyPlayedVideo");
                }
            }
        }
        #endregion Local Videos Tab

        void localVideosPollingTimer_Tick(object sender, EventArgs e)
        {
            // Load the local videos on a background thread to avoid screen flickering on 40+ videos
            Task.Run(() =>
            {
                // Runs on a thread-pool thread, and each tick starts a new load.
                datacontext.LoadPersonalVideos();
            });
        }

        void OnPersonalVideosLoaded(object sender, EventArgs e)
        {
            // Removing itself means only the first load after subscribing updates the bar; the
            // Loaded handler subscribes again.
            datacontext.OnPersonalVideosLoaded -= OnPersonalVideosLoaded;
            UpdateApplicationBar();
        }
    }
}
