namespace XBoxVideo.WP.Views
{
    using System;
    using System.ComponentModel;
    using System.Windows;
    using BrataLio.ViewModel;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Enums;
    using XBoxVideo.UI.Helper;
    using XBoxVideo.WP.Helpers;
    using XBoxVideo.WP.UserControls;
    using Microsoft.Phone.Shell;
    using System.Windows.Controls;
    using Microsoft.Phone.Controls;

    /// <summary>
    /// Represents Episode Details View
    /// </summary>
    public partial class EpisodeDetailsView
    {
        /// <summary>
        /// Represents ParentSeriesZuneId key
        /// </summary>
        private string ParentSeriesZuneIdKey = "ParentSeriesZuneId";

        /// <summary>
        /// Represents Download or Stream AppBar
        /// </summary>
        private ApplicationBarIconButton downloadOrStreamAppBarButton;

        /// <summary>
        /// Represents Pause or Cancel AppBar
        /// </summary>
        private ApplicationBarMenuItem pauseOrCancelAppbarMenuItem;

        /// <summary>
        /// Represents home MenuItem AppBar
        /// </summary>
        private ApplicationBarMenuItem navigatetoHomeAppbarMenuItem;

        /// <summary>
        /// Represents Share AppBar
        /// </summary>
        private ApplicationBarIconButton shareAppBarButton;

        /// <summary>
        /// Represents Pin AppBar
        /// </summary>
        private ApplicationBarIconButton pinAppBarButton;

        /// <summary>
        /// Represents Episode Detail View ViewModel
        /// </summary>
        private EpisodeDetailsViewModel dataContext;

        /// <summary>
        /// Represents whether CustomMessageBox is open or not
        /// </summary>
        private bool isCustomMessageBoxOpen;

        /// <summary>
        /// Represents whether license is being acquried or not
        /// </summary>
        private bool isLicenseAcquiring = false;

        /// <summary>
        /// Represents Signin window is open or not
        /// </summary>
        private bool isSignInWindowOpen;

        /// <summary>
        /// Represents User Action to Purchase
        /// </summary>
        private Action purchaseFlowAction;

        /// <summary>
        /// Initializes a new instance of the EpisodeDetailsView class
        /// </summary> 
        public EpisodeDetailsView()
        {
            this.InitializeComponent();
            this.Loaded += EpisodeDetailsView_Loaded;
        }

        /// <summary>
        /// Invoked when page is loaded
        /// </summary>
        /// <param name="sender">loaded view reference</param>
        /// <param name="e">Event data</param>
        private void EpisodeDetailsView_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy("Navigation", false);

            // Later steps use this without a null check, so the DataContext must be an
            // EpisodeDetailsViewModel by the time Loaded fires.
            this.dataContext = this.DataContext as EpisodeDetailsViewModel;
            this.dataContext.PropertyChanged += this.DataContext_PropertyChanged;
            this.DataContext_PropertyChanged(this.dataContext, new PropertyChangedEventArgs(string.Empty));

            //// Attach login window visibility changed event ////
            MainViewModel.Instance.AuthenticationHelper.OnLoginWindowVisibilityChanged += this.AuthenticationHelper_OnLoginWindowVisibilityChanged;

            MainViewModel.Instance.InternetAvailabilityChanged += Instance_InternetAvailabilityChanged;

            //// Attach Overlay changed event ////
            MainViewModel.Instance.OverlayVisibilityChanged += this.Instance_OverlayVisibilityChanged;

            // A preserved instance still holds its fields and view model state, so only a page
            // rebuilt after tombstoning needs the sign-in flag restored from State.
            if (!BrataLio.ViewModel.MainVMBase.IsAppInstancePreserved)
            {
                // The key must match the one written in OnNavigatedFrom, spelling included. It is
                // removed once read, so a later load does not restart sign-in.
                if (BrataLio.ViewModel.MainVMBase.IsFromTombStoning && this.State.ContainsKey("IsSignningIn"))
                {
                    var isSigningIn = (bool)this.State["IsSignningIn"];
                    this.State.Remove("IsSignningIn");

                    if (isSigningIn)
                    {
                        MainViewModel.Instance.LoginCommand.Execute(null);
                    }
                }
            }
            else if (BrataLio.ViewModel.MainVMBase.IsAppInstancePreserved)
            {
                // The sign-in window was open, but signing in has already ended, so the window is
                // closed as if back were pressed.
                if (!MainViewModel.Instance.IsSigningIn && isSignInWindowOpen)
                {
                    MainViewModel.Instance.AuthenticationHelper.OnBackKeyPress();                   
                }
                else if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !isSignInWindowOpen)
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
                    System.Threading.Tasks.Task.Run(() => PurchaseHistoryHelper.LoadPurchaseHistory());
                }
            }

            this.dataContext.UpdatePurchaseHistoryUIState();

            // When signed in, the app bar waits for the purchase history, because IsPurchased and
            // the download status come from it. If the history is not ready yet,
            // PurchaseHistoryHelper_DownloadCompleted arranges the bar later.
            if (MainViewModel.Instance.IsAuthenticated)
            {
                if (PurchaseHistoryHelper.IsDownloadCompleted)
                {
                    this.ArrangeAppBar();
                }
            }
            else
            {
                this.ArrangeAppBar();
            }
            
            //// Attach download completion event ////
            PurchaseHistoryHelper.DownloadCompleted += this.PurchaseHistoryHelper_DownloadCompleted;

            //// Attach download initation change event ////
            MainViewModel.Instance.DownloadInitiationChanged += new EventHandler(this.Instance_DownloadInitiationChanged);

            //// Attach download progress listener for download progress, resume & pause ////
            this.dataContext.DownloadData.AttachProgressListener();

            //// Attach ItemDownloadCompleted event on this page, for hadling ArrangeAppBar  ////
            this.dataContext.DownloadData.ItemDownloadCompleted += new EventHandler(this.DownloadData_ItemDownloadCompleted);

            //// set IsOverlayOpen false and License acquiring false while tombstoning coming back
            if (BrataLio.ViewModel.MainVMBase.IsFromTombStoning)
            {
                // An overlay open before suspension is not restored, so it is closed to allow
                // input and back navigation.
                MainViewModel.Instance.IsOverlayOpen = false;
                // Only runs while this instance still has the flag set. The download is retried
                // because the license callback may have been lost when the app was suspended.
                if (this.isLicenseAcquiring)
                {
                    this.ExecuteDownloadAction();
                }
            }

            //// Adds Binding after page is loaded to avoid tombstoning progress bar issue  ////
            if (this.ResumeProgressBar.GetBindingExpression(ProgressBar.ValueProperty) == null)
            {
                var progressBarBinding = new System.Windows.Data.Binding("PlaybackHistoryItem.StartupPositioninSeconds");
                this.ResumeProgressBar.SetBinding(ProgressBar.ValueProperty, progressBarBinding);
            }

            //// when a compare again happens from the subscribe now highound,the buy button is disable, hence we enable it again ////
            //// the first time the page is loaded, the buy button is not shown but it is enable ////
            if (!this.dataContext.IsBuyEnabled)
            {
                this.dataContext.IsBuyEnabled = true;
            }
        }

        /// <summary>
        /// Shows what no binding here can: the release date's run and the resume bar's end (the
        /// duration in seconds). The details may come after the page is shown; the result then
        /// tells of its whole change (base.SetResult). The quality switch is offered when both
        /// formats are (IsBothFormatAvailable); buy as on the movie page: when PriceVisibility
        /// (raised again by RefreshPageUIState), or free and not owned.
        /// </summary>
        /// <param name="sender">the view model</param>
        /// <param name="e">the property changed, empty for all</param>
        private void DataContext_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.IsNullOrEmpty(e.PropertyName))
            {
                this.ReleaseDate.Text = this.dataContext.ReleaseDate ?? string.Empty;
                this.ResumeProgressBar.Maximum = this.dataContext.DurationInSeconds;
                this.ToggleQuality.Visibility = this.dataContext.IsBothFormatAvailable ? Visibility.Visible : Visibility.Collapsed;
                // The bar follows the details too (a result made without the title's Id reads as not owned on load).
                this.ArrangeAppBar();
            }

            if (string.IsNullOrEmpty(e.PropertyName) || e.PropertyName == "PriceVisibility")
            {
                this.BuyButton.Visibility = this.dataContext.PriceVisibility || (!this.dataContext.IsPurchased && this.dataContext.OfferInstanceDetails.IsFree) ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Handle AppBar items on Internet Available change
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void Instance_InternetAvailabilityChanged(object sender, EventArgs e)
        {
            // The handler removes itself, so only the first availability change after Loaded
            // updates the items. After that, HandleAppBarItemsVisibility runs only from
            // ArrangeAppBar.
            MainViewModel.Instance.InternetAvailabilityChanged -= Instance_InternetAvailabilityChanged;
            HandleAppBarItemsVisibility();
        }

        /// <summary>
        /// Login window visibility changed event handler
        /// </summary>
        /// <param name="sender">login window reference</param>
        /// <param name="e">Event data</param>
        private void AuthenticationHelper_OnLoginWindowVisibilityChanged(object sender, AuthenticationWindowEventArgs e)
        {
            // The tray progress indicator is hidden while the sign-in window covers the page and
            // shown again when it closes.
            this.isSignInWindowOpen = e.IsWindowOpened;
            if (e.IsWindowOpened)
            {
                //// Hide global progress indicator like countdown ////
                var progressIndicator = SystemTray.ProgressIndicator;
                if (progressIndicator != null)
                {
                    progressIndicator.IsVisible = false;
                }
            }
            else
            {
                //// UnHide global progress indicator like countdown ////
                var progressIndicator = SystemTray.ProgressIndicator;
                if (progressIndicator != null)
                {
                    progressIndicator.IsVisible = true;
                }
            }
        }

        /// <summary>
        /// Overlay visibility changed event handler
        /// </summary>
        /// <param name="sender">handler reference</param>
        /// <param name="e">Event data</param>
        private void Instance_OverlayVisibilityChanged(object sender, EventArgs e)
        {
            SystemTray.IsVisible = !MainViewModel.Instance.IsOverlayOpen;
        }

        /// <summary>
        /// Handle Back navigation key down
        /// </summary>
        /// <param name="cancelEvent">Cancel Event</param>
        protected override void OnBackNavigation(CancelEventArgs cancelEvent)
        {
            // Back is swallowed while an overlay or message box is open, so the box closes first.
            if (MainViewModel.Instance.IsOverlayOpen || isCustomMessageBoxOpen || UIHelper.IsNetworkCheckCustomMessageBoxOpened)
            {
                cancelEvent.Cancel = true;
            }
            else if (this.dataContext != null && !this.dataContext.IsBuyEnabled)
            {
                this.dataContext.IsBuyEnabled = true;
            }

            base.OnBackNavigation(cancelEvent);
        }

        /// <summary>
        /// Executes on page navigated from
        /// </summary>
        /// <param name="args">Navigation event arguments</param>
        /// <param name="isBack">True if back navigation</param>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs args, bool isBack)
        {
            // Every subscription made in Loaded is removed here. Loaded runs on each return to the
            // page, so skipping a removal would add one more handler each time. Removing through a
            // new EventHandler works because delegates compare equal when their target and method
            // are the same.
            if (this.dataContext != null)
            {
                //// Detach Download progress listener ////
                this.dataContext.DownloadData.DetachProgressListener();

                //// Detach ItemDownloadCompleted event on this page, for hadling ArrangeAppBar  ////
                this.dataContext.DownloadData.ItemDownloadCompleted -= new EventHandler(this.DownloadData_ItemDownloadCompleted);

                // Only forward navigation leaves this page on the back stack where it can be
                // tombstoned, so state is saved only then.
                if (!isBack)
                {
                    //// hold the parent series ID in state object to be used while tombstoning
                    this.State[ParentSeriesZuneIdKey] = this.dataContext.ParentSeriesZuneId;

                    //// Trigger Login when user access this page from tombstone and Login function not triggered automatically ////
                    if (MainViewModel.Instance.IsSigningIn && !MainViewModel.Instance.IsAuthenticated && !this.isSignInWindowOpen)
                    {
                        // The saved flag is read back in Loaded when the page is rebuilt after
                        // tombstoning.
                        this.State["IsSignningIn"] = MainViewModel.Instance.IsSigningIn;
                    }
                }

                //// Detach download initation change event ////
                MainViewModel.Instance.DownloadInitiationChanged -= new EventHandler(this.Instance_DownloadInitiationChanged);

                //// Detach download completion event ////
                PurchaseHistoryHelper.DownloadCompleted -= this.PurchaseHistoryHelper_DownloadCompleted;

                MainViewModel.Instance.InternetAvailabilityChanged -= Instance_InternetAvailabilityChanged;

                //// Detach Overlay changed event ////
                MainViewModel.Instance.OverlayVisibilityChanged -= this.Instance_OverlayVisibilityChanged;

                //// release the image as soon as user leaves the page.
                if (this.dataContext.WideTileImage != null)
                {
                    // The image is cleared on every navigation away, back navigation included.
                    this.dataContext.WideTileImage = null;
                }

                //// Detach login window visibility changed event ////
                MainViewModel.Instance.AuthenticationHelper.OnLoginWindowVisibilityChanged -= this.AuthenticationHelper_OnLoginWindowVisibilityChanged;

                this.dataContext.PropertyChanged -= this.DataContext_PropertyChanged;
            }
     

            base.OnNavigatedFrom(args, isBack);
        }

        /// <summary>
        /// Handles Download button click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void DownloadButton_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.GetNetworkAvailability(isNetworkAvailable =>
            {
                if (isNetworkAvailable)
                {
                    //// Make ApplicationBar Invisible, will be made visible after license acquired. It prevents from further user actions ///
                    this.ApplicationBar.IsVisible = false;
                    switch (this.dataContext.DownloadData.Status)
                    {
                        case DownloadStatus.Paused:
                        case DownloadStatus.None:
                            {
                                this.ExecuteDownloadAction();
                                break;
                            }
                        case DownloadStatus.Waiting:
                            {
                                this.dataContext.DownloadData.ResumeDownloadCommand.Execute(null);
                                break;
                            }
                    }

                    VortexReporter.SendPageAction("Download");
                }
                else
                {
                    MessageHelper.ShowNoNetworkMessage();
                }
            });
        }

        /// <summary>
        /// Handle download action
        /// </summary>
        private void ExecuteDownloadAction()
        {
            // Shared by the license path and the already-licensed path. The basic details must be
            // filled before the start command runs.
            Action episodeDownloadAction = () =>
            {
                this.dataContext.DownloadData.PopulateBasicDetails(this.dataContext);
                this.dataContext.DownloadData.StartDownloadCommand.Execute(null);
            };

            // No license in the purchase history, so an offline license is fetched first. The
            // overlay blocks input, and back navigation is cancelled while it is open.
            if (!this.dataContext.CheckLicenseAvailabilityonHistory())
            {
                MainViewModel.Instance.OverlayText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadingWithDotsText");
                MainViewModel.Instance.IsOverlayOpen = true;
                this.isLicenseAcquiring = true;

                this.dataContext.DownloadOfflineLicense((success, errorResponse, errorMessage) =>
                {
                    MainViewModel.Instance.IsOverlayOpen = false;
                    // The flag makes the callback act once. It is cleared before the download
                    // starts or the error is shown.
                    if (this.isLicenseAcquiring)
                    {
                        this.isLicenseAcquiring = false;
                        if (success)
                        {
                            episodeDownloadAction();
                        }
                        else
                        {
                            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
                        }

                        //// Enable Appbar icons for previous state
                        this.ArrangeAppBar();
                    }
                });
            }
            else
            {
                // A license is already held, so only a download URL is needed. With no download
                // media instance, nothing is started.
                var mediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(this.dataContext.Id, this.dataContext.ProviderContents);

                if (mediaInstance != null)
                {
                    PurchaseHistoryHelper.GetPurchasedItem(this.dataContext.Id);

                    this.dataContext.GetAssetLocationForDownload((isSuccess, locationInfo, error) =>
                    {
                        // A download starts only when the call succeeds and returns a location
                        // with a non-empty URL. Anything else shows the license error.
                        if (isSuccess && locationInfo != null && !string.IsNullOrEmpty(locationInfo.DownloadUrl))
                        {
                            // The view model and DownloadData each keep their own URL, and both
                            // are set before the start command runs.
                            this.dataContext.DownloadUrl = locationInfo.DownloadUrl;
                            this.dataContext.DownloadData.DownloadUrl = locationInfo.DownloadUrl;
                            episodeDownloadAction();

                            //// Disable download icons when download is happnening
                            this.ArrangeAppBar();
                            // Returns so the error message below is not shown after a successful
                            // start.
                            return;
                        }

                        MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));

                        //// Enable Appbar icons for previous state
                        this.ArrangeAppBar();
                    });
                }
            }
        }

        /// <summary>
        /// Handle Stream button click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void StreamButton_Click(object sender, EventArgs e)
        {
            //// User wants to stream instead of download. Either it's Already downloaded content or Least downloaded quality content
            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ChangeToStreamingDetailsText"), MainViewModel.Instance.GetStringResource("WP8_VIDEO_ChangeToStreamingWithQMarkText"), () =>
            {
                this.dataContext.DownloadData.RemoveDownloadCommand.Execute(null);
                this.ArrangeAppBar();
            });
        }

        /// <summary>
        /// Handles Cancel button click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void CancelDownloadButton_Click(object sender, EventArgs e)
        {
            //// Minimize ApplicationBar ////
            this.ApplicationBar.Mode = ApplicationBarMode.Minimized;

            //// Remove all the appbar items, updated in the below reset to Download state ////
            this.ClearAppBar();

            var episodeDetailsCancelDownload = this.dataContext.DownloadData.CancelDownloadCommand;
            episodeDetailsCancelDownload.Execute(null);

            //// Delay required to wait for litargy to cancel the download item and show download option to user ////
            Action reset = () =>
            {
                this.dataContext.DownloadData.Status = DownloadStatus.None;
                this.ArrangeAppBar();
            };
            // After the delay, the status is set back to None so the download button is
            // shown again. ArrangeAppBar also restores the default bar mode.
            ProcessFlowManager.DelayAction(reset, MainViewModel.Instance.DelayInterval);
        }

        /// <summary>
        /// Handles Pause/Resume Menu click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void PauseDownloadMenuItem_Click(object sender, EventArgs e)
        {
            this.dataContext.DownloadData.PauseDownloadCommand.Execute(null);
            this.ArrangeAppBar();
       }

        /// <summary>
        /// Handles RemoveFromColection Menu click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void RemoveFromCollectionMenuItem_Click(object sender, EventArgs e)
        {
            CustomMessageBox removeFromCollectionMessageBox = new CustomMessageBox()
            {
                Caption = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveFromCollectionWithQMarkText"),
                Message = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveFromCollectionDetailsText"),
                LeftButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RemoveText"),
                RightButtonContent = MainViewModel.Instance.GetStringResource("WP8_VIDEO_CancelText"),
            };

            // The flag blocks back navigation while the box is open. The Dismissed handler clears
            // it for any result.
            removeFromCollectionMessageBox.Dismissed += this.customMessagebox_Dismissed;
            removeFromCollectionMessageBox.Show();

            this.isCustomMessageBoxOpen = true;
        }

        /// <summary>
        /// Handles Home Menu click
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void NavigateToHomeMenuItem_Click(object sender, EventArgs e)
        {
            UIHelper.NavigateHome();
        }

        /// <summary>
        /// Call back method from RemoveFromCollection custom messagebox
        /// </summary>
        /// <param name="sender">Custom Message box</param>
        /// <param name="e">Event Data</param>
        private void customMessagebox_Dismissed(object sender, DismissedEventArgs e)
        {
            CustomMessageBoxResult cmbr = e.Result;
            switch (cmbr)
            {
                case CustomMessageBoxResult.LeftButton:
                    // The basic details are filled before the remove command, which works on
                    // DownloadData.
                    this.dataContext.DownloadData.PopulateBasicDetails(this.dataContext);
                    this.dataContext.DownloadData.RemoveFromCollectionCommand.Execute(null);
                    // The home collections are emptied and purchased items reloaded so the removed
                    // episode does not stay listed. The page then navigates back because the item
                    // is gone.
                    MainViewModel.Instance.HomeViewModel.CollectionMovies.Collection.Clear();
                    MainViewModel.Instance.HomeViewModel.CollectiontvSeries.Collection.Clear();
                    MainViewModel.Instance.HomeViewModel.GetPurchasedMovies();

                    VortexReporter.SendPageAction("RemoveFromCollection");

                    UIHelper.HandleBackNavigation();
                    break;
                case CustomMessageBoxResult.RightButton:
                    break;
            }

            this.isCustomMessageBoxOpen = false;
        }

        /// <summary>
        /// Handles Download Initation state change
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void Instance_DownloadInitiationChanged(object sender, EventArgs e)
        {
            // The bar stays hidden while a download is initiating. ArrangeAppBar uses the same
            // rule.
            this.ApplicationBar.IsVisible = !MainViewModel.Instance.IsDownloadInitiating;
        }

        /// <summary>
        /// Handles Share Button click
        /// </summary>
        /// <param name="sender">button reference</param>
        /// <param name="e">Event data</param>
        private void ShareApplicationBarIconButton_Click(object sender, EventArgs e)
        {
            MainViewModel.Instance.GetNetworkAvailability(isNetworkAvailable =>
            {
                if (isNetworkAvailable)
                {
                    LauncherAction action = new LauncherAction() { ItemType = LauncherItemType.Sms, Url = this.dataContext.ShareUrl, ShareTitle = this.dataContext.Name };
                    action.InvokeService.Execute(null);
                }
                else
                {
                    MessageHelper.ShowNoNetworkMessage();
                }
            });
        }

        /// <summary>
        /// Handles ItemDownloadCompleted event to update AppBar items.
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void DownloadData_ItemDownloadCompleted(object sender, EventArgs e)
        {
            // A paused item keeps its current bar. Any other status rebuilds it, for example to
            // show the stream button after a finished download.
            if (this.dataContext.DownloadData.Status != DownloadStatus.Paused)
            {
                this.ArrangeAppBar();
            }
        }

        /// <summary>
        /// Invoked when Result user control is Loaded
        /// </summary>
        /// <param name="basePage">Representation of BasePhoneApplicationPage</param>
        /// <param name="isBack">Identifies whether isBack navigation or not</param>
        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            // On return the Play text is refreshed because it may depend on progress made while
            // playing.
            if (isBack && this.dataContext != null)
            {
                //// Update the Play button text after clicking Play button ////
                this.dataContext.RaisePropertyChanged("PlayButtonText");
            }

            if (!isBack)
            {
                //// scroll to top ////
                this.EpisodeDetailsScrollViewer.ScrollToVerticalOffset(0);
            }

            base.OnResultUserControlLoaded(basePage, isBack);
        }

        /// <summary>
        /// Handle Buy button click
        /// </summary>
        /// <param name="sender">buy button reference</param>
        /// <param name="e">Event data</param>
        private void Buy_Click(object sender, RoutedEventArgs e)
        {
            string vortexPageActionString = string.Empty;

            this.dataContext.OfferInstanceDetails.SelectedPurchaseType = PurchaseAction.Buy;
            // Kept in a field so it can be run again after sign-in.
            // PurchaseHistoryHelper_DownloadCompleted calls it when the user is signed in and the
            // episode is still not purchased.
            this.purchaseFlowAction = () =>
            {
                UIHelper.NetworkAvailabilityCheck(MainViewModel.Instance.GetStringResource("WP8_VIDEO_CantInitiatePurchaseText"), MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkPurchaseText"), () =>
                {
                    var purchaseOptionsInstance = this.dataContext.GetPurchaseOptionsInstance();
                    
                    // With no buy offer, no purchase starts, but the Buy page action is still
                    // reported. A free offer is ordered as it is; the page closes the overlay the
                    // order opens.
                    if (this.dataContext.IsFreePrePurchased && this.dataContext.FreePurchaseOfferId != null)
                    {
                        PurchaseHelper.PurchaseFreeVideo(this.dataContext.FreePurchaseOfferId, this.dataContext.FreePurchaseSignedOffer, UIHelper.FreeVideoOrdered);
                    }
                    else if (purchaseOptionsInstance.BuyOffer != null)
                    {
                        PurchaseHelper.InitiatePurchase(purchaseOptionsInstance.BuyOffer.DisplayId, purchaseOptionsInstance.BuyOffer.OfferId, purchaseOptionsInstance.BuyOffer.SignedOffer, PurchaseAction.Buy);
                    }

                    //// Send the page action ////
                    vortexPageActionString = "Buy";
                    VortexReporter.SendPageAction(vortexPageActionString);
                });
            };

            if (MainViewModel.Instance.IsAuthenticated)
            {
                this.purchaseFlowAction();
            }
            else
            {
                // Buy stays disabled until the user comes back. OnBackNavigation and Loaded enable
                // it again. The sign-in loads the history, as the sign-in button's does.
                MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() => PurchaseHistoryHelper.LoadPurchaseHistory());
                this.dataContext.IsBuyEnabled = false;
            }
        }

        /// <summary>
        /// Handles Pin AppBar click
        /// </summary>
        /// <param name="sender">button reference</param>
        /// <param name="e">Event data</param>
        private void PinAppBarIconButton_Click(object sender, EventArgs e)
        {
            if (this.dataContext.IsPinnedToTile)
            {
                this.dataContext.IsPinnedToTile = !this.dataContext.IsPinnedToTile;
                this.UpdatePinnedState();
            }
            else
            {
                this.PinnedToTile();
                VortexReporter.SendPageAction("Pin");
            }
        }

        /// <summary>
        /// Function to Pin the app tile to Windows Phone start
        /// </summary>
        private void PinnedToTile()
        {
            ////
            // Medium tile State ////
            ////
            string relativeFileURI = string.Format("/shared/ShellContent/MediumTileBackground{0}.jpg", this.dataContext.Id);
            var pinTileControl = Application.Current.Resources["PinTileControl"] as PinTileControl;
            UIPinHelper.ComposeTileToDisk(relativeFileURI, pinTileControl, this.dataContext.Name, this.dataContext.Image.Value);

            ////
            // Medium back tile State ////
            ////
            relativeFileURI = string.Format("/shared/ShellContent/MediumTileBackBackground{0}.jpg", this.dataContext.Id);
            var pinTileBackControl = Application.Current.Resources["PinTileBackControl"] as PinTileBackControl;
            UIPinHelper.ComposeBackTileToDisk(relativeFileURI, pinTileBackControl, this.dataContext.Name, false);

            // Only the medium tile and its back are composed, so the wide size is turned off.
            this.dataContext.SupportsWideTile = false;

            ////
            // After pin the app tile to Windows Phone start we will have to update the Tile/IsPinnedToTile property to true 
            ////
            this.dataContext.IsPinnedToTile = !this.dataContext.IsPinnedToTile;
            this.UpdatePinnedState();
        }

        /// <summary>
        /// Handle download completion
        /// </summary>
        /// <param name="sender">Event raised Object</param>
        /// <param name="e">Event Data</param>
        private void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            // Removing before adding keeps exactly one subscription. Removing a handler that is
            // not attached does nothing.
            MainViewModel.Instance.DownloadInitiationChanged -= Instance_DownloadInitiationChanged;
            MainViewModel.Instance.DownloadInitiationChanged += Instance_DownloadInitiationChanged;

            this.dataContext.UpdatePurchaseHistoryUIState();

            this.ArrangeAppBar();

            // Replays a Buy that was started before sign-in, unless the refreshed history already
            // shows the episode as purchased.
            if (MainViewModel.Instance.IsAuthenticated && this.purchaseFlowAction != null && !this.dataContext.IsPurchased)
            {
                this.purchaseFlowAction();
            }
        }

        /// <summary>
        /// Handle AppBar arrange
        /// </summary>
        private void ArrangeAppBar()
        {
            //// Remove all the appbar items to start the re-arrangement ////
            this.ClearAppBar();

            // An episode that is not purchased gets an empty, hidden bar with no pin, share or
            // download items.
            if (!this.dataContext.IsPurchased)
            {
                //// Make ApplicationBar Invisible for unpurchased content ///
                if (this.ApplicationBar.IsVisible)
                {
                    this.ApplicationBar.IsVisible = false;
                }

                return;
            }

            //// Add PinAppBarIconButton ////
            this.pinAppBarButton = this.Resources["PinAppBarButton"] as ApplicationBarIconButton;
            this.ApplicationBar.Buttons.Add(this.pinAppBarButton);
            this.UpdatePinnedState();

            //// Rearrange appbar as per the state - download state could be download / pause / queue / start download / resume download / delete download / stream  ////
            switch (this.dataContext.DownloadData.Status)
            {
                case DownloadStatus.None:
                case DownloadStatus.Paused:
                    {
                        // A cancel leaves the bar minimized, so the normal mode is restored when
                        // the download button comes back.
                        if (this.ApplicationBar.Mode == ApplicationBarMode.Minimized)
                        {
                            this.ApplicationBar.Mode = ApplicationBarMode.Default;
                        }

                        this.downloadOrStreamAppBarButton = this.Resources["DownloadButton"] as ApplicationBarIconButton;
                        // The text is set from the localized resource each time, in place of the
                        // literal in XAML.
                        this.downloadOrStreamAppBarButton.Text = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadText");
                        this.ApplicationBar.Buttons.Add(this.downloadOrStreamAppBarButton);
                        break;
                    }

                // While a download is in progress or changing state, only cancel is offered.
                case DownloadStatus.Downloading:
                case DownloadStatus.Start:
                case DownloadStatus.Resume:
                case DownloadStatus.Delete:
                    {
                        this.downloadOrStreamAppBarButton = this.Resources["CancelDownloadButton"] as ApplicationBarIconButton;
                        this.ApplicationBar.Buttons.Add(this.downloadOrStreamAppBarButton);
                        break;
                    }

                // Downloaded means the episode is on the device, so stream offers going back to
                // streaming, which removes the download.
                case DownloadStatus.Downloaded:
                    {
                        this.downloadOrStreamAppBarButton = this.Resources["StreamingButton"] as ApplicationBarIconButton;
                        this.ApplicationBar.Buttons.Add(this.downloadOrStreamAppBarButton);
                        break;
                    }
            }

            //// Add Sharebutton to the appbar ////
            this.shareAppBarButton = this.Resources["ShareButton"] as ApplicationBarIconButton;
            this.ApplicationBar.Buttons.Add(this.shareAppBarButton);

            //// Remove from Collection should be visible only for purchased content ////
            if (this.dataContext.IsActiveInCollection)
            {
                this.pauseOrCancelAppbarMenuItem = this.Resources["RemoveFromCollectionMenuItem"] as ApplicationBarMenuItem;
                this.ApplicationBar.MenuItems.Add(this.pauseOrCancelAppbarMenuItem);
            }

            //// Add navigate to home AppBarMenuItem ////
            this.navigatetoHomeAppbarMenuItem = this.Resources["NavigateToHomeMenuItem"] as ApplicationBarMenuItem;
            this.ApplicationBar.MenuItems.Add(this.navigatetoHomeAppbarMenuItem);

            //// Make ApplicationBar visible only if AppBar items contain ////
            this.ApplicationBar.IsVisible = !MainViewModel.Instance.IsDownloadInitiating;

            // Must run after the pin and home items are created, because it does nothing while
            // either is null.
            HandleAppBarItemsVisibility();
        }

        /// <summary>
        /// Handle AppBar item visibility instead of re-arrangement
        /// </summary>
        private void HandleAppBarItemsVisibility()
        {
            // The pin and home items exist only after ArrangeAppBar has run for purchased content,
            // so calls before that leave the bar as it is.
            if (this.dataContext != null && this.navigatetoHomeAppbarMenuItem != null && this.pinAppBarButton != null)
            {
                if (this.dataContext.IsDetailsAvailable) //// is online
                {
                    // When online, the pin button is passed along with home. When offline, only
                    // home is passed.
                    AppBarHelper.SetOfflineState(this.ApplicationBar, true, new ApplicationBarIconButton[] { this.pinAppBarButton }, this.navigatetoHomeAppbarMenuItem);
                }
                else //// is offline
                {
                    AppBarHelper.SetOfflineState(this.ApplicationBar, false, null, this.navigatetoHomeAppbarMenuItem);
                }
            }
        }

        /// <summary>
        /// Handle AppBar items remove
        /// </summary>
        private void ClearAppBar()
        {
            this.ApplicationBar.Buttons.Clear();
            this.ApplicationBar.MenuItems.Clear();
        }

        /// <summary>
        /// Update Pin states
        /// </summary>
        private void UpdatePinnedState()
        {
            // Called after the pin button is added or the pinned flag changes, so the button
            // matches the tile state.
            UIPinHelper.UpdatePinnedState<EpisodeDetailsViewModel>(this, this.dataContext, this.pinAppBarButton);
        }
    }
}
