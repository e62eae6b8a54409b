namespace GamesHub.Contracts
{
    /// <summary>
    /// Who may see a gamer's profile.
    /// </summary>
    public enum ProfileSharing
    {
        /// <summary>Not known.</summary>
        Unknown,

        /// <summary>Everyone.</summary>
        Everyone,

        /// <summary>Friends only.</summary>
        FriendsOnly,

        /// <summary>Nobody.</summary>
        Blocked
    }
}
