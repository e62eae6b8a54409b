namespace GamesHub.Contracts
{
    /// <summary>
    /// Sections a profile update can touch.
    /// </summary>
    public enum UpdateProfileSection
    {
        /// <summary>Only the properties sent.</summary>
        DifferenceProfile = 1
    }
}
