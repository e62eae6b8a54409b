namespace GamesHub.Model
{
    /// <summary>
    /// A container passed when merging data from the cache with data from the network
    /// </summary>
    public class GamesMergeData : GamesRefreshData, IMergeParams
    {
        /// <summary>
        /// Initializes a new instance of the GamesMergeData class
        /// </summary>
        /// <param name="pageNumber">The page number for refreshing</param>
        public GamesMergeData(uint pageNumber)
            : base(pageNumber)
        {
        }

        /// <summary>
        /// Gets a value indicating whether or not we should merge data
        /// </summary>
        public bool ShouldMerge
        {
            // Page 0 replaces the cached data; any later page is merged with what is already
            // cached.
            get { return this.PageNumber != 0; }
        }
    }
}
