namespace GamesHub.Contracts
{
    /// <summary>
    /// Kind of spotlight tile target.
    /// </summary>
    public enum SpotlightUrlType
    {
        /// <summary>No target.</summary>
        None,

        /// <summary>An app, by id.</summary>
        App,

        /// <summary>A web page.</summary>
        Identified
    }
}
