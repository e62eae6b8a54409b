namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    /// <summary>
    /// Primary viewmodel for the games hub application.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MainViewModel : ViewModelBase, IAvatarController
    {
        /// <summary>
        /// The name of this component.
        /// </summary>
        private const string ComponentName = "MainViewModel";

        /// <summary>
        /// The property name of the games subtitle.
        /// </summary>
        private const string GamesSubTitleKey = "GamesSubTitle";

        /// <summary>
        /// The property name of the main page title.
        /// </summary>
        private const string MainPageTitleKey = "MainPageTitle";

        /// <summary>
        /// How many times the sign-in state is queried after an account setup.
        /// </summary>
        private const int ReturnFromAccountSetupQueryingLimit = 5;

        /// <summary>
        /// The delay between sign-in state queries after an account setup.
        /// </summary>
        private const int ReturnFromAccountSetupDelayInMilliseconds = 1000;

        private CollectionsViewModel collectionsViewModel;
        private ICommand launchGameMarket;
        private NotificationsViewModel notificationsViewModel;
        private SocialViewModel socialViewModel;
        private SpotlightViewModel spotlightViewModel;
        private ICommand accountSetupCommand;
        private ICommand accountLinkingCommand;
        private int showingPane;
        private bool hasAttemptedAction;
        private bool enabled;

        /// <summary>
        /// Creates a new MainViewModel.
        /// </summary>
        public MainViewModel() : base(useCommandManager: false)
        {
            this.collectionsViewModel = new CollectionsViewModel();
            this.SetupChild(this.collectionsViewModel);

            this.notificationsViewModel = new NotificationsViewModel();
            this.SetupChild(this.notificationsViewModel);

            this.socialViewModel = new SocialViewModel();
            this.SetupChild(this.socialViewModel);

            this.spotlightViewModel = new SpotlightViewModel();
            this.SetupChild(this.spotlightViewModel);
        }

        /// <summary>
        /// Gets a command for launching the game market.
        /// </summary>
        public ICommand LaunchGameMarket
        {
            get
            {
                return this.launchGameMarket ?? (this.launchGameMarket = new DelegateCommand((p) => Container.Instance.Launcher().LaunchMarketFeatured(), null));
            }
        }

        /// <summary>
        /// Gets the set up account command.
        /// </summary>
        public ICommand AccountSetupCommand
        {
            // Built lazily on first get and reused after that; the null second argument means
            // there is no can-execute check.
            get { return this.accountSetupCommand ?? (this.accountSetupCommand = new DelegateCommand(p => this.LaunchAccountSetup(), null)); }
        }

        /// <summary>
        /// Gets the account linking command.
        /// </summary>
        public ICommand AccountLinkingCommand
        {
            get
            {
                return this.accountLinkingCommand ?? (this.accountLinkingCommand = new DelegateCommand((p) => Container.Instance.Launcher().LaunchAccountLinking(), null));
            }
        }

        /// <summary>
        /// Gets or sets view model for xbox collections.
        /// </summary>
        [DataMember(IsRequired = false)]
        public CollectionsViewModel CollectionsViewModel
        {
            get
            {
                return this.collectionsViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.collectionsViewModel, value, "CollectionsViewModel");
            }
        }

        /// <summary>
        /// Gets or sets view model for notification.
        /// </summary>
        [DataMember(IsRequired = false)]
        public NotificationsViewModel NotificationsViewModel
        {
            get
            {
                return this.notificationsViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.notificationsViewModel, value, "NotificationsViewModel");
            }
        }

        /// <summary>
        /// Gets or sets view model for social
        /// </summary>
        [DataMember]
        public SocialViewModel SocialViewModel
        {
            get
            {
                return this.socialViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.socialViewModel, value, "SocialViewModel");
            }
        }

        /// <summary>
        /// Gets or sets view model for spotlights
        /// </summary>
        [DataMember(IsRequired = false)]
        public SpotlightViewModel SpotlightViewModel
        {
            get
            {
                return this.spotlightViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.spotlightViewModel, value, "SpotlightViewModel");
            }
        }

        /// <summary>
        /// Gets the message to be displayed in the collections header.
        /// </summary>
        public string GamesSubTitle
        {
            get
            {
                return this.ShowXboxGames
                            ? GamesHub.Resource.Resource.Collections_XboxGamesSubtitle
                            : GamesHub.Resource.Resource.MainPage_CollapsedCollectionTitle;
            }
        }

        /// <summary>
        /// Gets the main page title string.
        /// </summary>
        public string MainPageTitle
        {
            get
            {
                // Before Activate, and after DeActivate, the title is empty rather than the
                // collapsed title.
                if (!this.enabled)
                {
                    return string.Empty;
                }

                return this.ShowXboxGames
                            ? GamesHub.Resource.Resource.MainPage_Title
                            : GamesHub.Resource.Resource.MainPage_CollapsedTitle;
            }
        }

        /// <summary>
        /// Gets a value indicating whether or not the social viewmodel has no avatar.
        /// </summary>
        public bool HasNoAvatar
        {
            get
            {
                return this.socialViewModel.HasNoAvatar;
            }
        }

        /// <summary>
        /// Gets or sets the active pane in the ProfilePage panorama
        /// </summary>
        [DataMember(IsRequired = false)]
        public int ShowingPane
        {
            get
            {
                return this.showingPane;
            }

            set
            {
                this.showingPane = value;
                // Setting the pane also moves the social panorama, including when the value is
                // restored from serialized state.
                this.SocialViewModel.SetPanoramaIndex(value);
            }
        }

        /// <summary>
        ///  Gets a new value indicating whether or not the account state requires sign-in.
        /// </summary>
        private static bool AccountStateRequiresSignIn
        {
            get
            {
                return (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.AccountSignInRequired) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.UpdateRequired) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.Throttled) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.AccountInvalidCategory) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.DeviceBanned) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.AgeVerificationRequired) ||
                    (Container.Instance.TokenManager().AccountStatus == XboxAccountStatus.TermsOfUseRequired);
            }
        }

        /// <summary>
        ///  Gets a new value indicating whether or not to show xbox collections.
        /// </summary>
        private bool ShowXboxGames
        {
            get
            {
                // Until the localization service is initialized, Xbox games are shown by default;
                // once it is, only supported regions show them. Nothing shows while not enabled.
                return this.enabled && (Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive ||
                    (!Container.Instance.LocalizationService().IsLocalizationServiceInitialized));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the xbox account set up process was launched.
        /// </summary>
        private bool AccountSetupWasLaunched { get; set; }

        /// <summary>
        /// The method used to launch the settings page.
        /// </summary>
        /// <param name="sender">The object that sent this request.</param>
        /// <param name="e">The event arguments associated with this request.</param>
        public static void LaunchSettings(object sender, EventArgs e)
        {
            Container.Instance.Conductor().NavigateToSettings();
        }

        /// <summary>
        /// Called when the account status changes.
        /// </summary>
        public void AccountStatusChanged()
        {
            this.Refresh(null, null);
        }

        /// <summary>
        /// Called prior to xbox auth level up.
        /// </summary>
        public void PreXboxAuth()
        {
            this.AccountSetupWasLaunched = true;
        }

        /// <summary>
        /// Method that sets up the avatar renderer.
        /// </summary>
        /// <param name="avatarSceneSource">The avatar scene source, either Profile or Edit.</param>
        public void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            this.SocialViewModel.SetupAvatar(avatarSceneSource);
        }

        /// <summary>
        /// Method that cleans up the avatar renderer.
        /// </summary>
        public void CleanupAvatar()
        {
            this.SocialViewModel.CleanupAvatar();
        }

        /// <summary>
        /// Indicates that this viewmodel has been refreshed.
        /// Resets the flag recording whether the account error
        /// action has already been attempted.
        /// </summary>
        /// <param name="sender">The object making the request.</param>
        /// <param name="e">The event arguments.</param>
        public void Refresh(object sender, EventArgs e)
        {
            // Resetting the flag before the children refresh lets a new account error from this
            // round run AccountErrorAction again.
            this.hasAttemptedAction = false;
            this.CollectionsViewModel.ManualRefreshCommand.Execute(null);
            this.NotificationsViewModel.ManualRefreshCommand.Execute(null);
            this.SocialViewModel.ManualRefreshCommand.Execute(null);
            this.SpotlightViewModel.ManualRefreshCommand.Execute(null);
        }

        /// <summary>
        /// Sets the children of this viewmodel to active.
        /// </summary>
        public override async void Activate()
        {
            base.Activate();
            // enabled must be set before the title notifications so bindings read the active
            // values.
            this.enabled = true;
            this.NotifyPropertyChanged(GamesSubTitleKey);
            this.NotifyPropertyChanged(MainPageTitleKey);

            // Subscribed here and removed in DeActivate. Repeated Activate calls without
            // DeActivate would add duplicate handlers.
            Container.Instance.LocalizationService().XblSupportedCountriesUpdated += this.OnXblSupportedCountriesUpdated;

            this.collectionsViewModel.ShowCollection = true;
            this.collectionsViewModel.Activate();
            // Collections is awaited before the other sections are enabled, so the collection
            // shows first. Each await can resume after DeActivate has already run.
            await this.collectionsViewModel.CollectionVisibleTask;
            await Container.Instance.InitializationManager().GameFoundationReady;
            await this.WaitForAccountStatusToUpdate();

            if (!this.enabled)
            {
                return;
            }

            // This must be called after the initial 'waiting for account status update' 
            // otherwise we run the risk of displaying the contoso who? screen.
            this.socialViewModel.Enable();
            this.socialViewModel.Activate();

            this.notificationsViewModel.Enable();
            this.notificationsViewModel.Activate();

            this.spotlightViewModel.Enable();
            this.spotlightViewModel.Activate();
        }

        /// <summary>
        /// Frees up the memory for this viewmodel.
        /// </summary>
        public override void DeActivate()
        {
            // Unsubscribes before the children are deactivated, so a region update cannot reach
            // children that are already inactive.
            Container.Instance.LocalizationService().XblSupportedCountriesUpdated -= this.OnXblSupportedCountriesUpdated;
            this.enabled = false;

            this.collectionsViewModel.DeActivate();
            this.notificationsViewModel.DeActivate();
            this.socialViewModel.DeActivate();
            this.spotlightViewModel.DeActivate();
            base.DeActivate();
        }

        /// <summary>
        /// Launches the Account Setup UX.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Guarding against unknown exceptions")]
        private void LaunchAccountSetup()
        {
            // Statuses listed in AccountStateRequiresSignIn go straight to account setup; any
            // other status goes to the account status manager's error handling.
            if (AccountStateRequiresSignIn)
            {
                try
                {
                    // PreXboxAuth marks that setup ran, so the next Activate waits for sign-in;
                    // AccountStatusChanged refreshes every section.
                    Container.Instance.Launcher().LaunchAccountSetup(() => this.PreXboxAuth(), () => this.AccountStatusChanged());
                }
                catch (Exception)
                {
                    // eat error
                }
            }
            else
            {
                Container.Instance.AccountStatusManager().CheckAndHandleAccountError(true, null, () => this.PreXboxAuth(), () => this.AccountStatusChanged());
            }
        }

        /// <summary>
        /// Method that is invoked when the supported countries are updated.
        /// This refreshes the collections and tries to authenticate if necessary.
        /// </summary>
        private void OnXblSupportedCountriesUpdated()
        {
            this.NotifyPropertyChanged(GamesSubTitleKey);
            this.NotifyPropertyChanged(MainPageTitleKey);

            // Titles are re-raised first because ShowXboxGames depends on region support, then
            // collections and section visibility follow the new region.
            this.CollectionsViewModel.TryRefreshForRegionChange();

            this.UpdateChildVisibility();
        }

        /// <summary>
        /// Performs the account error state action, setting hasAttemptedAction to true.
        /// </summary>
        private void AccountErrorAction()
        {
            // Only the first account error reported after a Refresh triggers the social refresh;
            // later reports from other children are ignored until Refresh resets the flag.
            if (!hasAttemptedAction)
            {
                hasAttemptedAction = true;
                this.SocialViewModel.RefreshForAccountErrorState();

                this.UpdateChildVisibility();
            }
        }

        /// <summary>
        /// Method that sets up the specific viewmodel with the
        /// specific delegates to obtain an avatar.
        /// </summary>
        /// <param name="viewModel">The viewmodel being set up.</param>
        private void SetupChild(GamesHubViewModelBase viewModel)
        {
            // All four children get the same callbacks, so an account error or status change from
            // any section is handled once, here.
            viewModel.IsRootViewModel = true;
            viewModel.PostAccountErrorHandledAction = new Action(() => this.AccountErrorAction());
            viewModel.PreXboxAuth = new Action(() => this.PreXboxAuth());
            viewModel.AccountStatusChanged = new Action(() => this.AccountStatusChanged());
        }

        /// <summary>
        /// Waits until the account status has been updated.
        /// </summary>
        /// <returns>A task for completion.</returns>
        private async Task WaitForAccountStatusToUpdate()
        {
            var tokenManager = Container.Instance.TokenManager();

            // A setup launched through PreXboxAuth gets a blocking wait that polls until signed
            // in; otherwise only one delayed background poll runs. The flag is cleared first so
            // each setup is waited on once.
            if (this.AccountSetupWasLaunched)
            {
                this.AccountSetupWasLaunched = false;

                if (!tokenManager.IsXboxAccountSetUpAndSignedIn)
                {
                    // The blocking wait is hidden after the await, even when
                    // WaitForSignedInStateAsync throws.
                    Container.Instance.UIInterruptService().ShowBlockingWait(GamesHub.Resource.Resource.NetworkStatusIndicator_Loading, 0);
                    try
                    {
                        await this.WaitForSignedInStateAsync();
                    }
                    finally
                    {
                        Container.Instance.UIInterruptService().HideBlockingWait();
                    }
                }
            }
            else
            {
                if (!tokenManager.IsXboxAccountSetUpAndSignedIn)
                {
                    await Task.Delay(ReturnFromAccountSetupDelayInMilliseconds);
                    // Not awaited (async void wrapper), so Activate does not stall here when no
                    // setup was launched; child visibility is updated later, when the polling
                    // ends.
                    this.WaitForSignedInState();
                }
            }
        }

        /// <summary>
        /// Async wrapper for the wait for signed-in state call so we can await.
        /// </summary>
        /// <returns>A task for completion.</returns>
        private async Task WaitForSignedInStateAsync()
        {
            var tokenManager = Container.Instance.TokenManager();
            var initializationManager = Container.Instance.InitializationManager();

            // We wait to try to get the tokens a few times if we've just done an account setup.
            // This is mainly because most of the time AAD is slow to reflect the changed account back
            // to us, so doing this helps accomodate that.
            int retryCount = 0;
            int maxRetryCount = ReturnFromAccountSetupQueryingLimit;
            // Polls at most 5 times, 1000 ms apart, so the wait is bounded near 5 seconds plus the
            // ReAuthenticate time. It stops early once signed in, and it never throws when the
            // limit is reached; visibility is updated either way.
            while (retryCount < maxRetryCount && !tokenManager.IsXboxAccountSetUpAndSignedIn)
            {
                await Task.Delay(ReturnFromAccountSetupDelayInMilliseconds);
                await initializationManager.ReAuthenticate();
                ++retryCount;
            }

            this.UpdateChildVisibility();
        }

        /// <summary>
        /// Method that waits for the signed in state to update the viewmodel accordingly.
        /// </summary>
        private async void WaitForSignedInState()
        {
            await this.WaitForSignedInStateAsync();
        }

        /// <summary>
        /// Updates the visibility of child view models.
        /// </summary>
        private void UpdateChildVisibility()
        {
            this.NotificationsViewModel.RefreshVisibility();
            this.SocialViewModel.RefreshVisibility();
            this.SpotlightViewModel.RefreshVisibility();
        }
    }
}
