/*
 * Drives the home panorama, whose collection, new TV, new movies and spotlight items sit at
 * indices 0 to 3. On Loaded it loads personal videos and starts a timer that reloads them. When
 * signed in with rentals it runs a one-minute timer that refreshes rental expiry. On a first,
 * non-preserved load it picks the starting item from sign-in state or from tombstoned page State;
 * on a preserved resume it resumes or closes a pending sign-in, or loads purchase history.
 * OnNavigatedFrom stops both timers, detaches the per-load events and saves sign-in and panorama
 * position to State. ArrangeAppBar recomputes app bar visibility from the search, terms and
 * sign-in window flags whenever any of them changes.
 */
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;
using System.ComponentModel;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Windows.Foundation;
using XBoxVideo.Resources;
using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;
using XBoxVideo.Views;
using System.Windows.Threading;
using XBoxVideo.WP.Helpers;
using System.Windows.Navigation;
using System.Threading.Tasks;

namespace XBoxVideo.WP.Views
{
    public partial class HomePage : BaseUserControl
    {
        #region Private Variables

        /// <summary>
        /// Used directly as indices into MainPano.Items, so they must follow the order of the
        /// panorama's items.
        /// </summary>
        private const int collectionPanoIndex = 0;
        private const int newTVPanoIndex = 1;
        private const int newMoviesPanoIndex = 2;
        private const int spotlightPanoIndex = 3;
        private HomeViewModel homeViewModel;
        /// <summary>
        /// Mirrors the auth helper's login window event; it hides the app bar, and on resume it
        /// decides whether to rerun login or close the window.
        /// </summary>
        private bool isSignInWindowOpen;
        private bool signInClickedOnce;
        /// <summary>
        /// True until the first Loaded gets past the default-item choice; only that load sets the
        /// starting item and restores tombstoned State.
        /// </summary>
        private bool isHomePageLoadedFirst = true;
        /// <summary>
        /// Created on first need by ActivateRentalExpiryTimer.
        /// </summary>
        private DispatcherTimer rentalExpiryTimer;
        private DispatcherTimer localVideosPollingTimer;
        #endregion

        #region Constructor

        public HomePage()
        {           
            InitializeComponent();
            ShowSignInState();
            Loaded += new RoutedEventHandler(HomePage_Loaded);            
            // These singleton subscriptions are made once per page instance, not per load.
            MainViewModel.Instance.AuthenticationHelper.OnLoginWindowVisibilityChanged += new EventHandler<AuthenticationWindowEventArgs>(AuthenticationHelper_OnLoginWindowVisibilityChanged);
            PurchaseHistoryHelper.DownloadCompleted += new EventHandler(PurchaseHistoryHelper_DownloadCompleted);
            MainViewModel.Instance.AuthenticationChanged += Instance_AuthenticationChanged;
            MainViewModel.Instance.OverlayVisibilityChanged += Instance_OverlayVisibilityChanged;
            localVideosPollingTimer = new DispatcherTimer();
            // Created here and again in Loaded if null; ticks reload personal videos in the
            // background.
            localVideosPollingTimer.Interval = TimeSpan.FromSeconds(Constants.PersonalVideosPollingInterval_Seconds);
        }

        #endregion

        #region Event Handlers

        private void HomePage_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            homeViewModel = MainViewModel.Instance.HomeViewModel;
            MainViewModel.Instance.HomeViewModel.LoadPersonalVideos();
            
            if (localVideosPollingTimer == null)
            {
                localVideosPollingTimer = new DispatcherTimer();
                localVideosPollingTimer.Interval = TimeSpan.FromSeconds(Constants.PersonalVideosPollingInterval_Seconds);
            }
            // Each load starts the timer and adds one Tick handler; OnNavigatedFrom stops it and
            // removes that handler, so loads and navigations must stay paired.
            localVideosPollingTimer.Start();
            localVideosPollingTimer.Tick += localVideosPollingTimer_Tick;

            if (MainViewModel.Instance.IsAuthenticated)
            {
                ActivateRentalExpiryTimer();
            }
            // Fresh launch or tombstone restore, first load only; a preserved instance takes the
            // branch below instead.
            if (!MainViewModel.IsAppInstancePreserved && isHomePageLoadedFirst)
            {
                if (isHomePageLoadedFirst)
                {
                    // Signing in or signed in starts on the collection; otherwise new TV if any
                    // store is supported.
                    if (MainViewModel.Instance.IsSigningIn || MainViewModel.Instance.IsAuthenticated)
                        SetMainPanoDefaultItem(collectionPanoIndex);
                    else if ((MainViewModel.Instance.AppSettings.IsSupportingMovieStore || MainViewModel.Instance.AppSettings.IsSupportingTVStore))
                        SetMainPanoDefaultItem(newTVPanoIndex);
                    else
                    {
                        ApplicationBar.IsVisible = false;
                        // With no store supported the app bar stays hidden and the rest of Loaded
                        // is skipped, including the flag reset and the dismiss and search
                        // subscriptions.
                        return;
                    }
                }
                // After tombstoning, page State restores a sign-in left pending and the panorama
                // item saved by OnNavigatedFrom.
                if (MainViewModel.IsFromTombStoning)
                {
                    if (State.ContainsKey("IsSignningIn"))
                    {
                        bool isSigningIn = (bool)State["IsSignningIn"];
                        // Keys are removed once read so a later load does not apply them again.
                        State.Remove("IsSignningIn");
                        if (isSigningIn)
                        {
                            MainViewModel.Instance.LoginCommand.Execute(null);
                            SetMainPanoDefaultItem(collectionPanoIndex);
                        }
                    }
                    if (State.ContainsKey("SelectedHomePanoStateKey"))
                    {
                        // A saved SelectedIndex of -1 (nothing selected) falls back to item 0; a
                        // saved 2 opens new movies.
                        int selectedIndex = Convert.ToInt32(State["SelectedHomePanoStateKey"]);
                        if (selectedIndex >= 0)
                            SetMainPanoDefaultItem(selectedIndex);
                        else
                            SetMainPanoDefaultItem(0);
                        State.Remove("SelectedHomePanoStateKey");
                    }
                    if (MainViewModel.Instance.ShowSearch)
                    {
                        MainViewModel.Instance.ShowSearch = true;
                    }
                }
            }
            else if (MainViewModel.IsAppInstancePreserved)
            {
                // Sign-in pending with no window means login was interrupted, so it is restarted;
                // with the window still open the sign-in is dropped and the window is closed
                // through its back-key handling.
                if(MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !isSignInWindowOpen)  
                {
                   MainViewModel.Instance.LoginCommand.Execute(null);
                }
                else if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && isSignInWindowOpen)               
                {
                   MainViewModel.Instance.IsSigningIn = false;
                   MainViewModel.Instance.AuthenticationHelper.OnBackKeyPress();
                }
                else if(MainViewModel.Instance.IsAuthenticated && MainViewModel.Instance.PurchaseHistory.Count == 0)                
                {                     
                    // Runs off the UI thread; its DownloadCompleted event later reloads the
                    // collection and the rental timer.
                    Task.Run(() => { 
                        PurchaseHistoryHelper.LoadPurchaseHistory();
                    });                    
                }
                if (MainViewModel.Instance.ShowSearch)
                {
                    MainViewModel.Instance.ShowSearch = true;
                }
            }
            if (MainViewModel.AppLaunchMode == AppLaunchMode.Unsupported)
            {
                // Search is forced off when the app was launched in an unsupported mode.
                MainViewModel.Instance.ShowSearch = false;
            }
            ArrangeAppBar();
            if (homeViewModel != null)
            {
                homeViewModel.CollectionMovies.AttachDownloadStatus();
            }
            isHomePageLoadedFirst = false;
            // Attached on every load and detached in OnNavigatedFrom.
            UIHelper.DismissedEvent += UIHelper_DismissedEventHandler;
            MainViewModel.Instance.SearchOverlayRequested += Instance_SearchOverlayRequested;
        }

        /// <summary>
        /// Acts only when signed in with rented items: it refreshes expiry at once, then every 60
        /// seconds. The IsEnabled check keeps repeated calls from Loaded and DownloadCompleted from
        /// adding a second Tick handler; the timer also needs a non-empty purchase history to
        /// start.
        /// </summary>
        private void ActivateRentalExpiryTimer()
        {
            if (MainViewModel.Instance.IsAuthenticated && PurchaseHistoryHelper.HasAnyRentedItems())
            {
                homeViewModel.SetExpiryForRentedMovies();
                if (rentalExpiryTimer == null)
                {
                    rentalExpiryTimer = new DispatcherTimer();
                    rentalExpiryTimer.Interval = TimeSpan.FromSeconds(60);
                }
                if (!rentalExpiryTimer.IsEnabled && MainViewModel.Instance.PurchaseHistory.Count > 0)
                {
                    rentalExpiryTimer.Start();
                    rentalExpiryTimer.Tick += RentalExpiryTimer_Tick;
                }
            }
        }

        private void DeactivateRentalExpiryTimer()
        {
            // Stops and detaches only a running timer, matching the start-and-attach pair in
            // ActivateRentalExpiryTimer.
            if (rentalExpiryTimer != null && rentalExpiryTimer.IsEnabled)
            {
                rentalExpiryTimer.Stop();
                rentalExpiryTimer.Tick -= RentalExpiryTimer_Tick;
            }
        }

        private void RentalExpiryTimer_Tick(object sender, EventArgs e)
        {
            homeViewModel.SetExpiryForRentedMovies();
        }

        private void UIHelper_DismissedEventHandler(object sender, Microsoft.Phone.Controls.DismissedEventArgs e)
        {
            // Dismissing a UIHelper dialog ends the tap-started sign-in state and re-shows the app
            // bar if nothing else hides it.
            signInClickedOnce = false;
            ArrangeAppBar();
        }

        private void AuthenticationHelper_OnLoginWindowVisibilityChanged(object sender, AuthenticationWindowEventArgs e)
        {
            this.isSignInWindowOpen = e.IsWindowOpened;

            // The tray progress indicator is hidden while the login window is open and shown again
            // when it closes.
            var proIndicator = SystemTray.ProgressIndicator;

            if (e.IsWindowOpened)
            {
                if (proIndicator != null)
                {
                    proIndicator.IsVisible = false;
                }
            }
            else
            {
                if (proIndicator != null)
                {
                    proIndicator.IsVisible = true;
                }
                signInClickedOnce = false;
            }
            ArrangeAppBar();
        }

        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            // Back closes an open search panel (its handler brings the app bar back) and stays on home.
            if (MainViewModel.Instance.ShowSearch)
            {
                MainViewModel.Instance.ShowSearch = false;
                cancelEvent.Cancel = true;
            }
            base.OnBackNavigation(cancelEvent);
        }

        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs args, bool isBack)
        {
            if (localVideosPollingTimer != null)
            {
                localVideosPollingTimer.Stop();
                localVideosPollingTimer.Tick -= localVideosPollingTimer_Tick;
            }
            DeactivateRentalExpiryTimer();
            // Only forward navigation saves State for a possible tombstone restore; going back
            // saves nothing.
            if (!isBack)
            {
                if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !isSignInWindowOpen)
                {
                    // Stored only for an interrupted sign-in, which is the case Loaded restarts
                    // under the same key spelling.
                    State["IsSignningIn"] = MainViewModel.Instance.IsSigningIn;
                }
                State["SelectedHomePanoStateKey"] = MainPano.SelectedIndex;
            }
            UIHelper.DismissedEvent -= UIHelper_DismissedEventHandler;
            MainViewModel.Instance.SearchOverlayRequested -= Instance_SearchOverlayRequested;
            if (homeViewModel != null)
            {
                homeViewModel.CollectionMovies.DetachDownloadStatus();
            }
            base.OnNavigatedFrom(args, isBack);
        }

        private void MainPano_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Changing item drops collection search mode; SearchButton sets it again from the
            // current item.
            MainViewModel.Instance.IsCollectionResults = false;
        }

        private void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            if (homeViewModel != null)
            {
                homeViewModel.LoadCollection();
                // New purchase history can add rentals, so the expiry timer is checked again.
                ActivateRentalExpiryTimer();
            }
        }

        private void SettingsMenuItem_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.SettingsCommand.Execute(null);
        }

        private void DownloadsMenuItem_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.DownloadsCommand.Execute(null);
        }

        private void FeedbackMenuItem_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.FeedbackCommand.Execute(null);
        }

        private void RedeemCodeMenuItem_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.RedeemCodeCommand.Execute(null);
        }

        private void CollectionButton_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.CollectionCommand.Execute(null);
        }

        private void TVStoreButton_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.TVStoreCommand.Execute(null);
        }

        private void MovieStoreButton_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.MovieStoreCommand.Execute(null);
        }

        private void VideoButton_Click(object sender, RoutedEventArgs e)
        {
            // Each video button's DataContext is expected to be a Video; anything else is ignored.
            Video video = ((FrameworkElement)sender).DataContext as Video;
            if (video != null)
            {
                MainViewModel.Instance.OpenVideo(video);
            }
        }

        private void SearchBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            MainViewModel.Instance.SuggestSearch(SearchBox.Text);
        }

        private void SearchSubmitButton_Click(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.Search(SearchBox.Text);
        }

        private void SuggestionsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            string suggestion = SuggestionsList.SelectedItem as string;
            if (suggestion != null)
            {
                // Clearing the selection lets the same suggestion be picked again; the nested
                // SelectionChanged it raises has no string and does nothing.
                SuggestionsList.SelectedItem = null;
                MainViewModel.Instance.Search(suggestion);
            }
        }

        private void SearchButton_Click(object sender, EventArgs e)
        {
            // The collection item searches the collection, the others the store.
            MainViewModel.Instance.IsCollectionResults = MainPano.SelectedIndex == collectionPanoIndex && MainViewModel.Instance.IsAuthenticated;
            MainViewModel.Instance.ShowSearch = true;
            MainViewModel.Instance.IsUntypedSearch = false;
            MainViewModel.Instance.SearchTerm = "";
            ArrangeAppBar();
        }

        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            // Coming back to home always leaves collection search mode.
            if (isBack)
                MainViewModel.Instance.IsCollectionResults = false;
            base.OnResultUserControlLoaded(basePage, isBack);            
        }

        #endregion

        #region Private Methods

        private void ArrangeAppBar(bool isVisible = true)
        {
            // When no store is supported the app bar is left as Loaded set it, hidden.
            if (MainViewModel.Instance.AppSettings.IsSupportingMovieStore ||      //Not to disply app bar if the app doesn't support any store
                MainViewModel.Instance.AppSettings.IsSupportingTVStore)
            {
                ApplicationBar.IsVisible =  !MainViewModel.Instance.ShowSearch &&
                                            !MainViewModel.Instance.ShowAcceptTerms &&
                                            !isSignInWindowOpen;
            }
        }

        private void Instance_AuthenticationChanged(object sender, EventArgs e)
        {
            if (!MainViewModel.Instance.IsAuthenticated)
            {
                // On sign-out the live tile is cleared on a background thread; both lists scroll
                // to the top and the button text is refreshed.
                Task.Run(() =>
                {
                    UIPinHelper.ClearLiveTile();
                });
            }
            SpotlightScrollViewer.ScrollToVerticalOffset(0);
            HomeCollectionScrollViewer.ScrollToVerticalOffset(0);
            ShowSignInState();
        }

        private void ShowSignInState()
        {
            // The button reads what a tap does: LoginCommand signs out when signed in.
            SignInButton.Content = MainViewModel.Instance.GetStringResource(MainViewModel.Instance.IsAuthenticated ? "WP8_VIDEO_SignOutText" : "WP8_VIDEO_SignInText");
        }

        private void SignInButton_Tap(object sender, System.Windows.Input.GestureEventArgs e)
        {
            // Taps are ignored while the app is busy.
            if (MainViewModel.Instance.IsAppBusy)
                return;
            signInClickedOnce = true;
            ApplicationBar.IsVisible = false;
            // Passes the title and message shown when there is no network, and the login action to
            // run otherwise.
            UIHelper.NetworkAvailabilityCheck(MainViewModel.Instance.GetStringResource("WP8_VIDEO_CantSignInToXboxText"), MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkSignInText"), () =>
            {
                MainViewModel.Instance.LoginCommand.Execute(null);
            });
        }

        private void Instance_OverlayVisibilityChanged(object sender, EventArgs e)
        {
            // The system tray hides while an overlay is open.
            SystemTray.IsVisible = !MainViewModel.Instance.IsOverlayOpen;
        }

        private void Instance_SearchOverlayRequested(object sender, EventArgs e)
        {
            // The search box shows while search is on, with the collection's or the store's
            // suggestions.
            SearchPanel.Visibility = MainViewModel.Instance.ShowSearch ? Visibility.Visible : Visibility.Collapsed;
            // The suggestion source follows IsCollectionResults as SearchButton set it.
            SuggestionsList.ItemsSource = MainViewModel.Instance.IsCollectionResults ? MainViewModel.Instance.CollectionSearchSuggestions : MainViewModel.Instance.StoreSearchSuggestions;
            if (!MainViewModel.Instance.ShowSearch)
            {
                ArrangeAppBar();
            }
        }

        void SetMainPanoDefaultItem(int index)
        {
            // Index 3 needs at least 4 items; if they are not there yet, the choice waits for
            // MainPano.Loaded and is checked again.
            if (MainPano.Items.Count >= index + 1)
                MainPano.DefaultItem = MainPano.Items[index];
            else
                MainPano.Loaded += (sender, args) =>
                {
                    if (MainPano.Items.Count >= index + 1)
                        MainPano.DefaultItem = MainPano.Items[index];
                };
        }

        #endregion

        private void PersonalVideolist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PersonalVideolist.SelectedItem == null)
                return;
            (e.AddedItems[0] as PersonalVideo).PlayCommand.Execute(null);
            PersonalVideolist.SelectedItem = null;
        }

        private void localVideosPollingTimer_Tick(object sender, EventArgs e)
        {
            // Each tick reloads personal videos on a thread-pool thread without waiting for it.
            var task = Task.Run(() =>
            {
                homeViewModel.LoadPersonalVideos();
            });
        }
    }
}
