namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Input;
    using Contracts;
    using Model;
    using GamesHubNative;
    using Toolkit.Common;
    using ContainerExtensions = GamesHub.Contracts.ContainerExtensions;
    using ModelContainerExtensions = GamesHub.Model.ContainerExtensions;
    using DelegateCommand = Toolkit.Common.DelegateCommand;

    /// <summary>
    /// The you profile page view model.
    /// </summary>
    [DataContract(Namespace = "")]
    public class YouProfilePageViewModel : GamesHubViewModelBase, IAvatarController
    {
        /// <summary>
        /// The component name for telemetry service.
        /// </summary>
        private const string ComponentName = "YouProfilePageViewModel";

        /// <summary>
        /// Delegate method for friend actions.
        /// </summary>
        /// <param name="locale">Locale of the gamer</param>
        /// <returns>Task of the request</returns>
        private delegate Task CallbackFriendAction(string locale);

        /// <summary>
        /// The friendship status.
        /// </summary>
        private FriendState friendshipStatus;

        /// <summary>
        /// The accept request command.
        /// </summary>
        private ICommand acceptRequest;

        /// <summary>
        /// The add friend command.
        /// </summary>
        private ICommand addFriend;

        /// <summary>
        /// The cancel request command.
        /// </summary>
        private ICommand cancelRequest;

        /// <summary>
        /// The decline request command.
        /// </summary>
        private ICommand declineRequest;

        /// <summary>
        /// The remove friend command.
        /// </summary>
        private ICommand removeFriend;

        /// <summary>
        /// The navigate to biography command.
        /// </summary>
        private ICommand navigateToBiography;

        /// <summary>
        /// The navigate to game details command.
        /// </summary>
        private ICommand navigateToGameDetails;

        /// <summary>
        /// The navigate to send message page command.
        /// </summary>
        private ICommand navigateToSendMessagePage;

        /// <summary>
        /// The show shared visibility.
        /// </summary>
        private Visibility showSharedVisibility;

        /// <summary>
        /// The show not shared visibility.
        /// </summary>
        private Visibility showNotSharedVisibility;

        /// <summary>
        /// the compare game achievements view model.
        /// </summary>
        private CompareGameAchievementsViewModel compareAchievementsViewModel;

        /// <summary>
        /// The you gamer profile.
        /// </summary>
        private ProfileEx youGamer;

        /// <summary>
        /// the value for if the youGamer has no avatar.
        /// </summary>
        private bool hasNoAvatar;

        /// <summary>
        /// the value of if the account error navigation has been attempted yet
        /// </summary>
        private bool hasAttemptedAction;

        /// <summary>
        /// Initializes a new instance of the <see cref="YouProfilePageViewModel" /> class.
        /// </summary>
        /// <param name="gamertag">The gamertag.</param>
        /// <exception cref="System.ArgumentNullException">gamertag cannot be null</exception>
        public YouProfilePageViewModel(string gamertag) : base(false)
        {
            // Check the parameters.
            if (string.IsNullOrWhiteSpace(gamertag))
            {
                throw new ArgumentNullException("gamertag");
            }

            // Setup the property values.
            this.CompareAchievementsViewModel = new CompareGameAchievementsViewModel(gamertag);
            // Both this page and the compare view model share one handler, so an account error
            // from either unwinds navigation at most once.
            this.CompareAchievementsViewModel.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigation();
            this.NavigateToMainPageOnAccoutErrorAction = () => this.AccountErrorNavigation();
        }

        /// <summary>
        /// Gets or sets the showing pivot.
        /// </summary>
        [DataMember]
        public uint ShowingPivot { get; set; }

        /// <summary>
        /// Gets or sets the friendship status.
        /// </summary>
        public FriendState FriendshipStatus
        {
            get
            {
                return this.friendshipStatus;
            }

            set
            {
                this.SetPropertyValue(ref this.friendshipStatus, value, "FriendshipStatus");
                // Visibility depends on both the sharing setting and the friendship state, so it
                // is recomputed every time the friendship status is set.
                this.UpdateProfileVisibility();
                // ShowExtendedProfile is computed from FriendshipStatus, so bindings must be told
                // it changed too.
                this.NotifyPropertyChanged("ShowExtendedProfile");
            }
        }

        /// <summary>
        /// Gets the you gamer profile.
        /// </summary>
        public ProfileEx YouGamer
        {
            get
            {
                return this.youGamer;
            }

            private set
            {
                this.SetPropertyValue(ref this.youGamer, value, "YouGamer");
            }
        }

        /// <summary>
        /// Gets or sets the show not shared visibility.
        /// </summary>
        public Visibility ShowNotSharedVisibility
        {
            get
            {
                return this.showNotSharedVisibility;
            }

            set
            {
                this.SetPropertyValue(ref this.showNotSharedVisibility, value, "ShowNotSharedVisibility");
            }
        }

        /// <summary>
        /// Gets or sets the show shared visibility.
        /// </summary>
        public Visibility ShowSharedVisibility
        {
            get
            {
                return this.showSharedVisibility;
            }

            set
            {
                this.SetPropertyValue(ref this.showSharedVisibility, value, "ShowSharedVisibility");
            }
        }

        /// <summary>
        /// Gets the state of the recent games.
        /// </summary>
        public ViewModelState RecentGamesState
        {
            get
            {
                // A loaded profile with a null or empty recent games list reports Error so the
                // view shows the empty state; with no profile loaded the page state is used as is.
                if (this.YouGamerHasNoRecentGames())
                {
                    return ViewModelState.ErrorState;
                }

                return this.CurrentState;
            }
        }

        /// <summary>
        /// Gets a value indicating whether show extended profile. Checks only if Profile data is
        /// allowed to share based on settings.
        /// </summary>
        public bool ShowExtendedProfile
        {
            get
            {
                // Extended data is shown only once the page has valid content and the profile is shared
                // with everyone, or with friends only while this user is a friend.
                return this.CurrentState == ViewModelState.ValidContentState 
                    && (this.IsYouProfileSharedWithMeAsFriend() || this.IsYouProfileSharedWithEveryone());
            }
        }

        /// <summary>
        /// Gets the you gamer tag
        /// </summary>
        public string YouGamerTag
        {
            get
            {
                return this.CompareAchievementsViewModel.GamerTag;
            }
        }

        /// <summary>
        /// Gets the accept request command.
        /// </summary>
        public ICommand AcceptRequest
        {
            get
            {
                return this.acceptRequest ?? (this.acceptRequest = new DelegateCommand((object p) => this.PerformAcceptFriendRequest()));
            }
        }

        /// <summary>
        /// Gets the add friend.
        /// </summary>
        public ICommand AddFriend
        {
            get
            {
                return this.addFriend ?? (this.addFriend = new DelegateCommand((object p) => this.PerformAddFriendRequest()));
            }
        }

        /// <summary>
        /// Gets the cancel request command.
        /// </summary>
        public ICommand CancelRequest
        {
            get
            {
                return this.cancelRequest ?? (this.cancelRequest = new DelegateCommand(async (object p) =>
                {
                    // Cancelling a pending request sends the same remove call as removing a
                    // friend; only the confirmation text differs.
                    bool okSelected = await ContainerExtensions.MessageBoxManager(Container.Instance).Show(Resource.Resource.YouProfilePage_CancelFriendRequestMessage, Resource.Resource.YouProfilePage_ChangeFriendshipMessageTitle, Resource.Resource.YouProfilePage_YesReply, Resource.Resource.YouProfilePage_NoReply, MessageBoxPriority.High);
                    if (okSelected)
                    {
                        this.PerformRemoveFriendRequest();
                    }
                }));
            }
        }

        /// <summary>
        /// Gets the decline request.
        /// </summary>
        public ICommand DeclineRequest
        {
            get
            {
                return this.declineRequest ?? (this.declineRequest = new DelegateCommand(async (object p) =>
                {
                    bool okSelected = await ContainerExtensions.MessageBoxManager(Container.Instance).Show(Resource.Resource.YouProfilePage_DeclineFriendRequestMessage, Resource.Resource.YouProfilePage_ChangeFriendshipMessageTitle, Resource.Resource.YouProfilePage_YesReply, Resource.Resource.YouProfilePage_NoReply, MessageBoxPriority.High);
                    if (okSelected)
                    {
                        // Declining is not routed through the child-account check, unlike accept
                        // and add.
                        this.PerformDeclineFriendRequest();
                    }
                }));
            }
        }

        /// <summary>
        /// Gets the remove friend.
        /// </summary>
        public ICommand RemoveFriend
        {
            get
            {
                return this.removeFriend ?? (this.removeFriend = new DelegateCommand(async (object p) =>
                {
                    bool okSelected = await ContainerExtensions.MessageBoxManager(Container.Instance).Show(Resource.Resource.YouProfilePage_RemoveFriendMessage, Resource.Resource.YouProfilePage_ChangeFriendshipMessageTitle, Resource.Resource.YouProfilePage_YesReply, Resource.Resource.YouProfilePage_NoReply, MessageBoxPriority.High);
                    if (okSelected)
                    {
                        this.PerformRemoveFriendRequest();
                    }
                }));
            }
        }

        /// <summary>
        /// Gets the navigate to biography.
        /// </summary>
        public ICommand NavigateToBiography
        {
            get
            {
                return this.navigateToBiography ?? (this.navigateToBiography = new DelegateCommand(p => ContainerExtensions.Conductor(Container.Instance).NavigateToBiographyDetails(this.YouGamerTag)));
            }
        }

        /// <summary>
        /// Gets the navigate to game details.
        /// </summary>
        public ICommand NavigateToGameDetails
        {
            get
            {
                return this.navigateToGameDetails ?? (this.navigateToGameDetails = new DelegateCommand((object p) => LaunchGameDetails(p)));
            }
        }

        /// <summary>
        /// Gets the navigate to send message page.
        /// </summary>
        public ICommand NavigateToSendMessagePage
        {
            get
            {
                return this.navigateToSendMessagePage ?? (this.navigateToSendMessagePage = new DelegateCommand((object p) => this.LaunchSendMessagePage()));
            }
        }

        /// <summary>
        /// Gets the not shared message.
        /// </summary>
        public string NotSharedMessage
        {
            get
            {
                // An empty message is returned when no profile is loaded or the profile is shared,
                // so the view shows no text.
                if (this.YouGamer != null)
                {
                    if (this.YouGamer.ShowGamerProfile == ProfileSharing.Blocked)
                    {
                        return string.Format(CultureInfo.CurrentCulture, Resource.Resource.YouProfilePage_BlockedProfileNotSharedMessage, this.YouGamerTag);
                    }
                    else if (this.YouGamer.ShowGamerProfile == ProfileSharing.FriendsOnly && this.FriendshipStatus != FriendState.Friend)
                    {
                        return string.Format(CultureInfo.CurrentCulture, Resource.Resource.YouProfilePage_ProfileNotSharedWithNonFriendsMessage, this.YouGamerTag);
                    }
                }

                return string.Empty;
            }
        }

        /// <summary>
        /// Gets or sets the compare achievements viewmodel.
        /// </summary>
        [DataMember]
        public CompareGameAchievementsViewModel CompareAchievementsViewModel
        {
            get
            {
                return this.compareAchievementsViewModel;
            }

            set
            {
                this.SetPropertyValue(ref this.compareAchievementsViewModel, value, "CompareAchievementsViewModel");
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the you gamer has no avatar.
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
        /// The method to refresh you avatar.
        /// </summary>
        /// <param name="avatarSceneSource">GamesHubSceneSource containing an avatar renderer</param>
        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            // The avatar is optional; any failure while loading it is swallowed so the rest of the
            // page still loads, and HasNoAvatar keeps its previous value.
            if (avatarSceneSource == null)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }

            // Check if there is a gamertag
            if (!string.IsNullOrWhiteSpace(this.YouGamerTag))
            {
                // Attempt to get the avatar.
                try
                {
                    AvatarManifestManager avatarManagerWin8 = ModelContainerExtensions.ModelManagerService(Container.Instance).AvatarManifestManager;
                    var avatar = await avatarManagerWin8.GetCurrentBinaryData(this.YouGamerTag, false, avatarSceneSource);

                    // A null avatar means the gamer has none; the scene is only loaded when data
                    // came back.
                    this.HasNoAvatar = avatar == null;
                    if (!this.HasNoAvatar)
                    {
                        avatarSceneSource.LoadProfileScene(avatar, false, false, true);
                        avatarSceneSource.ProfileScenePivotVisible();
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Cleans up the avatar renderer memory.
        /// </summary>
        public void CleanupAvatar()
        {
        }    

        /// <summary>
        /// The activate.
        /// </summary>
        public override void Activate()
        {
            base.Activate();

            // Make sure the you Achievements are comparingly up to date;.
            this.CompareAchievementsViewModel.Activate();
        }

        /// <summary>
        /// The override method for handling the current state property change.
        /// </summary>
        protected override void OnCurrentStateChanged()
        {
            base.OnCurrentStateChanged();

            // Both properties derive from CurrentState, so bindings are refreshed whenever the
            // state changes.
            this.NotifyPropertyChanged("RecentGamesState");
            this.NotifyPropertyChanged("ShowExtendedProfile");
        }

        /// <summary>
        /// Populate this view model from current data. If there is no such data, then it initiates refresh.
        /// </summary>
        /// <returns>
        /// The System.Threading.Tasks.Task.
        /// </returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            Predicate<Friend> predicate = null;

            // you profile manager
            YouProfileManager youProfileManager = ModelContainerExtensions.ModelManagerService(Container.Instance).YouProfileManager;
            // Only cached data is read here; a null result returns false so the base class can
            // start a refresh.
            var youGamerProfile = youProfileManager.GetCurrentData(this.YouGamerTag);

            if (youGamerProfile != null)
            {
                this.YouGamer = youGamerProfile;

                // Also check this profile's friendship status with the gamer.
                var allFriendList = await ModelContainerExtensions.ModelManagerService(Container.Instance).FullFriendListManager.GetCurrentData();

                Friend youGamerFriend = null;
                if (allFriendList != null)
                {
                    // A null friend list leaves the gamer unmatched, which sets the status to
                    // None.
                    youGamerFriend = allFriendList.Find(predicate ?? (predicate = this.EqualsYouGamerTag));
                }

                if (youGamerFriend != null)
                {
                    this.FriendshipStatus = youGamerFriend.FriendStateVal;
                }
                else
                {
                    this.FriendshipStatus = FriendState.None;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Refresh the contents of this view model.
        /// </summary>
        /// <param name="forceRefresh">
        /// If true refreshes the data even if cache is still valid.
        /// </param>
        /// <returns>
        /// The System.Threading.Tasks.Task.
        /// </returns>
        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            // The three refreshes are started together and awaited as a group so they run in
            // parallel.
            var refreshGamerTask = ModelContainerExtensions.CurrentGamer(Container.Instance).RefreshGamer(forceRefresh);

            // Refresh game's and gamer's achievements, recent games and avatar info
            YouProfileManager youProfileManager = ModelContainerExtensions.ModelManagerService(Container.Instance).YouProfileManager;
            var refreshYouGamerProfileDataTask = youProfileManager.RefreshData(this.YouGamerTag, forceRefresh);

            // Also refresh the full friend list
            var fullFriendListManager = ModelContainerExtensions.ModelManagerService(Container.Instance).FullFriendListManager;
            var refreshFriendListDataTask = fullFriendListManager.RefreshData(forceRefresh);

            await Task.WhenAll(refreshGamerTask, refreshYouGamerProfileDataTask, refreshFriendListDataTask);

            // The refresh counts as a success when either the profile or the friend list
            // refreshed; the current-gamer refresh result is awaited but never decides the
            // outcome.
            return refreshYouGamerProfileDataTask.Result || refreshFriendListDataTask.Result;
        }

        /// <summary>
        /// Launch the compare achievements
        /// </summary>
        /// <param name="p">game info of the current game</param>
        private static void LaunchGameDetails(object p)
        {
            GameInfo game = p as GameInfo;
            if (game != null)
            {
                ContainerExtensions.Launcher(Container.Instance).LaunchApp(game.Id, string.Empty);
            }
        }

        /// <summary>
        /// navigate to the main page.
        /// </summary>
        private void AccountErrorNavigation()
        {
            // The flag makes navigation happen only once per view model, even if several calls
            // report an account error.
            if (!this.hasAttemptedAction)
            {
                this.hasAttemptedAction = true;
                ContainerExtensions.Conductor(Container.Instance).UnwindNavigationStack(true);
            }
        }

        /// <summary>
        /// Determines whether [is you profile shared with me as friend].
        /// </summary>
        /// <returns>
        /// If true, the gamers profile information is shared with the user.
        /// </returns>
        private bool IsYouProfileSharedWithMeAsFriend()
        {
            return this.YouGamer != null &&
                this.YouGamer.ShowGamerProfile == ProfileSharing.FriendsOnly &&
                this.FriendshipStatus == FriendState.Friend;
        }

        /// <summary>
        /// Determines whether [is you profile shared with everyone].
        /// </summary>
        /// <returns>
        /// If true, the gamers profile information is shared with everyone.
        /// </returns>
        private bool IsYouProfileSharedWithEveryone()
        {
            return this.YouGamer != null &&
                this.YouGamer.ShowGamerProfile == ProfileSharing.Everyone;
        }

        /// <summary>
        /// Launch the send message page of friend page.
        /// </summary>
        private async void LaunchSendMessagePage()
        {
            await ContainerExtensions.MessageBoxManager(Container.Instance).ShowForChildAccount(
                () =>
                {
                    ContainerExtensions.Conductor(Container.Instance).NavigateToSendMessage(this.YouGamerTag);
                },
                Resource.Resource.MessageBox_ChildAccount_SendMessageTitle,
                Resource.Resource.MessageBox_ChildAccount_SendMessageText,
                () =>
                {
                    // The child-account prompt applies only when the gamer is not a friend;
                    // messaging an existing friend skips it.
                    return this.FriendshipStatus != FriendState.Friend;
                });
        }

        /// <summary>
        /// check if the you profiles gamerprofile has any recent games.
        /// </summary>
        /// <returns>the boolean value of if the profile has any recent games</returns>
        private bool YouGamerHasNoRecentGames()
        {
            // Returns false when no profile is loaded, so a page still loading is not shown as
            // having no games.
            return this.YouGamer != null && (this.YouGamer.RecentGames == null || this.YouGamer.RecentGames.Count == 0) ? true : false;
        }

        /// <summary>
        /// Performs the action.
        /// </summary>
        /// <param name="action">The action.</param>
        /// <returns>
        /// Processing Task.
        /// </returns>
        private async Task PerformActionAndRefreshFriends(CallbackFriendAction action)
        {
            // Check for network availability
            if (!this.IsNetworkAvailable)
            {
                // Without a network the action is never sent and no overlay is shown; the user
                // only sees the network message.
                await ContainerExtensions.MessageBoxManager(Container.Instance).ShowNetworkNotAvailable();
                return;
            }

            bool showNetworkError = false;
            ContainerExtensions.UIInterruptService(Container.Instance).ShowBlockingWait(Resource.Resource.YouProfilePage_UpdatingOverlay, 0);

            FullFriendListManager friendManager = ModelContainerExtensions.ModelManagerService(Container.Instance).FullFriendListManager;

            try
            {
                // Launch the async block.
                string accountLocale = await GamerContextManager.GetAccountLocale();
                // The action runs on a thread-pool task; it only touches this.YouGamerTag and the
                // service manager, not UI-bound properties.
                await Task.Run(() => action(accountLocale));

                // Now refresh you profile data.
                bool refreshResult = await this.Refresh(true);

                if (refreshResult)
                {
                    // See if you are in the friends list.
                    List<Friend> allFriendList = await friendManager.GetCurrentData();

                    if (allFriendList != null)
                    {
                        // The match is case-insensitive under the current culture, the same rule
                        // as EqualsYouGamerTag, so both paths agree on which friend is this gamer.
                        Friend youGamerFriend = allFriendList.Find((Friend f) => f.ProfileEx != null && this.YouGamerTag.Equals(f.ProfileEx.GamerTag, StringComparison.CurrentCultureIgnoreCase));

                        if (youGamerFriend != null)
                        {
                            this.FriendshipStatus = youGamerFriend.FriendStateVal;
                        }
                        else
                        {
                            // A gamer missing from a successfully loaded list is treated as no
                            // relationship, which is how a remove or decline shows up.
                            this.FriendshipStatus = FriendState.None;
                        }
                    }
                    else
                    {
                        // A null list after a successful refresh is treated as a failure, so the
                        // friendship status is left as it was rather than reset.
                        showNetworkError = true;
                    }
                }
                else
                {
                    showNetworkError = true;
                }
            }
            catch (Exception)
            {
                showNetworkError = true;
            }
            finally
            {
                // The blocking wait is hidden in finally so the overlay never stays up after a
                // failed action or refresh.
                ContainerExtensions.UIInterruptService(Container.Instance).HideBlockingWait();
            }

            // Invalidate the friend manager and show network error if there is a problem
            if (showNetworkError)
            {
                // The friend list is invalidated on any failure so the next read fetches again
                // instead of trusting a list that may predate the action.
                friendManager.Invalidate();
                await ContainerExtensions.MessageBoxManager(Container.Instance).ShowNetworkNotAvailable();
            }
        }

        /// <summary>
        /// Perform an accept friend request action.
        /// </summary>
        private async void PerformAcceptFriendRequest()
        {
            await ContainerExtensions.MessageBoxManager(Container.Instance).ShowForChildAccount(
                async () =>
                {
                    var serviceManager = ModelContainerExtensions.XboxLiveServiceManager(Container.Instance);
                    await this.PerformActionAndRefreshFriends(async (string locale) =>
                    {
                        await serviceManager.AcceptFriend(this.YouGamerTag, locale);
                    });
                },
                Resource.Resource.MessageBox_ChildAccount_FriendRespondTitle,
                Resource.Resource.MessageBox_ChildAccount_FriendRespondText);
        }

        /// <summary>
        /// Perform an add friend request action.
        /// </summary>
        private async void PerformAddFriendRequest()
        {
            await ContainerExtensions.MessageBoxManager(Container.Instance).ShowForChildAccount(
                async () =>
                {
                    var serviceManager = ModelContainerExtensions.XboxLiveServiceManager(Container.Instance);
                    await this.PerformActionAndRefreshFriends(async (string locale) =>
                    {
                        await serviceManager.AddFriend(this.YouGamerTag, locale);
                    });
                },
                Resource.Resource.MessageBox_ChildAccount_AddFriendTitle,
                Resource.Resource.MessageBox_ChildAccount_AddFriendText);
        }

        /// <summary>
        /// Perform a decline friend request action.
        /// </summary>
        private async void PerformDeclineFriendRequest()
        {
            var serviceManager = ModelContainerExtensions.XboxLiveServiceManager(Container.Instance);
            await this.PerformActionAndRefreshFriends(async (string locale) =>
            {
                await serviceManager.DeclineFriend(this.YouGamerTag, locale);
            });
        }

        /// <summary>
        /// Perform a remove friend request action.
        /// </summary>
        private async void PerformRemoveFriendRequest()
        {
            var serviceManager = ModelContainerExtensions.XboxLiveServiceManager(Container.Instance);
            await this.PerformActionAndRefreshFriends(async (string locale) =>
            {
                await serviceManager.RemoveFriend(this.YouGamerTag, locale);
            });
        }

        /// <summary>
        /// based on the level of the data being sharred, update the profile.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch cache manager exceptions")]
        private void UpdateProfileVisibility()
        {
            // you profile manager
            YouProfileManager youProfileManager = ModelContainerExtensions.ModelManagerService(Container.Instance).YouProfileManager;
            ProfileEx youGamerProfile = null;
            try
            {
                // Cache read failures are ignored and treated as no profile, which falls through
                // to the not-shared state.
                youGamerProfile = youProfileManager.GetCurrentData(this.YouGamerTag);
            }
            catch (Exception)
            {
            }

            // Mirrors the rule in ShowExtendedProfile without its CurrentState check: Everyone, or
            // FriendsOnly while a friend; Blocked and any other value are not shared.
            if (youGamerProfile != null && (youGamerProfile.ShowGamerProfile == ProfileSharing.Everyone || (youGamerProfile.ShowGamerProfile == ProfileSharing.FriendsOnly && this.FriendshipStatus == FriendState.Friend)))
            {
                this.ShowSharedVisibility = Visibility.Visible;
                this.ShowNotSharedVisibility = Visibility.Collapsed;
            }
            else
            {
                this.ShowSharedVisibility = Visibility.Collapsed;
                this.ShowNotSharedVisibility = Visibility.Visible;
            }

            // NotSharedMessage depends on the same profile and friendship values, so its binding
            // is refreshed here.
            this.NotifyPropertyChanged("NotSharedMessage");
        }

        /// <summary>
        /// Equals the you gamer tag.
        /// </summary>
        /// <param name="f">Instance of friend.</param>
        /// <returns>If true, this friend is you.</returns>
        private bool EqualsYouGamerTag(Friend f)
        {
            // Friends with no profile never match, so entries with incomplete data are skipped.
            return f != null && f.ProfileEx != null ? this.YouGamerTag.Equals(f.ProfileEx.GamerTag, StringComparison.CurrentCultureIgnoreCase) : false;
        }
    }
}
