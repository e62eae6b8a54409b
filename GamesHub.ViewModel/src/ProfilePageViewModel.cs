namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHubNative;
    using Toolkit.Common;
    
    /// <summary>
    /// Serialized with an empty namespace; only ShowingPivot is a data member, so the achievements
    /// child, commands and avatar state are rebuilt after a tombstone rather than restored.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ProfilePageViewModel : GamesHubViewModelBase, IAvatarController
    {
        /// <summary>
        /// Component name for the tombstone.
        /// </summary>
        private const string ComponentName = "ProfilePageViewModel";

        /// <summary>
        /// The Gold membership level string
        /// </summary>
        private const string MembershipLevelGoldString = "Gold";

        /// <summary>
        /// URL used in order to upgrade account
        /// </summary>
        private const string UpgradeAccountUrl = "https://live.xbox.com/subscriptions?skin=WP";

        /// <summary>
        /// The binding name for notifications when XboxLiveAccount changes
        /// </summary>
        private const string AccountUpgradableBindingName = "IsAccountUpgradable";

        /// <summary>
        /// Store the GameAchievementsViewModel associated with this game details
        /// </summary>
        private GameAchievementsViewModel gameAchievementsViewModel;

        /// <summary>
        /// The command delegator for NavigateToBiography.
        /// </summary>
        private ICommand navigateToBiography;

        /// <summary>
        /// The command delegator for NavigateToEditProfile.
        /// </summary>
        private ICommand navigateToEditProfile;

        /// <summary>
        /// The command delegator for OpenAvatarEditor.
        /// </summary>
        private ICommand openAvatarEditor;

        /// <summary>
        /// The command delegator for OpenUpgradeAccountUrl.
        /// </summary>
        private ICommand openUpgradeAccountUrl;

        /// <summary>
        /// Avatar scene source.
        /// </summary>
        private GamesHubSceneSource sceneSource;

        /// <summary>
        /// Indicates whether user's avatar is null
        /// </summary>
        private bool hasNoAvatar;

        /// <summary>
        /// Indicator if an attempted action as occurred and should navigate back
        /// from this page.
        /// </summary>
        private bool hasAttemptedAction;
        
        /// <summary>
        /// Initializes a new instance of the ProfilePageViewModel class.
        /// </summary>
        public ProfilePageViewModel()
            : base(checkNetworkAvailability: false)
        {
            // The achievements child is bound to the gamer tag read at construction; a later
            // change of CurrentGamer does not reach it.
            this.gameAchievementsViewModel = new GameAchievementsViewModel(this.CurrentGamer.GamerTag);
            // The child and this page share one handler, so whichever reports an account error
            // first unwinds the stack and the other is ignored.
            this.gameAchievementsViewModel.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigation();
            this.RegisterChild(this.gameAchievementsViewModel);

            // Registered after the child so both error paths lead to the same guarded
            // AccountErrorNavigation.
            this.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigation();
        }

        /// <summary>
        /// Initializes a new instance of the ProfilePageViewModel class.
        /// </summary>
        /// <param name="initialShowingPivot">The initial pivot item to be shown on the page. "0" is achievements, "1" is games</param>
        public ProfilePageViewModel(uint initialShowingPivot)
            : this()
        {
            // Set after the parameterless constructor has built the achievements child; 0 shows
            // achievements, 1 shows games.
            this.ShowingPivot = initialShowingPivot;
        }

        /// <summary>
        /// Gets or sets Which SmartGlassPivotView Item is to be shown. 0 is achievements, 1 is games
        /// </summary>
        [DataMember]
        public uint ShowingPivot { get; set; }

        /// <summary>
        /// Gets the current gamer.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                // Read fresh on every access, so bindings always see the gamer currently held by
                // the container rather than a cached copy.
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// Gets the GameAchievements View Model for the pivot item
        /// </summary>
        public GameAchievementsViewModel GameAchievementsViewModel
        {
            get
            {
                return this.gameAchievementsViewModel;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current user can upgrade their account
        /// </summary>
        public bool IsAccountUpgradable
        {
            get
            {
                // Upgradable only when the membership level is not "Gold" (compared
                // case-insensitively) and the region sells Gold; a null level counts as not Gold.
                return !string.Equals(this.CurrentGamer.MembershipLevel, MembershipLevelGoldString, StringComparison.OrdinalIgnoreCase) &&
                       Container.Instance.LocalizationService().CurrentRegionSupportsXboxGoldSubscriptions;
            }
        }

        /// <summary>
        /// Gets the command for navigate to biography.
        /// </summary>
        public ICommand NavigateToBiography
        {
            get
            {
                if (this.navigateToBiography == null)
                {
                    // Created once on first access and reused, so bindings always receive the same
                    // command instance.
                    this.navigateToBiography = new DelegateCommand(
                        (object p) =>
                        {
                            Container.Instance.Conductor().NavigateToBiographyDetails(this.CurrentGamer.GamerTag);
                        });
                }

                return this.navigateToBiography;
            }
        }

        /// <summary>
        /// Gets the command for navigate to Edit Profile
        /// </summary>
        public ICommand NavigateToEditProfile
        {
            get
            {
                if (this.navigateToEditProfile == null)
                {
                    this.navigateToEditProfile = new DelegateCommand(
                        (object p) =>
                        {
                            Container.Instance.Conductor().NavigateToEditBiography();
                        });
                }

                return this.navigateToEditProfile;
            }
        }

        /// <summary>
        /// Open Avatar Editor command
        /// </summary>
        public ICommand OpenAvatarEditor
        {
            get
            {
                if (this.openAvatarEditor == null)
                {
                    this.openAvatarEditor = new DelegateCommand(
                        (object p) =>
                        {
                            Container.Instance.Launcher().LaunchAvatarEditor();
                        });
                }

                return this.openAvatarEditor;
            }
        }

        /// <summary>
        /// Gets the command for Opening UpgradeAccountUrl
        /// </summary>
        public ICommand OpenUpgradeAccountUrl
        {
            get
            {
                if (this.openUpgradeAccountUrl == null)
                {
                    this.openUpgradeAccountUrl = new DelegateCommand(
                       (object p) =>
                       {
                           // The format string has no placeholders, so this returns the URL
                           // unchanged.
                           OpenUrl(string.Format(CultureInfo.CurrentCulture, UpgradeAccountUrl));
                       });
                }

                return this.openUpgradeAccountUrl;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the user has no avatar associated with them.
        /// </summary>
        public bool HasNoAvatar
        {
            get
            {
                return this.hasNoAvatar;
            }

            set
            {
                this.SetPropertyValue(ref this.hasNoAvatar, value, "HasNoAvatar");
            }
        }

        /// <summary>
        /// Sets the avatar scene source and initalized the animation
        /// </summary>
        /// <param name="avatarSceneSource">Avatar scene source</param>
        public void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            this.sceneSource = avatarSceneSource;
            // If the gamer is not loaded yet, this does nothing; PopulateFromCurrentData calls
            // RefreshAvatar again once loading finishes.
            this.RefreshAvatar();
        }

        /// <summary>
        /// Cleans up the avatar scene source and animation
        /// </summary>
        public void CleanupAvatar()
        {
            // Clearing the source makes a RefreshAvatar that is still running skip loading the
            // scene after its await.
            this.sceneSource = null;
        }

        /// <summary>
        /// Activate to start data refresh and state resetting.
        /// </summary>
        public override void Activate()
        {
            // Raised once before subscribing so bindings pick up the region's current Gold
            // support, even if the event fired while the page was inactive.
            this.OnGoldSupportedCountriesUpdated();
            base.Activate();
            // Subscribed on every Activate and removed in DeActivate; the two calls must stay
            // paired, or the handler is added twice.
            Container.Instance.LocalizationService().GoldSupportedCountriesUpdated +=
                this.OnGoldSupportedCountriesUpdated;
        }

        /// <summary>
        /// Navigate away to clean up.
        /// </summary>
        public override void DeActivate()
        {
            Container.Instance.LocalizationService().GoldSupportedCountriesUpdated -=
                this.OnGoldSupportedCountriesUpdated;
            base.DeActivate();
        }

        /// <summary>
        /// Refresh the state after deserializing from the tombstone.
        /// </summary>
        /// <returns>
        /// Returns task to be awaited
        /// </returns>
        protected override async System.Threading.Tasks.Task<bool> PopulateFromCurrentData()
        {
            ICurrentGamer currentGamerManager = Container.Instance.CurrentGamer();
            // Returning false when the gamer is not loaded leaves the avatar unset and reports
            // that no data was populated.
            bool currentGamerLoaded = await currentGamerManager.IsGamerLoaded;
            
            if (currentGamerLoaded)
            {
                this.RefreshAvatar();
            }

            return currentGamerLoaded;
        }

        /// <summary>
        /// Refresh the data associated with this entity.
        /// </summary>
        /// <param name="forceRefresh">True to force a remote update, false otherwise.</param>
        /// <returns>
        /// Returns task to be awaited
        /// </returns>
        protected override System.Threading.Tasks.Task<bool> Refresh(bool forceRefresh)
        {
            ICurrentGamer currentGamerManager = Container.Instance.CurrentGamer();
            // Only the gamer is refreshed here; the achievements child is registered with the base
            // and refreshes on its own.
            return currentGamerManager.RefreshGamer(forceRefresh);
        }

        /// <summary>
        /// Launches the URL.
        /// </summary>
        /// <param name="url">The URL to launch.</param>
        private static void OpenUrl(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Container.Instance.Launcher().LaunchWebUrl(new Uri(url));
            }
        }

        /// <summary>
        /// Navigate back when error occurs to avoid ending up at blank home
        /// </summary>
        private void AccountErrorNavigation()
        {
            // The flag is never reset, so the navigation stack is unwound at most once for the
            // life of this instance.
            if (!this.hasAttemptedAction)
            {
                this.hasAttemptedAction = true;
                Container.Instance.Conductor().UnwindNavigationStack(true);
            }
        }

        /// <summary>
        /// Sets the avatar to display on the profile.
        /// </summary>
        private async void RefreshAvatar()
        {
            // Must run on the UI thread because it sets a bound property and drives the scene
            // source.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // No scene attached yet; SetupAvatar calls this again once a source is supplied.
            if (this.sceneSource == null)
            {
                return;
            }

            bool currentGamerLoaded = await Container.Instance.CurrentGamer().IsGamerLoaded;
            if (!currentGamerLoaded)
            {
                return;
            }
            
            try
            {
                AvatarManifestManager avatarMnager = Container.Instance.ModelManagerService().AvatarManifestManager;
                byte[] avatarVisualBinary = await avatarMnager.GetCurrentBinaryData(string.Empty, true, this.sceneSource);
                // A null binary means the gamer has no avatar; the view shows its placeholder
                // instead of the scene.
                this.HasNoAvatar = avatarVisualBinary == null;
                // The scene source is checked again because CleanupAvatar may have cleared it
                // during the awaits.
                if (!this.HasNoAvatar && this.sceneSource != null)
                {
                    this.sceneSource.LoadProfileScene(avatarVisualBinary, false, false, true);
                    this.sceneSource.ProfileScenePivotVisible();
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Notify that IsAccountUpgradable might have changed
        /// </summary>
        private void OnGoldSupportedCountriesUpdated()
        {
            // The only notification for IsAccountUpgradable; the property is computed and raises
            // no change of its own.
            this.NotifyPropertyChanged(AccountUpgradableBindingName);
        }
    }
}
