namespace GamesHub.Contracts
{
    /// <summary>
    /// Kind of spotlight tiles.
    /// </summary>
    public enum SpotlightTileType
    {
        /// <summary>Game tiles.</summary>
        Games
    }
}
