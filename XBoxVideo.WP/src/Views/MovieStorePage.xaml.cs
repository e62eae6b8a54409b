/*
 * Runs the movie store pivot (featured, new releases, top selling, top rentals and top rated
 * lists), backed by a StoreViewModel, along with genre and studio popups that filter those lists.
 * On Loaded the page caches the view model, subscribes to its busy notifications and to the list
 * header buttons, and loads studios and genres if the view model has not loaded them yet. Each
 * pivot change sets a sort order and calls LoadVideos only when that list's IsXLoaded flag on the
 * view model is false. Picking a genre or studio clears those flags, so every list reloads the
 * next time it is shown. The pivot index is kept in page State across forward navigation and
 * restored after tombstoning, and back navigation closes an open popup instead of leaving the
 * page.
 */
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using JeffWilcox.Utilities.Silverlight;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using System.Windows.Media.Animation;
using XBoxVideo.ViewModel;
using XBoxVideo.WP.Helpers;
using XBoxVideo.WP.UserControls;

namespace XBoxVideo.WP.Views
{
    public partial class MovieStorePage : BaseUserControl
    {
        bool isGenresLoaded = false;
        bool isStudiosLoaded = false;
        /// <summary>
        /// Cached StoreViewModel, taken from DataContext in Loaded and again in
        /// OnResultUserControlLoaded, and read by most handlers below.
        /// </summary>
        StoreViewModel dataContext = null;
        /// <summary>
        /// Icons for the first app bar button: the plain one when the "all studios" entry is
        /// selected, the filtered one otherwise.
        /// </summary>
        Uri notFilteredImageUri = new Uri("\\Images\\appbar.filter.png", UriKind.Relative);
        Uri filteredImageUri = new Uri("\\Images\\appbar.filtered.png", UriKind.Relative);
        public MovieStorePage()
        {
            InitializeComponent();
            Loaded += MovieStoreView_Loaded;
            // Both popups share one handler because a choice in either one invalidates every
            // loaded list.
            GenresListControl.ItemClicked += ItemClicked;
            StudiosListControl.ItemClicked += ItemClicked;
        }

        /// <summary>
        /// Closes both popups and clears the four loaded flags. MovieStorePivot_SelectionChanged
        /// checks those flags, so each list is fetched again with the new filter when its pivot
        /// item is next selected.
        /// </summary>
        private void ItemClicked(object sender, EventArgs e)
        {
            this.GenrePopupControl.Close();
            this.StudioPopupControl.Close();
            dataContext.IsNewReleasesLoaded = false;
            dataContext.IsTopSellingLoaded = false;
            dataContext.IsTopRentalsLoaded = false;
            dataContext.IsTopRatedLoaded = false;

            // The app bar may have no buttons. The icon depends only on the selected studio's
            // name, compared with the localized "all studios" text, so a genre choice alone leaves
            // it unchanged.
            if (this.ApplicationBar.Buttons.Count != 0)
            {
                ApplicationBarIconButton button = (ApplicationBarIconButton)this.ApplicationBar.Buttons[0];
                button.IconUri = dataContext.SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") ? notFilteredImageUri : filteredImageUri;
            }
        }

        private void MovieStoreView_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            // Only on a fresh start (instance not preserved and not returning from tombstoning) is
            // the app bar shown, and only when the network is online and the featured pivot item
            // is not selected.
            if (!MainViewModel.IsAppInstancePreserved && !MainViewModel.IsFromTombStoning)
            {
                this.ApplicationBar.IsVisible = MainViewModel.Instance.IsNetworkOnline && (MovieStorePivot.SelectedItem != FeaturedPivotItem);
            }
            // These handlers are detached again in OnNavigatedFrom, so every Loaded re-attaches
            // them.
            TopRatedVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            TopRentalsVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            TopSellingVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            NewReleasesVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            // A view model already set by OnResultUserControlLoaded is kept.
            if (this.dataContext == null)
            {
                this.dataContext = this.DataContext as StoreViewModel;
            }
            this.dataContext.StoreRequestBusyChanged += StoreViewModel_StoreRequestBusyChanged;
            // Fix to load data again when on generes or studios page
            // and page gets loaded in back navigation
            if (!this.dataContext.IsStudiosLoaded)
            {
                this.dataContext.LoadStudios();
                isStudiosLoaded = true;
            }
            if (!this.dataContext.IsGenresLoaded)
            {
                this.dataContext.LoadGeneres();
                isGenresLoaded = true;
            }
            // When the app is in ActivateBuiltMode and the new releases collection exists but is
            // empty, the videos are fetched again using the current sort order.
            if (MainViewModel.AppLaunchMode == AppLaunchMode.ActivateBuiltMode && (this.dataContext.NewReleases) != null
                && (this.dataContext.NewReleases.Collection.Count == 0))
            {
                this.dataContext.LoadVideos();
            }
   

        }

        /// <summary>
        /// Enables the filter button only while the list on the current pivot has no request in
        /// progress. Indices 0, 2, 3 and 4 map to new releases, top selling, top rentals and top
        /// rated. Any other index leaves the button as it is.
        /// </summary>
        private void StoreViewModel_StoreRequestBusyChanged(object sender, EventArgs e)
        {
            ApplicationBarIconButton button = (ApplicationBarIconButton)this.ApplicationBar.Buttons[0];
            switch (MovieStorePivot.SelectedIndex)
            {
                case 0:
                    button.IsEnabled = !dataContext.NewReleases.IsRequestBusy;
                    break;
                case 2:
                    button.IsEnabled = !dataContext.TopSelling.IsRequestBusy;
                    break;
                case 3:
                    button.IsEnabled = !dataContext.TopRentals.IsRequestBusy;
                    break;
                case 4:
                    button.IsEnabled = !dataContext.TopRated.IsRequestBusy;
                    break;
            }
            AppBarHelper.SetOfflineState(this.ApplicationBar, true);
        }

        /// <summary>
        /// Does nothing until dataContext has been set. The app bar visibility follows
        /// IsInternetAvailable, and the default case then hides it for pivot indices with no
        /// sortable list.
        /// </summary>
        private void MovieStorePivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.dataContext != null)
            {
                //Set Offline Indication
                this.ApplicationBar.IsVisible = MainViewModel.Instance.IsInternetAvailable;
                AppBarHelper.SetOfflineState(this.ApplicationBar, true);

                ApplicationBarIconButton button = (ApplicationBarIconButton)this.ApplicationBar.Buttons[0];
                switch (MovieStorePivot.SelectedIndex)
                {
                    case 0:
                        // The sort order is set before LoadVideos. This case pairs ReleaseDate
                        // with new releases, and the cases below pair purchase count, rental count
                        // and rating with their own lists.
                        this.dataContext.SelectedSortorder = StorePageSortOrder.ReleaseDate;
                        // New releases also reload after tombstoning without a preserved instance.
                        // Unlike the other cases, the loaded flag is set here whether or not a
                        // load ran.
                        if (!(this.dataContext.IsNewReleasesLoaded)
                            || (!MainViewModel.IsAppInstancePreserved && MainViewModel.IsFromTombStoning))
                        {
                            this.dataContext.LoadVideos();
                        }
                        button.IsEnabled = !dataContext.NewReleases.IsRequestBusy;
                        this.dataContext.IsNewReleasesLoaded = true;
                        break;
                    case 2:
                        this.dataContext.SelectedSortorder = StorePageSortOrder.SevenDaysPurchaseCount;
                        if (!(this.dataContext.IsTopSellingLoaded))
                        {
                            this.dataContext.LoadVideos();
                            this.dataContext.IsTopSellingLoaded = true;
                        }
                        button.IsEnabled = !dataContext.TopSelling.IsRequestBusy;
                        TopSellingVideoListingControl.CallResultUserControlLoaded();
                        break;
                    case 3:
                        this.dataContext.SelectedSortorder = StorePageSortOrder.SevenDaysRentalCount;
                        if (!(this.dataContext.IsTopRentalsLoaded))
                        {
                            this.dataContext.LoadVideos();
                            this.dataContext.IsTopRentalsLoaded = true;
                        }
                        button.IsEnabled = !dataContext.TopRentals.IsRequestBusy;
                        TopRentalsVideoListingControl.CallResultUserControlLoaded();
                        break;
                    case 4:
                        this.dataContext.SelectedSortorder = StorePageSortOrder.AllTimeUserRating;
                        if (!(this.dataContext.IsTopRatedLoaded))
                        {
                            this.dataContext.LoadVideos();
                            this.dataContext.IsTopRatedLoaded = true;
                        }
                        button.IsEnabled = !dataContext.TopRated.IsRequestBusy;
                        TopRatedVideoListingControl.CallResultUserControlLoaded();
                        break;
                    // Indices other than 0, 2, 3 and 4 have no filter button to show.
                    default:
                        this.ApplicationBar.IsVisible = false;
                        break;
                }
            }
        }

        /// <summary>
        /// Refreshes dataContext and, on back navigation, closes any open popup. After tombstoning
        /// it restores the saved pivot index and the filter icon. On any other non-back arrival it
        /// picks the pivot from the service request and scrolls every list to its top.
        /// </summary>
        protected override void OnResultUserControlLoaded(FrameworkElement serviceResult, bool isBack = false)
        {
            TopSellingVideoListingControl.CallResultUserControlLoaded();
            this.dataContext = DataContext as StoreViewModel;
            if (isBack)
            {
                if (this.StudioPopupControl.IsPanelOpen)
                {
                    this.StudioPopupControl.Close();
                }
                if (this.GenrePopupControl.IsPanelOpen)
                {
                    this.GenrePopupControl.Close();
                }
            }
            if (!MainViewModel.IsAppInstancePreserved &&
                MainViewModel.IsFromTombStoning)
            {
                if (State.ContainsKey("SelectedPivotIndex"))
                {
                    // The key is removed after use, so the saved index is applied only once.
                    MovieStorePivot.SelectedIndex = (int)State["SelectedPivotIndex"];
                    State.Remove("SelectedPivotIndex");
                }

                if ((this.ApplicationBar.Buttons.Count != 0))
                {
                    ApplicationBarIconButton button = (ApplicationBarIconButton)this.ApplicationBar.Buttons[0];
                    button.IconUri = dataContext.SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") ? notFilteredImageUri : filteredImageUri;
                }
            }
            else if (!isBack)
            {
                // Restore last page if an Apptile deep link (or toast/user action) has brought us back to the app.

                var request = MainViewModel.Instance.ServiceFactory.GetService(dataContext.Id) as MovieStoreRequest;
                // Any PivotName other than "featured" opens the new releases item.
                MovieStorePivot.SelectedItem = request.PivotName == "featured" ? FeaturedPivotItem : NewPivotItem;

                if (MovieStorePivot.SelectedItem == NewPivotItem)
                {
                    this.dataContext.SelectedSortorder = StorePageSortOrder.ReleaseDate;
                    if (!(this.dataContext.IsNewReleasesLoaded))
                    {
                        this.dataContext.LoadVideos();
                    }
                }

                var newReleaseContorlPanel = NewReleasesVideoListingControl.FindChild<LongListSelector>();
                var topSelling = TopSellingVideoListingControl.FindChild<LongListSelector>();
                var topRentals = TopRentalsVideoListingControl.FindChild<LongListSelector>();
                var topRated = TopRatedVideoListingControl.FindChild<LongListSelector>();
                var featured = FeaturedVideoListingControl.FindChild<LongListSelector>();
                
                // To avoid infinite scrolling after every deep link
                try
                {
                    if (newReleaseContorlPanel.ListHeader != null)
                            newReleaseContorlPanel.ScrollTo(newReleaseContorlPanel.ListHeader);
                    if (topSelling.ListHeader != null)
                            topSelling.ScrollTo(topSelling.ListHeader);
                    if (topRentals.ListHeader != null)
                            topRentals.ScrollTo(topRentals.ListHeader);
                    if (topRated.ListHeader != null)
                            topRated.ScrollTo(topRated.ListHeader);
                    // The featured list is scrolled to its first item rather than a header, and
                    // only when its data context is a VideoCollection with at least one entry.
                    if((featured.DataContext != null) && ((featured.DataContext as VideoCollection).Collection.Count > 0))
                         featured.ScrollTo((featured.DataContext as VideoCollection).Collection[0]);
                }
                catch (Exception e)
                {
                    // An exception from any scroll call skips the remaining scrolls and is passed
                    // to the Unhandled extension instead of being rethrown.
                    e.Unhandled();
                }
            }
        }

        /// <summary>
        /// A New navigation stores the pivot index so OnResultUserControlLoaded can restore it
        /// after tombstoning. Every other mode clears the view model's data instead. In both cases
        /// the header handlers attached in Loaded are removed, and all busy flags are cleared.
        /// </summary>
        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            if (args.NavigationMode == NavigationMode.New)
            {
                State["SelectedPivotIndex"] = MovieStorePivot.SelectedIndex;
            }
            else
            {
                dataContext.ClearDataOnBackNavigation();
            }
            TopRatedVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            TopRentalsVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            TopSellingVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            NewReleasesVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            MainViewModel.Instance.ClearAllAppBusy();
        }

        private void GenreButton_Click(object sender, System.EventArgs e)
        {
            // The list control is initialised again before its popup is shown.
            this.GenresListControl.CallResultUserControlLoaded();
            this.GenrePopupControl.Show();
        }

        private void StudioAppBarButton_Click(object sender, EventArgs e)
        {
            // Same order as GenreButton_Click, for the studio list and popup.
            this.StudiosListControl.CallResultUserControlLoaded();
            this.StudioPopupControl.Show();
        }

        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            // If either popup is open, the back press closes both and cancels the navigation. The
            // base method still runs with the cancel flag set.
            if (GenrePopupControl.IsPanelOpen || StudioPopupControl.IsPanelOpen)
            {
                GenrePopupControl.Close();
                StudioPopupControl.Close();
                cancelEvent.Cancel = true;    
            }
            base.OnBackNavigation(cancelEvent);  
        }
    }
}
