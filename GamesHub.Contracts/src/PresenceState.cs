namespace GamesHub.Contracts
{
    /// <summary>
    /// Online state of a gamer.
    /// </summary>
    public enum PresenceState
    {
        /// <summary>Offline.</summary>
        Offline,

        /// <summary>Online.</summary>
        Online
    }
}
