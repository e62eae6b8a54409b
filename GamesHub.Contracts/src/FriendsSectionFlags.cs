namespace GamesHub.Contracts
{
    /// <summary>
    /// Sections of each friend's profile asked for with a friend list.
    /// </summary>
    public enum FriendsSectionFlags
    {
        /// <summary>No section.</summary>
        None = 0
    }
}
