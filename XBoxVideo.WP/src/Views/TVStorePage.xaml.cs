/*
 * Runs a Windows Phone pivot page for a TV video store: changing the pivot sets the StoreViewModel
 * sort order and loads each list only when its loaded flag is clear. The Loaded handler binds the
 * view model, loads studios and genres if they are missing, and subscribes to busy changes that
 * enable or disable the first application bar button. OnResultUserControlLoaded either restores
 * the saved pivot index after tombstoning or picks the start pivot from the service request and
 * scrolls the lists to the top. Choosing a genre or studio clears the loaded flags so lists
 * reload, and OnNavigatedFrom saves the pivot index for restore.
 */
#region

using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;
using XBoxVideo.WP.Helpers;
using XBoxVideo.WP.UserControls;

#endregion

namespace XBoxVideo.WP.Views
{
	public partial class TVStorePage : BaseUserControl
	{
		private bool isGenresLoaded;
		private bool isStudiosLoaded;
		private StoreViewModel dataContext;

		/// <summary>
		/// Filter icons for the first application bar button: the plain one while the selected
		/// studio is the "all networks" entry, the filtered one otherwise.
		/// </summary>
		private readonly Uri notFilteredImageUri = new Uri("\\Images\\appbar.filter.png", UriKind.Relative);
		private readonly Uri filteredImageUri = new Uri("\\Images\\appbar.filtered.png", UriKind.Relative);

		public TVStorePage()
		{
			InitializeComponent();
			Loaded += MovieStoreView_Loaded;
			GenresListControl.ItemClicked += ItemClicked;
			StudiosListControl.ItemClicked += ItemClicked;
		}

		/// <summary>
		/// Shared by the genre and studio lists. Clearing the three flags makes the next pivot
		/// selection call LoadVideos again under the new choice.
		/// </summary>
		void ItemClicked(object sender, EventArgs e)
		{
			GenrePopupControl.Close();
			StudioPopupControl.Close();
			dataContext.IsNewReleasesLoaded = false;
			dataContext.IsTopSellingLoaded = false;
			dataContext.IsTopRatedLoaded = false;

			if (ApplicationBar.Buttons.Count != 0 )
			{
				var appbarbutton = (ApplicationBarIconButton) ApplicationBar.Buttons[0];
				// Compares against the localized string resource, so the match depends on the
				// current language's text.
				if (dataContext.SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText"))
					appbarbutton.IconUri = notFilteredImageUri;
				else appbarbutton.IconUri = filteredImageUri;
			}
		}

		void MovieStoreView_Loaded(object sender, RoutedEventArgs e)
		{
			MainViewModel.Instance.SetAppBusy("Navigation", false);

			// Visibility is computed only on a fresh start. The bar is hidden when offline or when
			// the last-night or featured pivot is selected.
			if (!MainVMBase.IsAppInstancePreserved && !MainVMBase.IsFromTombStoning)
			{
                ApplicationBar.IsVisible = MainVMBase.InstanceBase.IsNetworkOnline && MovieStorePivot.SelectedItem != LastNightPivotItem && !(MovieStorePivot.SelectedItem == FeaturedPivotItem);
			}

            // OnNavigatedFrom removes these three subscriptions, so attaching them again on a
            // later Loaded does not stack handlers.
            TopRatedVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            TopSellingVideoListingControl.HeaderButtonClicked += GenreButton_Click;
            NewReleasesVideoListingControl.HeaderButtonClicked += GenreButton_Click;

			// dataContext may already be set by OnResultUserControlLoaded. DataContext must be a
			// StoreViewModel here, or the cast gives null and the subscription below throws.
			if (dataContext == null)
			{
			
				dataContext = DataContext as StoreViewModel;
			}
			dataContext.StoreRequestBusyChanged += StoreViewModel_StoreRequestBusyChanged;
			
			
			if (!dataContext.IsStudiosLoaded)
			{
				dataContext.LoadStudios();
				isStudiosLoaded = true;
			}
			if (!dataContext.IsGenresLoaded)
			{
                dataContext.LoadGeneres();
				isGenresLoaded = true;
			}
            // The first video load happens only in default launch mode and only while the new
            // releases collection exists but is empty, so a filled list is not fetched twice.
            if (MainVMBase.AppLaunchMode == AppLaunchMode.Default && dataContext.NewReleases != null && dataContext.NewReleases.Collection.Count == 0)
           
			{
				dataContext.LoadVideos();
			}
			// The Contains check lets this run on every Loaded without trying to remove the item
			// twice.
			if (!MainViewModel.Instance.AppSettings.IsSupportingLastNightShow  && MovieStorePivot.Items.Contains(LastNightPivotItem))
				MovieStorePivot.Items.Remove(LastNightPivotItem);
		}

	

		/// <summary>
		/// Assumes the application bar has at least one button. Unlike ItemClicked, it does not
		/// check the count.
		/// </summary>
		private void StoreViewModel_StoreRequestBusyChanged(object sender, EventArgs e)
		{
            var btn = (ApplicationBarIconButton)ApplicationBar.Buttons[0];
			// Indexes follow the pivot order: 0 new releases, 2 top selling, 3 top rated. Any
			// other index leaves the button as it was.
			switch (MovieStorePivot.SelectedIndex)
			{
				case 0:
                    btn.IsEnabled = !dataContext.NewReleases.IsRequestBusy;
					break;
				
				case 2:
                    btn.IsEnabled = !dataContext.TopSelling.IsRequestBusy;
					break;

				case 3:
                    btn.IsEnabled = !dataContext.TopRated.IsRequestBusy;
					break;
			}
            AppBarHelper.SetOfflineState(ApplicationBar, true);
		}

		private void MovieStorePivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			// Selection changes that come before the view model is bound are ignored.
			if (dataContext != null)
			{
				ApplicationBar.IsVisible = MainViewModel.Instance.IsInternetAvailable;
                AppBarHelper.SetOfflineState(ApplicationBar, true);
                var btn = (ApplicationBarIconButton)ApplicationBar.Buttons[0];
				switch (MovieStorePivot.SelectedIndex)
				{
					case 0:
						dataContext.SelectedSortorder = StorePageSortOrder.ReleaseDate;
						// New releases also reload after tombstoning without a preserved instance,
						// even when the flag says they are loaded.
						if (!dataContext.IsNewReleasesLoaded || (!MainVMBase.IsAppInstancePreserved && MainVMBase.IsFromTombStoning))
						{
							dataContext.LoadVideos();
						}
						dataContext.IsNewReleasesLoaded = true;
                        btn.IsEnabled = !dataContext.NewReleases.IsRequestBusy;
						break;
					
					case 2:
						dataContext.SelectedSortorder = StorePageSortOrder.SevenDaysPurchaseCount;
						if (!dataContext.IsTopSellingLoaded)
						{
							dataContext.LoadVideos();
							dataContext.IsTopSellingLoaded = true;
						}
                        btn.IsEnabled = !dataContext.TopSelling.IsRequestBusy;

                        // Tells the listing control its result is loaded each time this pivot is
                        // shown, not just on the first load.
                        if (TopSellingVideoListingControl != null)
                        {
                            TopSellingVideoListingControl.CallResultUserControlLoaded(null);
                        }
						break;

					case 3:
						dataContext.SelectedSortorder = StorePageSortOrder.AllTimeUserRating;
						if (!dataContext.IsTopRatedLoaded)
						{
							dataContext.LoadVideos();
							dataContext.IsTopRatedLoaded = true;
						}
                        btn.IsEnabled = !dataContext.TopRated.IsRequestBusy;

                        if (TopRatedVideoListingControl != null)
                        {
                            TopRatedVideoListingControl.CallResultUserControlLoaded(null);
                        }
						break;
						
					// The last-night list loads once, and ItemClicked never resets its flag, so
					// genre or studio changes do not reload it.
					case 4:
						ApplicationBar.IsVisible = false;
						if (!dataContext.IsLastNightShowsLoaded)
						{
							dataContext.LoadLastNightShow();
							TLastNightVideoListingControl.CallResultUserControlLoaded(null);
							dataContext.IsLastNightShowsLoaded = true;
						}
						break;
					// Featured (index 1) and any other index hide the application bar.
					default:
						ApplicationBar.IsVisible = false;
						break;
				}
			}
		}

		protected override void OnResultUserControlLoaded(FrameworkElement serviceResult, bool isBack = false)
		{
            TopSellingVideoListingControl.CallResultUserControlLoaded(null);

			dataContext = DataContext as StoreViewModel;
			// On return to the page, popups left open are closed.
			if (isBack)
			{
				if (StudioPopupControl.IsPanelOpen)
				{
					StudioPopupControl.Close();
				}
				
				if (GenrePopupControl.IsPanelOpen)
				{
					GenrePopupControl.Close();
				}
			}
			// The pivot index saved by OnNavigatedFrom is applied, then removed so a later load
			// does not reapply it.
			if (!MainVMBase.IsAppInstancePreserved && MainVMBase.IsFromTombStoning)
			{
				if (State.ContainsKey("SelectedPivotIndex"))
				{
					MovieStorePivot.SelectedIndex = (int) State["SelectedPivotIndex"];
					State.Remove("SelectedPivotIndex");
				}
				
				if (ApplicationBar.Buttons.Count != 0)
				{
					var appbarbutton = (ApplicationBarIconButton) ApplicationBar.Buttons[0];
					if (dataContext.SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText"))
						appbarbutton.IconUri = notFilteredImageUri;
					else appbarbutton.IconUri = filteredImageUri;
				}
			}
			else
			{
				// Only a forward entry sets the start pivot. A back entry keeps the current pivot.
				if (!isBack)
				{
					// The service is looked up by the view model Id and must be a TVStoreRequest.
					// PivotName "featured" selects the featured pivot, and any other value selects
					// new releases.
					var storeRequest = MainViewModel.Instance.ServiceFactory.GetService(dataContext.Id) as TVStoreRequest;

					MovieStorePivot.SelectedItem = storeRequest.PivotName == "featured" ? FeaturedPivotItem : NewPivotItem;

					if (MovieStorePivot.SelectedItem == NewPivotItem)
					{
						dataContext.SelectedSortorder = StorePageSortOrder.ReleaseDate;
						if (!dataContext.IsNewReleasesLoaded)
							dataContext.LoadVideos();
					}

					// Each list scrolls to its header, or to its first item, so entering the page
					// again starts at the top.
					var newReleaseVideoSelector =
						NewReleasesVideoListingControl.FindChild<LongListSelector>();
					var topSellingVideoSelector = TopSellingVideoListingControl.FindChild<LongListSelector>();
					var topRatedVideoSelector = TopRatedVideoListingControl.FindChild<LongListSelector>();
                    var featuredSelector = FeaturedVideoListingControl.FindChild<LongListSelector>();
                    var lastnightlongListSelector = TLastNightVideoListingControl.FindChild<LongListSelector>();
					// Any exception while scrolling goes to Unhandled instead of stopping page
					// setup.
					try
					{
						if (newReleaseVideoSelector.ListHeader != null)
						{
							newReleaseVideoSelector.ScrollTo(newReleaseVideoSelector.ListHeader);
						}
						if (topSellingVideoSelector.ListHeader != null)
						{
							topSellingVideoSelector.ScrollTo(topSellingVideoSelector.ListHeader);
						}
						if (topRatedVideoSelector.ListHeader != null)
						{
							topRatedVideoSelector.ScrollTo(topRatedVideoSelector.ListHeader);
						}
                        if (featuredSelector.DataContext != null && (featuredSelector.DataContext as VideoCollection).Collection.Count > 0)
                        {
                            featuredSelector.ScrollTo((featuredSelector.DataContext as VideoCollection).Collection[0]);
                        }
                        if (lastnightlongListSelector.DataContext != null && (lastnightlongListSelector.DataContext as VideoCollection).Collection.Count > 0)
                        {
                            lastnightlongListSelector.ScrollTo((lastnightlongListSelector.DataContext as VideoCollection).Collection[0]);
                        }
					}
					catch (Exception ex)
					{
						ex.Unhandled();
					}
				}
			}
		}


		protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
		{
			// A forward navigation stores the pivot index in page State for restore after
			// tombstoning. Any other mode, such as back, clears the view model's data.
			if (args.NavigationMode == NavigationMode.New)
			{
				State["SelectedPivotIndex"] = MovieStorePivot.SelectedIndex;
			}
        else
        {
            dataContext.ClearDataOnBackNavigation();
        }
			
			// Passes the navigation on to the listing control inside the current pivot item, if
			// there is one.
			if (MovieStorePivot.SelectedItem != null)
			{


				var listBox = (MovieStorePivot.SelectedItem as PivotItem).FindChild<VideoListingControl>();
				if (listBox != null)
				(MovieStorePivot.SelectedItem as PivotItem).FindChild<VideoListingControl>().CallNavigatedFrom(args, isBack);
			}
			TopRatedVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            TopSellingVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            NewReleasesVideoListingControl.HeaderButtonClicked -= GenreButton_Click;
            // Clears every busy indicator so none stays on after leaving the page.
            MainViewModel.Instance.ClearAllAppBusy();
        }



        /// <summary>
        /// Raised by the header buttons of the three listing controls. The genre list is refreshed
        /// before the popup opens.
        /// </summary>
        private void GenreButton_Click(object sender, EventArgs e)
        {
            GenresListControl.CallResultUserControlLoaded(null);
            GenrePopupControl.Show();
        }

		private void StudioAppBarButton_Click(object sender, EventArgs e)
		{
			StudiosListControl.CallResultUserControlLoaded(null);
			StudioPopupControl.Show();
		}

		/// <summary>
		/// While a popup is open, the back key closes both popups and cancels navigation, so the
		/// page stays. A second back press then leaves the page.
		/// </summary>
		protected override void OnBackNavigation(CancelEventArgs cancelEvent)
		{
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
