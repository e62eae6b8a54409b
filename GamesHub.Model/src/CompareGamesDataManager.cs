namespace GamesHub.Model
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;
    using Windows.Globalization;

    /// <summary>
    /// This class provides the model for the comparison items list.
    /// </summary>
    public class CompareGamesDataManager : ListModelManagerBase<string, GamesComparison>
    {
        private const string ComponentName = "CompareGamesDataManager";
        private const int FriendIndex = 0;
        private const int MeIndex = 1;

        /// <summary>
        /// Initializes a new instance of the CompareGamesDataManager class.
        /// Needs to call the data manager constructor in object constructor because deserialize depends on it.
        // Needs to be initialized before other constructors because ModelManagers are used for DataBinding
        /// </summary>
        /// <param name="cachePath">The path used to cache the data.</param>
        /// <param name="lifeTime">The time span after which the data should be refreshed.</param>
        public CompareGamesDataManager(string cachePath, TimeSpan lifeTime) : base(cachePath, lifeTime, false)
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
            // The same object serves as both refresh and merge parameters, so the page number
            // requested is the one recorded on merge.
            var mergeParams = new GamesMergeData(pageNumber);
            return this.RefreshData(key, forceRefresh, null, mergeParams, mergeParams);
        }

        protected override GamesComparison MergeData(GamesComparison data, GamesComparison existingData, IMergeParams mergeParams)
        {
            // A missing or foreign merge parameter is rejected here, unlike GameDataManager, which
            // falls back to returning the fresh data.
            GamesMergeData gamesMergeParams = mergeParams as GamesMergeData;
            if (gamesMergeParams == null)
            {
                throw new ArgumentException("mergeParams must not be null and of type GamesMergeData");
            }

            return MergeGamesComparisonData(data, existingData, gamesMergeParams.PageNumber);
        }

        protected override async Task<GamesComparison> RefreshDataInternal(string key, string serviceLocale, IRefreshParams refreshParams)
        {
            var gamesRefreshData = refreshParams as GamesRefreshData;
            // Pages are numbered from zero; when no games refresh parameters are given, the first
            // page is fetched.
            uint pageNumber = gamesRefreshData == null ? 0 : gamesRefreshData.PageNumber;
            // The current gamer's tag is sent along with the key so the service returns both
            // players' collections for comparison.
            string myTag = Container.Instance.CurrentGamer().Gamer.GamerTag;
            Games games = await Container.Instance.XboxLiveServiceManager().GetGames(key, myTag, pageNumber, serviceLocale);
            GamesComparison gamesComparison = ConvertToGamesComparison(games);
            return gamesComparison;
        }

        private static GamesComparison ConvertToGamesComparison(Games games)
        {
            // A null service result gives a null comparison rather than an exception.
            GamesComparison gamesComparison = null;
            if (games != null)
            {
                // Exactly two collections are required: index 0 is the friend and index 1 is the
                // player, so any other count would misassign them.
                if (games.UserGamesCollection.Count != 2)
                {
                    string msg = "Number of returned games collections is not 2; got: " + games.UserGamesCollection.Count;
                    throw new ArgumentException(msg);
                }

                gamesComparison = new GamesComparison(
                    games.TotalUniqueGames,
                    games.UserGamesCollection[FriendIndex],
                    games.UserGamesCollection[MeIndex]);
            }

            return gamesComparison;
        }

        private static GamesComparison MergeGamesComparisonData(GamesComparison data, GamesComparison existingData, uint lastLoadedPage)
        {
            if (existingData != null)
            {
                // Pages must arrive in increasing order; re-merging page 2 after page 3 would
                // duplicate rows, so it is rejected. For example, existing page 1 accepts page 2
                // but throws on page 1.
                if (lastLoadedPage <= existingData.LastLoadedPage)
                {
                    throw new ArgumentException("Trying to merge an existing page");
                }

                // The page number is recorded before the rows are added, so the stored page
                // advances even if adding fails partway.
                existingData.LastLoadedPage = lastLoadedPage;
                existingData.AddRange(data);

                return existingData;
            }

            // With nothing cached yet, the fresh page becomes the data as it is.
            return data;
        }
    }
}
