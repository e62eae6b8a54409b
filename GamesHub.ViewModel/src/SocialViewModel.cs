using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHubNative;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// View model for the Social element on the splash screen
    /// </summary>
    [DataContract(Namespace = "")]
    public class SocialViewModel : GamesHubViewModelBase, IAvatarController
    {
        #region Constants

        /// <summary>
        /// Property name for the HasNoAvatar property
        /// </summary>
        public const string HasNoAvatarPropertyKey = "HasNoAvatar";

        /// <summary>
        /// Property name for the ShowSocialAvatar property
        /// </summary>
        public const string ShowSocialAvatarPropertyKey = "ShowSocialAvatar";

        /// <summary>
        /// Panorama item index for the social pane
        /// </summary>
        public const int SocialPaneIndex = 1;

        /// <summary>
        /// Name of this component class
        /// </summary>
        private const string ComponentName = "SocialViewModel";

        /// <summary>
        /// Property name for the ShowSocial property
        /// </summary>
        private const string ShowSocialPropertyKey = "ShowSocial";

        #endregion

        #region Fields

        /// <summary>
        /// Current avatar editor launch command
        /// </summary>
        private ICommand launchAvatarEditor;

        /// <summary>
        /// Current navigate to achievements command
        /// </summary>
        private ICommand navigateToAchievements;

        /// <summary>
        /// Current navigate to friend profile command
        /// </summary>
        private ICommand navigateToFriendProfile;

        /// <summary>
        /// Current navigate to messages summary command
        /// </summary>
        private ICommand navigateToMessagesSummary;

        /// <summary>
        /// Current navigate to Profile command
        /// </summary>
        private ICommand navigateToProfile;        
        
        /// <summary>
        /// Source for COM operations on the native presentation of the avatar scene
        /// </summary>
        private GamesHubSceneSource sceneSource;

        /// <summary>
        /// Command to launch the xbox live avatar editor
        /// </summary>
        private ICommand tapAvatar;

        /// <summary>
        /// Index of the active panorama item
        /// </summary>
        private int activeIndex = 0;

        /// <summary>
        /// Whether the current gamer has no avatar data
        /// </summary>
        private bool hasNoAvatar = false;

        /// <summary>
        /// Whether the social elements are visible
        /// </summary>
        private bool enabled = false;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="SocialViewModel" /> class.
        /// </summary>
        public SocialViewModel()
            : base(false)
        {
            // Passing false to the base constructor and clearing AwaitGameFoundation lets this
            // component load without waiting on the game foundation.
            this.AwaitGameFoundation = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether to show the social component at all
        /// </summary>
        public bool ShowSocial
        {
            get
            {
                // The pane is shown only after Enable and in a region that supports Xbox Live;
                // ShowSocialAvatar adds the signed-in requirement on top of this.
                return this.enabled && Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to show the social panorama component
        /// </summary>
        public bool ShowSocialAvatar
        {
            get
            {
                return this.enabled
                    && Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive
                    && Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn;
            }
        }

        /// <summary>
        /// Gets the current gamer object for data-binding
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// Gets a command for launching the avatar editor
        /// </summary>
        public ICommand LaunchAvatarEditor
        {
            get
            {
                if (this.launchAvatarEditor == null)
                {
                    // Commands are created lazily once and reused, so bindings always receive the
                    // same instance.
                    this.launchAvatarEditor =
                        new DelegateCommand(
                            p =>
                            {
                                Container.Instance.Launcher().LaunchAvatarEditor();
                            });
                }

                return this.launchAvatarEditor;
            }
        }

        /// <summary>
        /// Gets a command for navigating to achievements
        /// </summary>
        public ICommand NavigateToAchievements
        {
            get
            {
                if (this.navigateToAchievements == null)
                {
                    this.navigateToAchievements =
                        new DelegateCommand(
                            p =>
                            {
                                Container.Instance.Conductor().NavigateToAchievements();
                            });
                }

                return this.navigateToAchievements;
            }
        }

        /// <summary>
        /// Gets a command for navigating to friends
        /// </summary>
        public ICommand NavigateToFriendProfile
        {
            get
            {
                if (this.navigateToFriendProfile == null)
                {
                    this.navigateToFriendProfile =
                        new DelegateCommand(
                            p =>
                            {
                                Container.Instance.Conductor().NavigateToFriendsSummaryFriendList();
                            });
                }

                return this.navigateToFriendProfile;
            }
        }

        /// <summary>
        /// Gets a command for navigating to messages summary
        /// </summary>
        public ICommand NavigateToMessagesSummary
        {
            get
            {
                if (this.navigateToMessagesSummary == null)
                {
                    this.navigateToMessagesSummary =
                        new DelegateCommand(
                            p =>
                            {
                                Container.Instance.Conductor().NavigateToFriendsSummaryMessages();
                            });
                }

                return this.navigateToMessagesSummary;
            }
        }

        /// <summary>
        /// Gets a command for navigating to Profile
        /// </summary>
        public ICommand NavigateToProfile
        {
            get
            {
                if (this.navigateToProfile == null)
                {
                    this.navigateToProfile =
                        new DelegateCommand(
                            p =>
                            {
                                Container.Instance.Conductor().NavigateToProfile();
                            });
                }

                return this.navigateToProfile;
            }
        }        
        
        /// <summary>
        /// Gets the tap avatar command
        /// </summary>
        public ICommand TapAvatar
        {
            get
            {
                if (this.tapAvatar == null)
                {
                    this.tapAvatar =
                        new DelegateCommand(
                            p =>
                            {
                                this.PerformTapAvatar();
                            });
                }

                return this.tapAvatar;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this player has no avatar data
        /// </summary>
        public bool HasNoAvatar
        {
            get
            {
                return this.hasNoAvatar;
            }

            set
            {
                this.SetPropertyValue(ref this.hasNoAvatar, value, HasNoAvatarPropertyKey);
            }
        }

        #endregion

        #region IAvatarController implementation

        /// <summary>
        /// Passes a reference to the scene source wrapper for native use
        /// </summary>
        /// <param name="avatarSceneSource">The avatar scene source to use</param>
        public void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            // The scene source is stored before the refresh, since RefreshAvatar returns at once
            // when it is null.
            this.sceneSource = avatarSceneSource;
            this.RefreshAvatar();
        }

        /// <summary>
        /// Cleans up the source wrapper before it is destroyed
        /// </summary>
        public void CleanupAvatar()
        {
            // Clearing the reference makes every later tap, shake, pane change and pending avatar
            // refresh skip the native scene.
            this.sceneSource = null;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the view in an enabled state
        /// </summary>
        public void Enable()
        {
            this.enabled = true;
            this.RefreshVisibility();
        }

        /// <summary>
        /// Forces a load if needed after the summary view model is entered
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "All errors in loading are handled by the async load method")]
        public async void RefreshForAccountErrorState()
        {
            // Nothing happens until Enable has been called; otherwise IsLoaded is cleared and a
            // non-forced load is started, with every failure absorbed by the catch.
            if (this.enabled)
            {
                this.IsLoaded = false;

                try
                {
                    await this.LoadData(false);
                    return;
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Updates the social components visibility
        /// </summary>
        public void RefreshVisibility()
        {
            // Notify toggles
            this.NotifyPropertyChanged(ShowSocialPropertyKey);
            // ShowSocialAvatar and ShowSocial are computed from external state and have no
            // setters, so these notifications are the only way bindings learn of changes.
            this.NotifyPropertyChanged(ShowSocialAvatarPropertyKey);
            this.NotifyPropertyChanged(HasNoAvatarPropertyKey);
        }

        /// <summary>
        /// Sets the panorama index as recorded by the parent view model
        /// </summary>
        /// <param name="index">The panorama index</param>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Native errors in avatar system should all be captured")]
        public void SetPanoramaIndex(int index)
        {
            // The index is always recorded, even without a scene source, so RefreshAvatar can
            // later tell whether the social pane is showing when the scene is loaded.
            this.activeIndex = index;

            // The native scene is only told it is visible when the social pane becomes active and
            // a scene source exists; native errors are swallowed so a pane change never fails.
            if (this.sceneSource != null && index == SocialPaneIndex)
            {
                try
                {
                    this.sceneSource.ProfileScenePivotVisible();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Called when the splash screen page is the currently active page
        /// </summary>
        public override void Activate()
        {
            // When no Xbox account is signed in, clearing IsLoaded before the base activation
            // makes the base class treat this component as needing a load again.
            if (!Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                this.IsLoaded = false;
            }

            base.Activate();
            
            // The shake handler is attached on activation and detached in DeActivate, so shakes
            // reach the scene only while this page is active; the pairing must stay balanced or
            // the handler is added more than once.
            AccelerometerManager.ShakeDetectedEvent += this.ShakeDetected;
            this.RefreshVisibility();
        }

        /// <summary>
        /// Called when the splash screen page is no longer the currently active splash screen page
        /// </summary>
        public override void DeActivate()
        {
            AccelerometerManager.ShakeDetectedEvent -= this.ShakeDetected;
            base.DeActivate();
        }

        /// <summary>
        /// Invokes the data load asynchronously from the ui thread
        /// </summary>
        /// <param name="forceRefresh">True to force a manifest refresh</param>
        /// <returns>True if this component needs loading, false otherwise</returns>
        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            // Visibility is raised on every refresh, because region and sign-in state may have
            // changed since the last one.
            this.RefreshVisibility();
            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                // Await current gamer refresh too 
                if (await Container.Instance.CurrentGamer().RefreshGamer(forceRefresh))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Hydrates the component with the latest data
        /// </summary>
        /// <returns>True if successful, or false otherwise</returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            // Both sign-in and a loaded gamer are required; the avatar refresh runs without being
            // awaited, so true means the scene update was started, not that it finished.
            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn 
                && await Container.Instance.CurrentGamer().IsGamerLoaded)
            {
                this.RefreshAvatar();
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Updates the avatar with data from the ui thread
        /// </summary>
        private async void RefreshAvatar()
        {
            // This method sets a bound property and calls into the native scene, so it must start
            // on the UI thread; the assertion makes a call from elsewhere show up immediately.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            if (this.sceneSource == null)
            {
                return;
            }

            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                // Wait for the current user to be loaded
                if (!await Container.Instance.CurrentGamer().IsGamerLoaded)
                {
                    return;
                }

                // Test for new messages
                AvatarManifestManager avatarManifestManager = Container.Instance.ModelManagerService().AvatarManifestManager;
                MessagesManager messagesModel = Container.Instance.ModelManagerService().MessagesManager;
                try
                {
                    // The messages refresh is attempted first so the unread state is current, but
                    // a failure here is swallowed so the avatar still loads with whatever message
                    // data is cached.
                    await messagesModel.RefreshData(false);
                }
                catch (Exception)
                {
                }

                try
                {
                    // An empty identifier is passed and the scene source is handed in as well; the
                    // result is null when the gamer has no avatar data, which drives HasNoAvatar
                    // before any native call is made.
                    byte[] rawData = await avatarManifestManager.GetCurrentBinaryData(string.Empty, true, this.sceneSource);
                    this.HasNoAvatar = rawData == null;
                    if (!this.HasNoAvatar)
                    {
                        List<MessageSummary> messages = await messagesModel.GetCurrentData();
                        // The flag is true when at least one message summary is unread, despite
                        // its name, and is passed to the native scene so the avatar can react to
                        // unread messages.
                        bool readFound = messages.Find(p => !p.HasBeenRead) != null;
                        // The awaits above yield to other work, during which CleanupAvatar may
                        // have cleared the scene source, so it is checked again right before the
                        // native load; without this the load would hit a null reference.
                        if (this.sceneSource == null)
                        {
                            return;
                        }

                        // Set native avatar
                        this.sceneSource.LoadProfileScene(rawData, true, readFound, false);

                        // If current index is profile make sure the scene is correct
                        if (this.activeIndex == SocialPaneIndex)
                        {
                            this.sceneSource.ProfileScenePivotVisible();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Tap action for the avatar - notifies native code
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Native errors in avatar system should all be captured")]
        private void PerformTapAvatar()
        {
            if (this.sceneSource != null)
            {
                try
                {
                    this.sceneSource.ProfileSceneTap();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Alerts the native scene to shakes
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Native errors in avatar system should all be captured")]
        private void PerformShakeAvatar()
        {
            if (this.sceneSource != null)
            {
                try
                {
                    this.sceneSource.ProfileSceneShake();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Handler for shake events from the global shake detection manager
        /// </summary>
        /// <param name="sender">Event sender</param>
        /// <param name="e">Arguments for shakes</param>
        private void ShakeDetected(object sender, EventArgs e)
        {
            this.PerformShakeAvatar();
        }

        #endregion
    }
}
