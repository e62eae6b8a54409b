namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;
    using Windows.Globalization;

    /// <summary>
    /// This class provides the model for the game item.
    /// </summary>
    public class GameDataManager : ListModelManagerBase<string, Games>
    {
        /// <summary>
        /// The component name.
        /// </summary>
        private const string ComponentName = "GameDataManager";

        /// <summary>
        /// Initializes a new instance of the GameDataManager class.
        /// Needs to call the data manager constructor in object constructor because deserialize depends on it.
        // Needs to be initialized before other constructors because ModelManagers are used for DataBinding
        /// </summary>
        /// <param name="cachePath">The path to cache the data.</param>
        /// <param name="lifeTime">The time span after which the data should be refreshed.</param>
        public GameDataManager(string cachePath, TimeSpan lifeTime) : base(cachePath, lifeTime, true)
        {
        }

        /// <summary>
        /// Sets up to refresh model data and asynchronously refreshes the data.
        /// </summary>
        /// <param name="key">service token for URI.</param>
        /// <param name="pageNumber">valueUniqueIdentifier for page number.</param>
        /// <param name="forceRefresh">true if the refresh is forced, or data is stale.</param>
        public Task<bool> RefreshData(string key, uint pageNumber, bool forceRefresh = false)
        {
            // One object serves as both refresh and merge parameters, carrying the same page
            // number to both steps.
            var mergeParams = new GamesMergeData(pageNumber);
            return this.RefreshData(key, forceRefresh, null, mergeParams, mergeParams);
        }

        /// <summary>
        /// Merge the new games list into the existing one.
        /// </summary>
        /// <param name="freshList">The new games list.</param>
        /// <param name="existingList">The existing games list.</param>
        protected static void MergeGamesLists(List<GameInfo> freshList, List<GameInfo> existingList)
        {
            // If either list is missing the merge does nothing, so the existing list stays as it
            // was.
            if (freshList != null && existingList != null)
            {
                existingList.AddRange(freshList);
            }
        }

        protected override Games MergeData(Games data, Games existingData, IMergeParams mergeParams)
        {
            GamesMergeData gamesMergeParams = mergeParams as GamesMergeData;
            // Without games merge parameters, the fresh data replaces whatever was cached.
            if (gamesMergeParams != null)
            {
                return MergeGamesData(data, existingData, gamesMergeParams.PageNumber);
            }

            return data;
        }

        protected override Task<Games> RefreshDataInternal(string key, string serviceLocale, IRefreshParams refreshParams)
        {
            var gamesRefreshData = refreshParams as GamesRefreshData;
            // Pages are numbered from zero; without games refresh parameters the first page is
            // requested.
            uint pageNumber = gamesRefreshData == null ? 0 : gamesRefreshData.PageNumber;
            return Container.Instance.XboxLiveServiceManager().GetGames(key, pageNumber, serviceLocale);
        }

        /// <summary>
        /// Merges the games data.
        /// </summary>
        /// <param name="data">The game data.</param>
        /// <param name="existingData">The existing game list.</param>
        /// <param name="lastLoadedPage">The last loaded page.</param>
        /// <returns>A new games model.</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Parameter 'data' validated already")]
        protected virtual Games MergeGamesData(Games data, Games existingData, uint lastLoadedPage)
        {
            // There is no page-order check here, so a repeated page is appended again.
            if (existingData != null)
            {
                // The page number is updated even when either game list is missing and no rows are
                // merged.
                existingData.LastLoadedPage = lastLoadedPage;

                // Only the collection at index 0 is merged; any further collections in the fresh
                // data are dropped.
                var freshGameList = data.GetUserGamesAtIndex(0);
                var existingGameList = existingData.GetUserGamesAtIndex(0);

                var freshGames = freshGameList == null ? null : freshGameList.GameList;
                var existingGames = existingGameList == null ? null : existingGameList.GameList;

                MergeGamesLists(freshGames, existingGames);

                return existingData;
            }

            // With no cached data, the fresh result is returned unchanged.
            return data;
        }
    }
}
