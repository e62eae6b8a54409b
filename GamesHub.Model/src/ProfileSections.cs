namespace GamesHub.Model
{
    using System;

    /// <summary>
    /// Values are single bits, so sections can be combined with bitwise OR; for example Friends |
    /// RecentGames is 12. Bit value 2 is not assigned.
    /// </summary>
    [Flags]
    public enum ProfileSections
    {
        /// <summary>
        ///  Select Xbox Live properties: Gamertag and Gamerscore, Gamertag image
        /// </summary>
        XboxLiveProperties = 1,

        /// <summary>
        /// Friends who also play the given game
        /// </summary>
        Friends = 4,

        /// <summary>
        /// Most recent 20 titles played by partner
        /// </summary>
        RecentGames = 8,

        /// <summary>
        /// Most recent 20 achievements earned by partner in current title
        /// </summary>
       RecentAchievements = 16,

        /// <summary>
        /// Current presence information for partner
        /// </summary>
       PresenceInfo = 32,

        /// <summary>
        /// Privacy settings for partner
        /// </summary>
       PrivacySettings = 64,

        /// <summary>
        /// Information about all friends (who have this app)
        /// </summary>
       AllFriends = 128
    }
}
