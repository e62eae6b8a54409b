namespace GamesHub.Model
{
    /// <summary>
    /// A container that is passed when refreshing the gamerprofile games list
    /// </summary>
    public class GamesRefreshData : IRefreshParams
    {
        /// <summary>
        /// Initializes a new instance of the GamesRefreshData class
        /// </summary>
        /// <param name="pageNumber">The page number for refreshing</param>
        public GamesRefreshData(uint pageNumber)
        {
            // Page numbering starts at zero; GamesMergeData treats page 0 as the first page.
            this.PageNumber = pageNumber;
        }

        /// <summary>
        /// Gets the page number being refreshed
        /// </summary>
        public uint PageNumber { get; private set; }
    }
}
