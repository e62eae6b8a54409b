namespace GamesHub.Model
{
    using System;

    /// <summary>
    /// Model Manager Service class that instantiates the managers for the service
    /// </summary>
    public class ModelManagerService : IModelManagerService
    {
        #region Private Fields
        /// <summary>
        /// All the Model Manager caches are placed under a sub folder, ensuring easier navigation.
        /// </summary>
        private const string ModelManagerCacheFolderPath = "ModelManager";

        /// <summary>Path for storing Avatar Manifests on local storage.</summary>
        private const string AvatarManifestLocalCachePath = ModelManagerCacheFolderPath + "\\AvatarManifests.xml";

        /// <summary>Path for storing Compare Games on local storage.</summary>
        private const string CompareGamesLocalCachePath = ModelManagerCacheFolderPath + "\\CompareGames.xml";

        /// <summary>Path for storing FullFriendList on local storage.</summary>
        private const string FullFriendListCachePath = ModelManagerCacheFolderPath + "\\Friends.xml";

        /// <summary>Path for storing Games on local storage.</summary>
        private const string GamesLocalCachePath = ModelManagerCacheFolderPath + "\\Games.xml";

        /// <summary>Path for storing Game Suggestions on local storage.</summary>
        private const string GameSuggestionLocalCachePath = ModelManagerCacheFolderPath + "\\GameSuggestions.xml";

        /// <summary>Path for storing GamerContext on local storage.</summary>
        private const string GamerContextLocalCachePath = ModelManagerCacheFolderPath + "\\GamerContext.xml";
        
        /// <summary> Path for storing *all* the Achievments on local storage. </summary>
        private const string AchievementsLocalCachePath = ModelManagerCacheFolderPath + "\\Achievements.xml";

        /// <summary>Path for storing Messages on local storage.</summary>
        private const string MessagesLocalCachePath = ModelManagerCacheFolderPath + "\\Messages.xml";

        /// <summary>Path for storing Notifications on local storage.</summary>
        private const string NotificationsLocalCachePath = ModelManagerCacheFolderPath + "\\Notifications.xml";

        /// <summary>Path for storing Settings on local storage.</summary>
        private const string SettingsLocalCachePath = ModelManagerCacheFolderPath + "\\Settings.json";

        /// <summary>Path for storing SpotLight on local storage.</summary>
        private const string SpotLightLocalCachePath = ModelManagerCacheFolderPath + "\\SpotLightFeed.xml";

        /// <summary>Path for storing My Profile on local storage.</summary>
        private const string MyProfileCachePath = ModelManagerCacheFolderPath + "\\MyProfile.xml";

        /// <summary>Life time of a Avatar Manifest in minutes.</summary>
        private const int AvatarManifestLifeTimeInMinutes = 15;
        
        /// <summary>Life time of FullFriendList in minutes.</summary>
        private const int FullFriendListLifeTimeInMinutes = 10;
        
        /// <summary>Life time of Game data in minutes.</summary>
        private const int GameDataLifeTimeInMinutes = 5;

        /// <summary>Life time of Game suggestion data in seconds</summary>
        private const int GameSuggestionDataLifeTimeInseconds = int.MaxValue;

        /// <summary>Life time of GamerContext data in minutes.</summary>
        private const int GamerContextDataLifeTimeInMinutes = 15;

        /// <summary>Life time of Achievement data in minutes.</summary>
        private const int AchievementDataLifeTimeInMinutes = 5;
        
        /// <summary>Life of Message data in minutes.</summary>
        private const int MessagesLifeTimeInMinutes = 5;

        /// <summary>Life of Notification data in minutes.</summary>
        private const int NotificationsLifeTimeInMinutes = 5;
        
        /// <summary>Life time of Profile data in minutes.</summary>
        private const int ProfileLifeTimeInMinutes = 5;
        
        /// <summary>Life time of YouProfile in minutes.</summary>
        private const int YouProfileLifeTimeInMinutes = 10;

        /// <summary>Life time of spotlight in minutes.</summary>
        private const int SpotlightLifeTimeInMinutes = 15;

        /// <summary>Life time of Settings in minutes.</summary>
        private const int SettingsLifeTimeInDays = 1;

        /// <summary>Max Size for YouProfileStorageManager</summary>
        private const int YouProfileMaxSize = 100;

        /// <summary>The Avatar Manifest Manager.</summary>
        private AvatarManifestManager avatarManifestManager;

        /// <summary>The Compare Games Data Manager.</summary>
        private CompareGamesDataManager compareGamesDataManager;

        /// <summary>The Collection Items Manager.</summary>
        private CollectionItemManager collectionItemManager;

        /// <summary>The Full Friend List Manager.</summary>
        private FullFriendListManager fullFriendListManager;

        /// <summary>The Game Data Manager.</summary>
        private GameDataManager gameDataManager;

        /// <summary>The Achievement Data Manager.</summary>
        private AchievementDataManager achievementDataManager;

        /// <summary>The Messages Manager.</summary>
        private MessagesManager messagesManager;

        /// <summary>The Notifications Manager.</summary>
        private NotificationsManager notificationsManager;

        /// <summary>The Profile Manager.</summary>
        private ProfileManager profileManager;

        /// <summary>The Spotlight Manager.</summary>
        private SpotlightManager spotlightManager;

        /// <summary>The YouProfile Manager.</summary>
        private YouProfileManager youProfileManager;

        /// <summary>The Settings Manager.</summary>
        private SettingsManager settingsManager;

        /// <summary>The Game Suggestion Manager.</summary>
        private GameSuggestionManager gameSuggestionManager;

        /// <summary>The Gamer Context Manager.</summary>
        private GamerContextManager gamerContextManager;
        #endregion

        #region Public Properties
        /// <summary>Gets the Avatar Manifest Manager.</summary>
        /// <value>The Avatar Manifest Manager.</value>
        public AvatarManifestManager AvatarManifestManager
        {
            // Every manager is created lazily on first access and then reused; the checks are not
            // locked, so two threads reading at once can each create an instance.
            get
            {
                if (this.avatarManifestManager == null)
                {
                    this.avatarManifestManager = new AvatarManifestManager(
                                        AvatarManifestLocalCachePath,
                                        TimeSpan.FromMinutes(AvatarManifestLifeTimeInMinutes));
                }

                return this.avatarManifestManager;
            }
        }

        /// <summary>Gets the Compare Games Data Manager.</summary>
        /// <value>The Compare Games Data Manager.</value>
        public CompareGamesDataManager CompareGamesDataManager
        {
            get
            {
                if (this.compareGamesDataManager == null)
                {
                    // Compare-games data shares the five-minute game-data lifetime instead of
                    // having its own constant.
                    this.compareGamesDataManager = new CompareGamesDataManager(
                                        CompareGamesLocalCachePath,
                                        TimeSpan.FromMinutes(GameDataLifeTimeInMinutes));
                }

                return this.compareGamesDataManager;
            }
        }

        /// <summary>Gets the Collection Items Manager.</summary>
        /// <value>The Collection Items Manager.</value>
        public CollectionItemManager CollectionItemManager
        {
            get
            {
                if (this.collectionItemManager == null)
                {
                    // Unlike the other managers, this one gets no cache path or lifetime.
                    this.collectionItemManager = new CollectionItemManager();
                }

                return this.collectionItemManager;
            }
        }

        /// <summary>Gets the Full Friend List Manager.</summary>
        /// <value>The Full Friend List Manager.</value>
        public FullFriendListManager FullFriendListManager
        {
            get
            {
                if (this.fullFriendListManager == null)
                {
                    this.fullFriendListManager = new FullFriendListManager(
                        FullFriendListCachePath,
                        TimeSpan.FromMinutes(FullFriendListLifeTimeInMinutes));
                }

                return this.fullFriendListManager;
            }
        }

        /// <summary>Gets the Game Data Manager.</summary>
        /// <value>Game Data Manager.</value>
        public GameDataManager GameDataManager
        {
            get
            {
                if (this.gameDataManager == null)
                {
                    this.gameDataManager = new GameDataManager(GamesLocalCachePath, TimeSpan.FromMinutes(GameDataLifeTimeInMinutes));
                }

                return this.gameDataManager;
            }
        }

        /// <summary>Gets the Game Suggestion Manager.</summary>
        /// <value>The Game Suggestion Manager.</value>
        public GameSuggestionManager GameSuggestionManager
        {
            get
            {
                if (this.gameSuggestionManager == null)
                {
                    // int.MaxValue seconds is about 68 years, so suggestions in effect never
                    // expire on age alone.
                    this.gameSuggestionManager = new GameSuggestionManager(
                                        GameSuggestionLocalCachePath,
                                        TimeSpan.FromSeconds(GameSuggestionDataLifeTimeInseconds));
                }

                return this.gameSuggestionManager;
            }
        }

        /// <summary>Gets the Gamer Context Manager.</summary>
        /// <value>The Gamer Context Manager.</value>
        public GamerContextManager GamerContextManager
        {
            get
            {
                if (this.gamerContextManager == null)
                {
                    this.gamerContextManager = new GamerContextManager(
                                        GamerContextLocalCachePath,
                                        TimeSpan.FromMinutes(GamerContextDataLifeTimeInMinutes));
                }

                return this.gamerContextManager;
            }
        }

        /// <summary>Gets the Achievement Data Manager.</summary>
        /// <value>The achievement data manager.</value>
        public AchievementDataManager AchievementDataManager
        {
            get
            {
                if (this.achievementDataManager == null)
                {
                    this.achievementDataManager = new AchievementDataManager(AchievementsLocalCachePath, TimeSpan.FromMinutes(AchievementDataLifeTimeInMinutes));
                }

                return this.achievementDataManager;
            }
        }

        /// <summary>Gets the Messages Manager.</summary>
        /// <value>Messages Manager.</value>
        public MessagesManager MessagesManager
        {
            get
            {
                if (this.messagesManager == null)
                {
                    // All cache files sit in the ModelManager subfolder, for example
                    // ModelManager\Messages.xml.
                    this.messagesManager = new MessagesManager(MessagesLocalCachePath, TimeSpan.FromMinutes(MessagesLifeTimeInMinutes));
                }

                return this.messagesManager;
            }
        }

        /// <summary>Gets the Notifications Manager.</summary>
        /// <value>The notifications manager.</value>
        public NotificationsManager NotificationsManager
        {
            get
            {
                if (this.notificationsManager == null)
                {
                    this.notificationsManager = new NotificationsManager(NotificationsLocalCachePath, TimeSpan.FromMinutes(NotificationsLifeTimeInMinutes));
                }

                return this.notificationsManager;
            }
        }

        /// <summary>Gets the Profile Manager.</summary>
        /// <value>Profile Manager.</value>
        public ProfileManager ProfileManager
        {
            get
            {
                if (this.profileManager == null)
                {
                    this.profileManager = new ProfileManager(MyProfileCachePath, TimeSpan.FromMinutes(ProfileLifeTimeInMinutes));
                }

                return this.profileManager;
            }
        }

        /// <summary>Gets the Settings Manager.</summary>
        /// <value>The Settings Manager.</value>
        public SettingsManager SettingsManager
        {
            get
            {
                if (this.settingsManager == null)
                {
                    // The settings manager takes the raw day count, not a TimeSpan, so the value
                    // is in days despite its comment saying minutes.
                    this.settingsManager = new SettingsManager(SettingsLocalCachePath, SettingsLifeTimeInDays);
                }

                return this.settingsManager;
            }
        }

        /// <summary>Gets the Spotlight Manager.</summary>
        /// <value>Spotlight Manager.</value>
        public SpotlightManager SpotlightManager
        {
            get
            {
                if (this.spotlightManager == null)
                {
                    this.spotlightManager = new SpotlightManager(SpotLightLocalCachePath, TimeSpan.FromMinutes(SpotlightLifeTimeInMinutes));
                }

                return this.spotlightManager;
            }
        }

        /// <summary>Gets the YouProfile Storage Manager.</summary>
        /// <value>The YouProfile Storage Manager.</value>
        public YouProfileManager YouProfileManager
        {
            get
            {
                if (this.youProfileManager == null)
                {
                    // This manager is bounded by entry count, 100, and a ten-minute lifetime, and
                    // gets no cache file.
                    this.youProfileManager = new YouProfileManager(YouProfileMaxSize, TimeSpan.FromMinutes(YouProfileLifeTimeInMinutes));
                }

                return this.youProfileManager;
            }
        }
        #endregion
    }
}
