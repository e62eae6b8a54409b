using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;
using XBoxVideo.ViewModel.Enums;
using XBoxVideo.ViewModel.Helpers;
using XBoxVideo.WP.Helpers;
using XBoxVideo.WP.UserControls;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// Class declaration for MovieDetailsPage
    /// </summary>
    public partial class MovieDetailsPage : BaseUserControl
    {
        // Local variables
        /// <summary>
        /// isRemovedFromCollection is boolean variable
        /// </summary>
        private bool isRemovedFromCollection;

        /// <summary>
        /// serviceRequest is a ServiceRequestBase variable
        /// </summary>
        private ServiceRequestBase serviceRequest;

        /// <summary>
        /// dataContext is a MovieDetailsViewModel variable
        /// </summary>
        private MovieDetailsViewModel dataContext;

        /// <summary>
        /// isLicenseAcquiring is a boolean variable
        /// </summary>
        private bool isLicenseAcquiring;

        /// <summary>
        /// isSignInWindowOpen is a boolean variable
        /// </summary>
        private bool isSignInWindowOpen;

        /// <summary>
        /// purchaseFlowAction is Script to initiate video purchase
        /// </summary>
        Action purchaseFlowAction;

        /// <summary>
        /// Download/Stream ApplicationBarIconButton 
        /// </summary>
        private ApplicationBarIconButton downloadOrStreamAppBarButton;

        /// <summary>
        /// Pause or Cancel ApplicationBarMenuItem
        /// </summary>
        private ApplicationBarMenuItem pauseOrCancelAppbarMenuItem;

        /// <summary>
        /// Navigate to Home ApplicationBarMenuItem
        /// </summary>
        private ApplicationBarMenuItem navigatetoHomeAppbarMenuItem;

        /// <summary>
        /// ShareIconButton
        /// </summary>
        private ApplicationBarIconButton shareAppBarbutton;

        /// <summary>
        /// PinAppBarButton
        /// </summary>
        private ApplicationBarIconButton pinAppBarButton;

        /// <summary>
        /// animatedTomatoMeter is a boolean variable
        /// </summary>
        private bool animatedTomatoMeter;

        /// <summary>
        /// isCustomMessageBoxOpen - Is a boolean variable. To identify the Custom message box opened
        /// </summary>
        private bool isCustomMessageBoxOpen;
        //---------------------------------------------------------------------------------
        /// <summary>
        /// Constructor for MovieDetailsPage class
        /// </summary>
        public MovieDetailsPage()
        {
            this.InitializeComponent();
            this.Loaded += new RoutedEventHandler(this.MovieDetailsPage_Loaded);
        }

        /// <summary>
        /// Method that gets invoked when the details page is opened
        /// </summary>
        /// <param name="sender">object as sender</param>
        /// <param name="e">RoutedEventHandler as e</param>
        private void MovieDetailsPage_Loaded(object sender, RoutedEventArgs e)
        {
            // The busy state is cleared by ClearAllAppBusy in OnNavigatedFrom.
            MainViewModel.Instance.SetAppBusy("Navigation");
            dataContext = this.DataContext as MovieDetailsViewModel;
            // State may be null. The empty dictionary lets the ContainsKey checks below run
            // safely, and removals on it are simply discarded.
            var state = State ?? new Dictionary<string, object>();
            MainViewModel.Instance.AuthenticationHelper.OnLoginWindowVisibilityChanged += this.AuthenticationHelper_OnLoginWindowVisibilityChanged;
            MainViewModel.Instance.InternetAvailabilityChanged += this.Instance_InternetAvailabilityChanged;
            MainViewModel.Instance.OverlayVisibilityChanged += this.Instance_OverlayVisibilityChanged;
            dataContext.PropertyChanged += this.DataContext_PropertyChanged;

            // The title is no longer offered. It is removed from the local collection and the
            // collection reloaded, then the page leaves: back when possible, otherwise home.
            if (dataContext.NoResult)
            {
                MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_VideoNotAvailableText"));
                PurchaseHistoryHelper.RemoveFromCollection(dataContext.Id, VideoType.VideoMarketplaceMovie);
                MainViewModel.Instance.CollectionCommand.Execute(null);
                MainViewModel.Instance.HomeViewModel.LoadCollection();

                if (MainVMBase.InstanceBase.AppInstance.CurrentNavigation.CanGoBack)
                {
                    UIHelper.HandleBackNavigation();
                    return;
                }

                UIHelper.NavigateHome();
                return;
            }

            if (!MainVMBase.IsAppInstancePreserved)
            {
                if (MainVMBase.IsFromTombStoning)
                {
                    // The key is spelled "IsSignningIn". It has to match the key written in
                    // OnNavigatedFrom exactly, or a pending sign-in is never restored after
                    // tombstoning.
                    if (state.ContainsKey("IsSignningIn"))
                    {
                        var isSigningIn = (bool)state["IsSignningIn"];
                        state.Remove("IsSignningIn");
                        if (isSigningIn)
                        {
                            // Since we want the login to open in overlay.
                            MainViewModel.Instance.LoginCommand.Execute(null);
                        }
                    }
                }
            }
            else
            {
                if (MainVMBase.IsAppInstancePreserved)
                {
                    // Sign-in ended while the auth window is still shown, after reactivation, so
                    // the window is closed.
                    if (!MainViewModel.Instance.IsSigningIn && this.isSignInWindowOpen)
                    {
                        // Close auth browser, since the app is reactivated from lock screen. Otherwise, authenticated browser overlay is not getting removed since the app
                        // opened from application list    
                        MainViewModel.Instance.AuthenticationHelper.OnBackKeyPress();
                    }
                    else if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !this.isSignInWindowOpen)
                    {
                        // Sign-in is still pending but no window is shown, so login is reopened.
                        MainViewModel.Instance.LoginCommand.Execute(null);
                    }
                    else if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && this.isSignInWindowOpen)
                    {
                        // Sign-in is pending with the window still open. The flag is cleared and
                        // the window closed, which abandons that sign-in.
                        MainViewModel.Instance.IsSigningIn = false;
                        MainViewModel.Instance.AuthenticationHelper.OnBackKeyPress();
                    }
                    else if (MainViewModel.Instance.IsAuthenticated && MainViewModel.Instance.PurchaseHistory.Count == 0)
                    {
                        // Signed in but no history in memory, so it is loaded off the UI thread.
                        Task.Run(() =>
                        {
                            PurchaseHistoryHelper.LoadPurchaseHistory();
                        });
                    }
                }

                if (MainViewModel.Instance.IsAuthenticated)
                {
                    dataContext.GetRating();
                }
            }

            if (state.ContainsKey("SelectedPivotIndex"))
            {
                MainPivot.SelectedIndex = (int)state["SelectedPivotIndex"];
                // The index is removed once applied so a later load does not restore it again.
                state.Remove("SelectedPivotIndex");
                // Runs the handler for the restored pivot so related videos load, or the meter
                // animates, straight away. The handler never reads the event args, so null is
                // fine.
                MainPivot_SelectionChanged(MainPivot, null);
            }
            else
            {
                MainPivot.SelectedIndex = 0;
            }

            dataContext.UpdatePurchaseHistoryUIState();
            // When signed in but the purchase history is still downloading, the bar is arranged
            // later in PurchaseHistoryHelper_DownloadCompleted.
            if (MainViewModel.Instance.IsAuthenticated)
            {
                // You would have logged at this point if you were not logged in. And that would have caused update of purchase history.
                if (PurchaseHistoryHelper.IsDownloadCompleted)
                {
                    // If it is signin, purchase history will get loaded at which update ui-state will be handled.
                    this.ArrangeAppBar();
                }
            }
            else
            {
                this.ArrangeAppBar();
            }

            this.AddRemovePivotItems();

            PurchaseHistoryHelper.DownloadCompleted += this.PurchaseHistoryHelper_DownloadCompleted;
            MainViewModel.Instance.DownloadInitiationChanged += this.Instance_DownloadInitiationChanged;
            dataContext.DownloadData.ItemDownloadCompleted += new EventHandler(this.DownloadData_ItemDownloadCompleted);
            dataContext.DownloadData.AttachProgressListener();
            // Reset on every load so the first visit to Reviews animates again.
            animatedTomatoMeter = false;

            if (MainVMBase.IsFromTombStoning)
            {
                // Close overlay since it would have opened before tombstoning.
                MainViewModel.Instance.IsOverlayOpen = false;

                // Retry aquiring license.
                if (isLicenseAcquiring)
                {
                    this.ExecuteDownloadAction();
                }
            }

            // When the related-titles pivot is shown, the list scrolls back to the related title
            // chosen before.
            if (dataContext.SelectedRelatedMovieId != null && this.MainPivot.SelectedIndex == 3)
            {
                Video video = dataContext.RelatedVideos.Collection.FirstOrDefault(pauseOrCancelAppbarMenuItem => pauseOrCancelAppbarMenuItem.Id == dataContext.SelectedRelatedMovieId);
                if (video != null)
                {
                    this.RelatedVideosListingControl.FindChild<LongListSelector>().ScrollTo(video);
                }
            }
        }

        /// <summary>
        /// Buy and rent are offered as the view model's PriceVisibility means (not owned, not free,
        /// with offers); a free title not owned keeps buy, which orders it. The critics' score shows
        /// only when the view model kept a review source (one with a score). Followed when the
        /// details come (the result's whole change) and when the purchase state is refreshed.
        /// The quality switch is offered when both formats are (IsBothFormatAvailable).
        /// </summary>
        /// <param name="sender">the view model</param>
        /// <param name="e">the property changed, empty for all</param>
        private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "PriceVisibility")
            {
                RentButton.Visibility = dataContext.PriceVisibility ? Visibility.Visible : Visibility.Collapsed;
                BuyButton.Visibility = dataContext.PriceVisibility || (!dataContext.IsPurchased && dataContext.OfferInstanceDetails.IsFree) ? Visibility.Visible : Visibility.Collapsed;
                ToggleQuality.Visibility = dataContext.IsBothFormatAvailable ? Visibility.Visible : Visibility.Collapsed;
                ReviewsControl.TomatoMeterPanel.Visibility = string.IsNullOrEmpty(dataContext.ReviewSourceName) ? Visibility.Collapsed : Visibility.Visible;
            }

            // The details came: the bar follows them too (a result made without an Id reads as not owned on load).
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.ArrangeAppBar();
            }
        }

        /// <summary>
        /// Event handler to handle instance internet availability change event.
        /// Calls HandleAppBarItemsVisibility method to set the visibility of App bar items
        /// </summary>
        /// <param name="sender"> The sender object.</param>
        /// <param name="e"> Event arguments </param>
        private void Instance_InternetAvailabilityChanged(object sender, EventArgs e)
        {
            this.HandleAppBarItemsVisibility();
        }

        /// <summary>
        /// Method to handle pivot selection changes
        /// </summary>
        /// <param name="sender">  sender object.</param>
        /// <param name="e"> Event arguments </param>
        private void MainPivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Related titles are loaded only once, the first time their pivot is opened.
            if (MainPivot.SelectedItem == RelatedVideosPivotItem)
            {
                // Load RelatedVideos once the pivot is selected
                if (!dataContext.IsRelatedVideosLoaded)
                {
                    this.LoadRelatedVideos();
                }
            }
            else if (!animatedTomatoMeter && MainPivot.SelectedItem == ReviewsPivotItem)
            {
                this.AnimateReviewControl();
            }
        }

        /// <summary>
        ///  This method will animate the TomatoMeter
        /// </summary>
        /// <returns> Task </returns>
        private async Task AnimateReviewControl()
        {
            await Task.Run(() =>
            {
                this.ReviewsControl.AnimateTomatoMeter();
            });

            this.animatedTomatoMeter = true;
        }

        /// <summary>
        /// This method will Load the Related Videos and Re - arrange the Related videos ovservablecollection
        ///  </summary>
        /// <returns> Task </returns>
        private async Task LoadRelatedVideos()
        {
            // Data loads off the UI thread. The await resumes on the calling context before the
            // listing control is refreshed.
            await Task.Run(() =>
            {
                this.dataContext.LoadRelatedVideos();
            });
            this.RelatedVideosListingControl.CallResultUserControlLoaded(null, false);
        }

        /// <summary>
        /// Event handler which gets called when data is loaded for this page.
        /// </summary>
        /// <param name="serviceResult">Service result from the service call</param>
        /// <param name="isBack">Is back navigation or not</param>
        protected override void OnResultUserControlLoaded(FrameworkElement serviceResult, bool isBack = false)
        {
            // The data context is read again because the view model may have changed since Loaded.
            dataContext = this.DataContext as MovieDetailsViewModel;

            // A new navigation scrolls details, cast and reviews to the top. Back navigation keeps
            // positions and only refreshes the play text and rating.
            if (!isBack)
            {
                DetailsScrollViewer.ScrollToVerticalOffset(0);
                (this.MovieCastControl.FindName("CastScrollViewer") as ScrollViewer).ScrollToVerticalOffset(0);
                (this.ReviewsControl.FindName("ReviewScrollViewer") as ScrollViewer).ScrollToVerticalOffset(0);
            }
            else
            {
                dataContext.RaisePropertyChanged("PlayButtonText");
                // Signed in and the network is up, but internet is flagged unavailable, so a probe
                // request checks the connection again.
                if (MainViewModel.Instance.IsAuthenticated && !MainViewModel.Instance.IsInternetAvailable && MainViewModel.Instance.IsNetworkOnline)
                {
                    this.CheckNetworkConnectivity();
                }

                if (MainViewModel.Instance.IsAuthenticated && dataContext.IsUserRated)
                {
                    dataContext.GetRating();
                }
            }

            RelatedVideosListingControl.CallResultUserControlLoaded(null, false);
        }

        /// <summary>
        /// Event handler when back key is pressed.
        /// </summary>
        /// <param name="cancelEvent">Event args related to cancel event</param>
        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            // Back is blocked while a download is starting, the overlay is open, or a message box
            // is showing.
            if ((MainViewModel.Instance.IsDownloadInitiating || MainViewModel.Instance.IsOverlayOpen || this.isCustomMessageBoxOpen) || UIHelper.IsNetworkCheckCustomMessageBoxOpened)
            {
                // Cancel back navigation since overlay is opened.
                cancelEvent.Cancel = true;
            }

            // The purchase buttons are re-enabled even when back is cancelled, since BeginPurchase
            // may have disabled them.
            this.ResetPurchaseButtonState();
            base.OnBackNavigation(cancelEvent);
        }

        /// <summary>
        /// Invoked just before page is navigated where you would store any page specific information in the State property.
        /// </summary>
        /// <param name="args">Navigation args</param>
        /// <param name="isBack">Defines if it is navigating back</param>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs args, bool isBack)
        {
            if (!isBack)
            {
                State["SelectedPivotIndex"] = this.MainPivot.SelectedIndex;

                // Set after a removal from the collection. It is cleared first so the back entry
                // is removed only once.
                if (args.IsNavigationInitiator && isRemovedFromCollection)
                {
                    isRemovedFromCollection = false;
                    MainViewModel.Instance.AppInstance.CurrentNavigation.RemoveBackEntry();
                }

                // The pending sign-in is saved only while the login window is not open. After
                // tombstoning, Loaded reads it back and reopens login.
                if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !isSignInWindowOpen)
                {
                    State["IsSignningIn"] = MainViewModel.Instance.IsSigningIn;
                }
            }
            else
            {
                // Leaving by back navigation clears the view model data. Forward navigation keeps
                // it for the return.
                this.dataContext.ClearDataOnBackNavigation();
            }

            this.ReviewsControl.CallNavigatedFrom(args, isBack);

            // Every handler attached in MovieDetailsPage_Loaded must be detached here. Otherwise a
            // page that is loaded again gets a second subscription and rebuilds the app bar twice
            // per event.
            MainViewModel.Instance.DownloadInitiationChanged -= this.Instance_DownloadInitiationChanged;
            PurchaseHistoryHelper.DownloadCompleted -= this.PurchaseHistoryHelper_DownloadCompleted;
            MainViewModel.Instance.InternetAvailabilityChanged -= this.Instance_InternetAvailabilityChanged;
            MainViewModel.Instance.OverlayVisibilityChanged -= this.Instance_OverlayVisibilityChanged;
            dataContext.PropertyChanged -= this.DataContext_PropertyChanged;
            // Removal works even though this is a new delegate: delegates with the same target and
            // method compare equal, so this detaches the handler added in Loaded.
            dataContext.DownloadData.ItemDownloadCompleted -= new EventHandler(this.DownloadData_ItemDownloadCompleted);
            dataContext.DownloadData.DetachProgressListener();

            // The wide tile image is released when the page is left.
            if (dataContext != null && dataContext.WideTileImage != null)
            {
                dataContext.WideTileImage = null;
            }

            MainViewModel.Instance.ClearAllAppBusy();

            MainViewModel.Instance.AuthenticationHelper.OnLoginWindowVisibilityChanged -= this.AuthenticationHelper_OnLoginWindowVisibilityChanged;
        }

        /// <summary>
        /// Event handler to handle download view model
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.GetNetworkAvailability(
                isNetworkAvailable =>
                {
                    if (isNetworkAvailable)
                    {
                        // The bar is hidden while the download starts, and the callbacks'
                        // ArrangeAppBar calls show it again.
                        this.ApplicationBar.IsVisible = false;
                        // None and Cancelled start a new download, and Paused resumes. Other
                        // states change nothing.
                        switch (dataContext.DownloadData.Status)
                        {
                            case DownloadStatus.None:
                            case DownloadStatus.Cancelled:
                                ExecuteDownloadAction();
                                break;
                            case DownloadStatus.Paused:
                                dataContext.DownloadData.ResumeDownloadCommand.Execute(null);
                                break;
                            default:
                                break;
                        }

                        // Reported even when the status leads to no action.
                        VortexReporter.SendPageAction("Download");
                    }
                    else
                    {
                        MessageHelper.ShowNoNetworkMessage();
                    }
                });
        }

        /// <summary>
        /// This Method will initiate a new download, acquiring the offline license first when needed
        /// </summary>
        public void ExecuteDownloadAction()
        {
            Action downloadAction = () =>
                    {
                        dataContext.DownloadData.PopulateBasicDetails(dataContext);
                        dataContext.DownloadData.StartDownloadCommand.Execute(null);
                    };

            // Without an offline licence in the purchase history, the licence is fetched first and
            // the download starts only if that succeeds.
            if (!dataContext.CheckLicenseAvailabilityonHistory())
            {
                // Download license here and if it is success then do download..
                MainViewModel.Instance.OverlayText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadingWithDotsText");
                MainViewModel.Instance.IsOverlayOpen = true;
                // Set before the request. The callback acts only while it is still set, so one
                // result is handled only once, and Loaded uses it to retry after tombstoning.
                isLicenseAcquiring = true;
                dataContext.DownloadOfflineLicense((success, errorResponse, errorMessage) =>
                {
                    // The overlay is closed whatever the outcome, even when the result is ignored.
                    MainViewModel.Instance.IsOverlayOpen = false;
                    if (isLicenseAcquiring)
                    {
                        isLicenseAcquiring = false;
                        if (success)
                        {
                            downloadAction();
                        }
                        else
                        {
                            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
                        }

                        ArrangeAppBar();
                    }
                });
            }
            else
            {
                // With a licence already held, a download media instance is needed. Without one,
                // nothing further happens.
                var purchasedInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(dataContext.Id);
                if (purchasedInstance != null)
                {
                    PurchaseHistoryHelper.GetPurchasedItem(dataContext.Id);
                    dataContext.GetAssetLocationForDownload((isSuccess, locationInfo, error) =>
                    {
                        // All three checks must pass. The URL is copied to both the view model and
                        // the download data before the download starts.
                        if (isSuccess && locationInfo != null && !string.IsNullOrEmpty(locationInfo.DownloadUrl))
                        {
                            dataContext.DownloadUrl = locationInfo.DownloadUrl;
                            dataContext.DownloadData.DownloadUrl = locationInfo.DownloadUrl;
                            downloadAction();
                            ArrangeAppBar();
                        }
                        else
                        {
                            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
                            ArrangeAppBar();
                        }
                    });
                }
            }
        }

        /// <summary>
        /// Event handler to handle stream view model
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void StreamButton_Click(object sender, EventArgs e)
        {
            // The download is removed only after the user confirms. The bar is then rebuilt for a
            // title that is no longer downloaded.
            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ChangeToStreamingDetailsText"), MainViewModel.Instance.GetStringResource("WP8_VIDEO_ChangeToStreamingWithQMarkText"), () =>
            {
                this.dataContext.DownloadData.RemoveDownloadCommand.Execute(null);
                this.ArrangeAppBar();
            });
        }

        /// <summary>
        /// Event handler to handle cancel download to view model
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void CancelDownloadButton_Click(object sender, EventArgs e)
        {
            // The bar is minimized and emptied at once so nothing can be tapped while the cancel
            // is in progress.
            this.ApplicationBar.Mode = ApplicationBarMode.Minimized;
            this.ClearAppBar();
            dataContext.DownloadData.CancelDownloadCommand.Execute(null);
            Action setAppBarState =
                () =>
                {
                    dataContext.DownloadData.Status = DownloadStatus.None;
                    this.ArrangeAppBar();
                };
            // After DelayInterval the status is forced to None and the bar rebuilt, so the
            // Download button comes back. ArrangeAppBar returns the bar to Default mode in that
            // case.
            ProcessFlowManager.DelayAction(setAppBarState, MainViewModel.Instance.DelayInterval);
        }

        /// <summary>
        /// Event handler to handle pause download menu item click to view model
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void PauseDownloadMenuItem_Click(object sender, EventArgs e)
        {
            this.dataContext.DownloadData.PauseDownloadCommand.Execute(null);
            this.ArrangeAppBar();
        }

        /// <summary>
        /// Event handler to handle remove from collection menu 
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void RemoveFromCollectionMenuItem_Click(object sender, EventArgs e)
        {
            var customMessageBox = new CustomMessageBox
            {
                Caption = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveFromCollectionWithQMarkText"),
                Message = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveFromCollectionDetailsText"),
                LeftButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveText"),
                RightButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_CancelText")
            };
            customMessageBox.Dismissed += this.customMessageBox_Dismissed;
            customMessageBox.Show();
            // This flag blocks back navigation until the box is dismissed, and it is cleared
            // whatever button was chosen.
            this.isCustomMessageBoxOpen = true;
        }

        /// <summary>
        /// Event to handle custom message box overlay dismissing
        /// </summary>
        /// <param name="sender">object that fires this event </param>
        /// <param name="e">Event Arguments</param>
        private void customMessageBox_Dismissed(object sender, DismissedEventArgs e)
        {
            var result = e.Result;
            if (result == CustomMessageBoxResult.LeftButton)
            {
                // Details are copied to the download data before the command, as they are before a
                // download starts.
                this.dataContext.DownloadData.PopulateBasicDetails(dataContext);
                this.dataContext.DownloadData.RemoveFromCollectionCommand.Execute(null);
                // This flag makes OnNavigatedFrom remove a back-stack entry on the next forward
                // navigation.
                this.isRemovedFromCollection = true;
                // Both home lists are emptied before the purchased movies reload.
                MainViewModel.Instance.HomeViewModel.CollectionMovies.Collection.Clear();
                MainViewModel.Instance.HomeViewModel.CollectiontvSeries.Collection.Clear();
                MainViewModel.Instance.HomeViewModel.GetPurchasedMovies();
                VortexReporter.SendPageAction("RemoveFromCollection");
            }

            isCustomMessageBoxOpen = false;
        }

        /// <summary>
        /// Event handler to navigate to home menu click to view model
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void NavigateToHomeMenuItem_Click(object sender, EventArgs e)
        {
            UIHelper.NavigateHome();
        }

        /// <summary>
        /// DownloadData_ItemDownloadCompleted method is to arrange app bar items based on the download status
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">Arguments EventArg</param>
        private void DownloadData_ItemDownloadCompleted(object sender, EventArgs e)
        {
            // A cancelled download is skipped here because CancelDownloadButton_Click rebuilds the
            // bar itself after its delay.
            if (dataContext.DownloadData.Status != DownloadStatus.Cancelled)
            {
                this.ArrangeAppBar();
            }
        }

        /// <summary>
        /// Instance_DownloadInitiationChanged method is to arrange app bar items when the overlay is visible
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">Event Args</param>
        private void Instance_DownloadInitiationChanged(object sender, EventArgs e)
        {
            this.ApplicationBar.IsVisible = !MainViewModel.Instance.IsDownloadInitiating;
        }

        /// <summary>
        /// ShareApplicationBarIconButton_Click method to share the Application content
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">Event Arg</param>
        private void ShareApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.GetNetworkAvailability(
                isNetworkAvailable =>
                {
                    if (isNetworkAvailable)
                    {
                        LauncherAction LauncherAction = new LauncherAction
                        {
                            ItemType = LauncherItemType.Social,
                            Url = dataContext.ShareUrl,
                            ShareTitle = dataContext.Name
                        };
                        LauncherAction.InvokeService.Execute(null);
                    }
                    else
                    {
                        MessageHelper.ShowNoNetworkMessage();
                    }
                });
        }

        /// <summary>
        /// BuyButton_Click method is to Initiate the buy purchase.
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void BuyButton_Click(object sender, RoutedEventArgs e)
        {
            this.BeginPurchase(PurchaseAction.Buy);
        }

        /// <summary>
        /// RentButton_Click method is to Initiate the rent purchase.
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">RoutedEventArgs</param>
        private void RentButton_Click(object sender, RoutedEventArgs e)
        {
            this.BeginPurchase(PurchaseAction.Rent);
        }

        /// <summary>
        /// RateButton_Click method rates the movie with the tapped value (1-5), signing in first, and
        /// reads the rating back.
        /// </summary>
        /// <param name="sender">the rating button tapped</param>
        /// <param name="e">RoutedEventArgs</param>
        private async void RateButton_Click(object sender, RoutedEventArgs e)
        {
            if (!MainViewModel.Instance.IsAuthenticated)
            {
                MainViewModel.Instance.LoginCommand.Execute(null);
                return;
            }

            await RatingHelper.AddRating(Convert.ToDouble(((Button)sender).Content), dataContext.MediaId, "Movie");
            dataContext.GetRating();
        }

        /// <summary>
        /// PinAppBarIconButton_Click method is to pin or UnPin the details page to start screen .
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">EventArgs</param>
        private void PinAppBarIconButton_Click(object sender, EventArgs e)
        {
            if (!dataContext.IsPinnedToTile)
            {
                this.PinnedToTile();
                VortexReporter.SendPageAction("Pin");
            }
            else
            {
                // Unpinning writes no images; it only flips the flag and lets the helper update
                // the tile and the button.
                dataContext.IsPinnedToTile = !dataContext.IsPinnedToTile;
                this.UpdatePinnedState();
            }
        }

        /// <summary>
        /// Method to Pin or Update status image on the start screen
        /// </summary>
        private void PinnedToTile()
        {
            string fileName;
            PinTileControl pinControl;
            PinTileBackControl pinBackControl;
            // Tile images must sit under /shared/ShellContent so the start tile can read them. An
            // Id of 42 gives MediumTileBackground42.jpg, so each title's tile has its own file.
            fileName = string.Format(@"/shared/ShellContent/MediumTileBackground{0}.jpg", dataContext.Id);
            pinControl = Application.Current.Resources["PinTileControl"] as PinTileControl;
            UIPinHelper.ComposeTileToDisk(fileName, pinControl, dataContext.Name, dataContext.Image.Value);

            fileName = string.Format(@"/shared/ShellContent/MediumTileBackBackground{0}.jpg", dataContext.Id);
            pinBackControl = Application.Current.Resources["PinTileBackControl"] as PinTileBackControl;
            UIPinHelper.ComposeBackTileToDisk(fileName, pinBackControl, dataContext.Name, false);
            // Only the medium tile front and back are composed, so wide tiles are turned off.
            dataContext.SupportsWideTile = false;

            // The flag is flipped before UpdatePinnedState so the helper sees the new state.
            dataContext.IsPinnedToTile = !dataContext.IsPinnedToTile;
            this.UpdatePinnedState();
        }

        /// <summary>
        /// Handles Download Completed event
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">Event args</param>
        private void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            // Refresh once again after downloading purchase history. Since with WPF Control it is redrawing with expected data before PurchaseHistory gets downloaded.
            MainViewModel.Instance.DownloadInitiationChanged -= this.Instance_DownloadInitiationChanged;
            // Removing before adding keeps at most one subscription, and restores it even if it
            // was removed earlier. Removing a handler that is not attached does nothing.
            MainViewModel.Instance.DownloadInitiationChanged += this.Instance_DownloadInitiationChanged;
            dataContext.UpdatePurchaseHistoryUIState();
            this.ArrangeAppBar();

            // purchaseFlowAction is stored by BeginPurchase when the user had to sign in first. It
            // runs here once the purchase history is loaded, and only if the title was not already
            // bought.
            if (MainViewModel.Instance.IsAuthenticated && purchaseFlowAction != null && !dataContext.IsPurchased)
            {
                // To initiate Purchase flow after successful sign in.
                purchaseFlowAction.Invoke();
            }

            this.ResetPurchaseButtonState();
        }

        /// <summary>
        /// Window event handler to fire an event when login window is visible based on the Boolean value
        /// </summary>
        /// <param name="sender">object that fires this event</param>
        /// <param name="e">AuthenticationWindowEventArgs</param>
        private void AuthenticationHelper_OnLoginWindowVisibilityChanged(object sender, AuthenticationWindowEventArgs e)
        {
            this.isSignInWindowOpen = e.IsWindowOpened;

            // The tray progress indicator may be null. It is hidden while the login window is
            // shown so it does not sit over it.
            ProgressIndicator progressIndicator = SystemTray.ProgressIndicator;

            if (e.IsWindowOpened)
            {
                if (progressIndicator != null)
                {
                    progressIndicator.IsVisible = false;
                }
            }
            else
            {
                if (progressIndicator != null)
                {
                    progressIndicator.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// OverlayVisibilityChanged event handler to change system tray visibility on overlay opened condition.
        /// </summary>
        /// <param name="sender"> The sender object.</param>
        /// <param name="e"> Event arguments </param>
        private void Instance_OverlayVisibilityChanged(object sender, EventArgs e)
        {
            SystemTray.IsVisible = !MainViewModel.Instance.IsOverlayOpen;
        }

        /// <summary>
        /// Method to arrange app bar  based on the download status
        /// </summary>
        private void ArrangeAppBar()
        {
            // The bar is rebuilt from scratch on every call. Without clearing first, each call
            // would add duplicate buttons and menu items.
            this.ClearAppBar();
            // Titles that are not downloadable show a bar only once purchased, and Remove from
            // collection only while active in the collection.
            if (!dataContext.IsDownloadable)
            {
                // Rent or Buy only
                if (dataContext.IsPurchased)
                {
                    if (dataContext.IsActiveInCollection)
                    {
                        pauseOrCancelAppbarMenuItem = this.Resources["RemoveFromCollectionMenuItem"] as ApplicationBarMenuItem;
                        this.ApplicationBar.MenuItems.Add(pauseOrCancelAppbarMenuItem);
                    }

                    // Navigate to Home
                    navigatetoHomeAppbarMenuItem = this.Resources["NavigateToHomeMenuItem"] as ApplicationBarMenuItem;
                    this.ApplicationBar.MenuItems.Add(navigatetoHomeAppbarMenuItem);

                    this.AddAppbarPinButton();

                    // Share
                    shareAppBarbutton = this.Resources["ShareButton"] as ApplicationBarIconButton;
                    this.ApplicationBar.Buttons.Add(shareAppBarbutton);

                    this.ApplicationBar.IsVisible = true;
                }
                else
                {
                    this.ApplicationBar.IsVisible = false;
                }
            }
            else
            {
                this.AddAppbarPinButton();

                // Download or Stream Button
                switch (dataContext.DownloadData.Status)
                {
                    case DownloadStatus.None:
                    case DownloadStatus.Cancelled:
                        downloadOrStreamAppBarButton = this.Resources["DownloadButton"] as ApplicationBarIconButton;
                        downloadOrStreamAppBarButton.Text = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadText");
                        this.ApplicationBar.Buttons.Add(downloadOrStreamAppBarButton);
                        // The cancel handler left the bar minimized, so full mode is restored
                        // together with the Download button.
                        if (this.ApplicationBar.Mode == ApplicationBarMode.Minimized)
                        {
                            this.ApplicationBar.Mode = ApplicationBarMode.Default;
                        }

                        break;

                    case DownloadStatus.Error:
                    case DownloadStatus.Downloading:
                    case DownloadStatus.Waiting:
                    case DownloadStatus.Pending:
                        // Error is grouped with the in-progress states, so a failed download
                        // offers Cancel rather than Download.
                        downloadOrStreamAppBarButton = this.Resources["CancelDownloadButton"] as ApplicationBarIconButton;
                        this.ApplicationBar.Buttons.Add(downloadOrStreamAppBarButton);
                        break;

                    case DownloadStatus.Downloaded:
                        downloadOrStreamAppBarButton = this.Resources["StreamingButton"] as ApplicationBarIconButton;
                        this.ApplicationBar.Buttons.Add(downloadOrStreamAppBarButton);
                        // A completed download also refreshes the page state.
                        dataContext.RefreshPageUIState();
                        break;

                    default:
                        break;
                }

                // Share
                shareAppBarbutton = this.Resources["ShareButton"] as ApplicationBarIconButton;
                this.ApplicationBar.Buttons.Add(shareAppBarbutton);

                // Remove from collection
                if (dataContext.IsActiveInCollection)
                {
                    pauseOrCancelAppbarMenuItem = this.Resources["RemoveFromCollectionMenuItem"] as ApplicationBarMenuItem;
                    this.ApplicationBar.MenuItems.Add(pauseOrCancelAppbarMenuItem);
                }

                // Navigate to Home
                navigatetoHomeAppbarMenuItem = this.Resources["NavigateToHomeMenuItem"] as ApplicationBarMenuItem;
                this.ApplicationBar.MenuItems.Add(navigatetoHomeAppbarMenuItem);

                // The bar stays hidden while a download is starting or the overlay is open.
                this.ApplicationBar.IsVisible = !MainViewModel.Instance.IsDownloadInitiating && !MainViewModel.Instance.IsOverlayOpen;
            }

            this.HandleAppBarItemsVisibility();
        }

        /// <summary>
        /// Method to set the visibility of Application bar items when the instance is in intenet available / else state
        /// </summary>
        private void HandleAppBarItemsVisibility()
        {
            // This depends on items created by ArrangeAppBar. Before the first arrange both fields
            // are null and nothing changes.
            if (dataContext != null && this.navigatetoHomeAppbarMenuItem != null && this.pinAppBarButton != null)
            {
                // The pin button is passed along with the home item only when details are
                // available.
                if (dataContext.IsDetailsAvailable)
                {
                    AppBarHelper.SetOfflineState(this.ApplicationBar, true, new ApplicationBarIconButton[] { this.pinAppBarButton }, new ApplicationBarMenuItem[] { this.navigatetoHomeAppbarMenuItem });
                }
                else
                {
                    AppBarHelper.SetOfflineState(this.ApplicationBar, false, null, new ApplicationBarMenuItem[] { this.navigatetoHomeAppbarMenuItem });
                }
            }
        }

        /// <summary>
        /// Method to Add PinButton on application bar
        /// </summary>
        private void AddAppbarPinButton()
        {
            // Pin Button
            pinAppBarButton = this.Resources["PinAppBarButton"] as ApplicationBarIconButton;
            this.ApplicationBar.Buttons.Add(pinAppBarButton);
            this.UpdatePinnedState();
        }

        /// <summary>
        /// Method to clear the application bar
        /// </summary>
        private void ClearAppBar()
        {
            this.ApplicationBar.Buttons.Clear();
            this.ApplicationBar.MenuItems.Clear();
        }

        /// <summary>
        /// Update the Pin button state depending on tile availability.
        /// </summary>
        private void UpdatePinnedState()
        {
            UIPinHelper.UpdatePinnedState<MovieDetailsViewModel>(this, dataContext, pinAppBarButton);
        }

        /// <summary>
        /// Method to set network status for every respective pivot
        /// </summary>
        private void AddRemovePivotItems()
        {
            // Reviews, cast and related titles need the network, so they are removed while
            // offline.
            if (!MainViewModel.Instance.IsInternetAvailable)
            {
                if (this.MainPivot.Items.Contains(ReviewsPivotItem))
                {
                    this.MainPivot.Items.Remove(ReviewsPivotItem);
                }

                if (this.MainPivot.Items.Contains(CastPivotItem))
                {
                    this.MainPivot.Items.Remove(CastPivotItem);
                }

                if (this.MainPivot.Items.Contains(RelatedVideosPivotItem))
                {
                    this.MainPivot.Items.Remove(RelatedVideosPivotItem);
                }

                return;
            }

            // Back online, the missing items are appended. The Contains checks stop them from
            // being added twice.
            if (MainViewModel.Instance.IsInternetAvailable)
            {
                if (!this.MainPivot.Items.Contains(ReviewsPivotItem))
                {
                    this.MainPivot.Items.Add(ReviewsPivotItem);
                }

                if (!this.MainPivot.Items.Contains(CastPivotItem))
                {
                    this.MainPivot.Items.Add(CastPivotItem);
                }

                if (!this.MainPivot.Items.Contains(RelatedVideosPivotItem))
                {
                    this.MainPivot.Items.Add(RelatedVideosPivotItem);
                }
            }
        }

        /// <summary>
        /// Method to initiate Rent and Buy purchase flow.
        /// </summary>
        /// <param name="purchaseType">Defines purchase type as Rent or Buy</param>
        private void BeginPurchase(PurchaseAction purchaseType)
        {
            // This is captured by the flow and set inside it just before reporting.
            string vortexPageActionString = string.Empty;
            this.dataContext.OfferInstanceDetails.SelectedPurchaseType = purchaseType;
            // The flow is built as a closure so it can run now when signed in, or later from
            // PurchaseHistoryHelper_DownloadCompleted after sign-in.
            purchaseFlowAction = () =>
            {
                UIHelper.NetworkAvailabilityCheck(
                    MainViewModel.Instance.GetStringResource("WP8_VIDEO_CantInitiatePurchaseText"),
                    MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkPurchaseText"),
                    () =>
                    {
                        PurchaseOptionsViewModel purchaseOptionsViewModel = dataContext.GetPurchaseOptionsInstance();
                        // When there is no buy offer nothing is started, but "Buy" is still
                        // reported.
                        if (purchaseType == PurchaseAction.Buy)
                        {
                            // A free offer is ordered as it is; the page closes the overlay the order
                            // opens.
                            if (dataContext.IsFreePrePurchased && dataContext.FreePurchaseOfferId != null)
                            {
                                PurchaseHelper.PurchaseFreeVideo(dataContext.FreePurchaseOfferId, dataContext.FreePurchaseSignedOffer, UIHelper.FreeVideoOrdered);
                            }
                            else if (purchaseOptionsViewModel.BuyOffer != null)
                            {
                                PurchaseHelper.InitiatePurchase(purchaseOptionsViewModel.BuyOffer.DisplayId, purchaseOptionsViewModel.BuyOffer.OfferId, purchaseOptionsViewModel.BuyOffer.SignedOffer, purchaseType);
                            }

                            vortexPageActionString = "Buy";
                        }
                        else
                        {
                            // A registered request is reused, or a new one made, and given the
                            // options view model before the options page opens.
                            PurchaseOptionsRequest request = MainVMBase.InstanceBase.ServiceFactory.GetService(ServiceRequestIds.PurchaseOptionsRequest) as PurchaseOptionsRequest;
                            if (request == null)
                            {
                                request = new PurchaseOptionsRequest(ServiceRequestIds.PurchaseOptionsRequest);
                            }

                            request.Result = purchaseOptionsViewModel;
                            MainVMBase.InstanceBase.AddServiceAndNavigate(request);

                            vortexPageActionString = "Rent";
                        }

                        VortexReporter.SendPageAction(vortexPageActionString);
                    });
            };
            if (MainViewModel.Instance.IsAuthenticated)
            {
                purchaseFlowAction.Invoke();
            }
            else
            {
                // Rent and Buy stay disabled until ResetPurchaseButtonState runs, after history
                // download or on back navigation, so a second tap cannot start another sign-in.
                // The sign-in loads the history, as the sign-in button's does.
                MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() => PurchaseHistoryHelper.LoadPurchaseHistory());
                RentButton.IsEnabled = false;
                BuyButton.IsEnabled = false;
            }
        }

        /// <summary>
        /// Method to reset Rent, Buy purchase button state next time to readily abailable.
        /// </summary>
        private void ResetPurchaseButtonState()
        {
            if (!RentButton.IsEnabled)
            {
                RentButton.IsEnabled = true;
            }

            if (!BuyButton.IsEnabled)
            {
                BuyButton.IsEnabled = true;
            }
        }

        /// <summary>
        /// To check the Network Connectivity status 
        /// </summary>
        private void CheckNetworkConnectivity()
        {
            // Adding the current ticks makes the request id different on every call.
            DummyRequest request = new DummyRequest(ServiceRequestIds.TVStoreGenresRefinersRequest + DateTime.Now.Ticks);
            request.Execute(true);
        }
    }
}
