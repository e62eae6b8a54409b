namespace GamesHub.Model
{
    using System;
    using System.Globalization;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Manager that manages achievements for all games per user
    /// We have only one instance of this, to avoid memory spike we only cache in the last used userdata if all keys return exipred data.
    /// </summary>
    public class AchievementDataManager : ListModelManagerBase<string, Achievements>
    {
        private const string ComponentName = "AchievementDataManager";

        /// <summary>
        /// Initializes a new instance of the AchievementDataManager class.
        /// </summary>
        /// <param name="cachePath">The path to the cache file.</param>
        /// <param name="lifeTime">The life time of the cache.</param>
        public AchievementDataManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime, true)
        {
        }

        /// <summary>
        /// Gets achievementdata from model
        /// </summary>
        /// <param name="gamerTag">Gamertag of user</param>
        /// <param name="gameId">GameId of game</param>
        /// <returns>The data from cache if found.</returns>
        public Task<Achievements> GetCurrentData(string gamerTag, uint gameId)
        {
            // The cache key is made from gamertag and game id, for example "gamer-1234".
            return this.GetCurrentData(EncodeKey(gamerTag, gameId));
        }

        /// <summary>
        /// Refreshes the cache with the new data from the service if the existing data is too old.
        /// AchievementDataManager maintains a single file for caching which holds all achievements for all the games per user.
        /// if existing data is NULL, it force refreshes everytime.
        /// </summary>
        /// <param name="gamerTag">Gamertag for the user whose achievements should be fetched</param>
        /// <param name="gameId">GameId for the game whose achievements should be fetched</param>
        /// <param name="forceRefresh">flag to enforce service calls</param>
        /// <param name="gameName">item.GameName that we get with system call GetGameAchievements</param>
        /// <returns>Returns true if data was refreshed, false if the data was fresh enough.</returns>
        public Task<bool> RefreshData(string gamerTag, uint gameId, bool forceRefresh = false, string gameName = null)
        {
            // The game name travels as sanitize data so the titles of the fetched achievements can
            // be rewritten after the service call.
            return this.RefreshData(EncodeKey(gamerTag, gameId), forceRefresh, AchievementsSanitizeData.FromGameName(gameName), null);
        }

        /// <summary>
        /// Retrieves the data to be cached from the service. Wrapper method to decode the key.
        /// </summary>
        /// <param name="key">The key for which the data needs to be retrieved.</param>
        /// <param name="serviceLocale">locale Hint for service call</param>
        /// <param name="refreshParams">Additional params we can use from service</param>
        /// <returns>The data requested if the service call succeeds. Returns null otherwise.</returns>
        protected override Task<Achievements> RefreshDataInternal(string key, string serviceLocale, IRefreshParams refreshParams)
        {
            // The key is only ever produced by EncodeKey, so decoding inverts that format; a
            // gamertag containing '-' would split into three parts and throw.
            AchievementKey achievementKey = DecodeKey(key);
            var manager = Container.Instance.XboxLiveServiceManager();
            Task<Achievements> result = null;

            // The service's task is returned as is, so service failures reach the base class
            // unchanged.
            result = manager.GetGameAchievements(achievementKey.GamerTag, achievementKey.GameId, serviceLocale);
            return result;
        }

        /// <summary>
        /// An extention method to allow for any special sanitization/ manipulation based on business logic 
        /// before handing the data over to cache manager
        /// This overload is to override achievement game name based on the service call that happened.
        /// </summary>
        /// <param name="data">
        /// The incoming data from second party
        /// </param>
        /// <param name="sanitizeData">
        /// The custom parameter implements ISanitizeParams have the overridden GameName key
        /// </param>
        /// <returns>
        /// Sanitized data which will be served to the view
        /// </returns>
        protected override Achievements SanitizeDataInternal(Achievements data, ISanitizeParams sanitizeData = null)
        {
            var achievementsSanitizeData = sanitizeData as AchievementsSanitizeData;
            if (achievementsSanitizeData != null)
            {
                // A null or blank name leaves the service's own titles unchanged.
                if (!string.IsNullOrWhiteSpace(achievementsSanitizeData.GameName))
                {
                    achievementsSanitizeData.GameName = achievementsSanitizeData.GameName.Trim();
                    // Only the first user's achievement list is retitled; empty or null
                    // collections are returned unchanged.
                    if (data != null && data.UserAchievementsCollection.Count > 0 && data.UserAchievementsCollection[0].AchievementList != null)
                    {
                        foreach (Achievement achievement in data.UserAchievementsCollection[0].AchievementList)
                        {
                            achievement.GameTitle = achievementsSanitizeData.GameName;
                        }
                    }
                }
            }

            return data;
        }

        /// <summary>
        /// Composes the key for this manager depending on the parameters passed.
        /// </summary>
        /// <param name="gamerTag">The key used for caching</param>
        /// <param name="gameId">GameId</param>
        /// <returns>The key</returns>
        private static string EncodeKey(string gamerTag, uint gameId)
        {
            // The id is written as plain decimal text and read back with the invariant culture,
            // for example gamer "abc" and id 42 give "abc-42".
            return string.Join("-", new string[] { gamerTag, string.Empty + gameId });
        }

        /// <summary>
        /// Decode the key.
        /// </summary>
        /// <param name="key">The key to decode</param>
        /// <returns>The decoded key into GamerTag and GameId.</returns>
        /// <exception>Throws exception in case the key is in the wrong format</exception>
        private static AchievementKey DecodeKey(string key)
        {
            var keySplitArray = key.Split(new string[] { "-" }, System.StringSplitOptions.None);
            AchievementKey achievementKey;

            // Exactly two parts are required; anything else is treated as a malformed key.
            if (keySplitArray.Length == 2)
            {
                achievementKey.GamerTag = keySplitArray[0];
                // Throws if the second part is not a valid uint, for example when it is empty.
                achievementKey.GameId = uint.Parse(keySplitArray[1], CultureInfo.InvariantCulture);
            }
            else
            {
                ModelException modelEx = new ModelException("Invalid key components");
                throw modelEx;
            }

            return achievementKey;
        }

        /// <summary>
        /// AchievementsSanitizeData needed for this data type
        /// It will have the capability to expose properties exposed by ISanitizeParams
        /// </summary>
        private class AchievementsSanitizeData : ISanitizeParams
        {
            /// <summary>
            /// Gets or sets the GameName needed for Sanitization
            /// </summary>
            public string GameName { get; set; }

            /// <summary>
            /// Creates an AchievementsSanitizeData object with the input data.
            /// </summary>
            /// <param name="gameName">The input data.</param>
            /// <returns>A new AchievementsSanitizeData with the input data.</returns>
            public static AchievementsSanitizeData FromGameName(string gameName)
            {
                return new AchievementsSanitizeData
                {
                    GameName = gameName
                };
            }
        }

        /// <summary>
        /// Struct to hold the key components
        /// </summary>
        private struct AchievementKey
        {
            public uint GameId;
            public string GamerTag;
        }
    }
}
