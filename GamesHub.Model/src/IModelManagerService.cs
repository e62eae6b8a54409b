namespace GamesHub.Model
{
    /// <summary>
    /// Interface for ModelManagerService to make unit tests for pages
    /// </summary>
    public interface IModelManagerService
    {
        /// <summary>
        /// Gets the AvatarManifest manager.
        /// </summary>
        AvatarManifestManager AvatarManifestManager { get; }

        /// <summary>
        /// Gets the Collection Item manager.
        /// </summary>
        CollectionItemManager CollectionItemManager { get; }

        /// <summary>
        /// Gets the compare games data manager
        /// </summary>
        CompareGamesDataManager CompareGamesDataManager { get; }

        /// <summary>
        /// Gets the FullFriendList manager.
        /// </summary>
        FullFriendListManager FullFriendListManager { get; }

        /// <summary>
        /// Gets the game data manager
        /// </summary>
        GameDataManager GameDataManager { get; }

        /// <summary>
        /// Gets the achievements manager.
        /// </summary>
        AchievementDataManager AchievementDataManager { get; }

        /// <summary>
        /// Gets the Messages manager
        /// </summary>
        MessagesManager MessagesManager { get; }

        /// <summary>
        /// Gets the notification manager.
        /// </summary>
        NotificationsManager NotificationsManager { get; }

        /// <summary>
        /// Gets the profile manager.
        /// </summary>
        ProfileManager ProfileManager { get; }

        /// <summary>
        /// Gets the settings manager.
        /// </summary>
        SettingsManager SettingsManager { get; }

        /// <summary>
        /// Gets the spotlight manager.
        /// </summary>
        SpotlightManager SpotlightManager { get; }

        /// <summary>
        /// Gets the you profile manager.
        /// </summary>
        YouProfileManager YouProfileManager { get; }

        /// <summary>
        /// Gets the Game Suggestion manager.
        /// </summary>
        GameSuggestionManager GameSuggestionManager { get; }

        /// <summary>
        /// Gets the GamerContext manager.
        /// </summary>
        GamerContextManager GamerContextManager { get; }
    }
}
