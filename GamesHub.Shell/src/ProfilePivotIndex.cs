namespace GamesHub.Shell
{
    /// <summary>
    /// Determines which section of the profile to first navigate to
    /// </summary>
    public enum ProfilePivotIndex
    {
        /// <summary>
        /// The Achievements/Games tab of the profile page
        /// </summary>
        Achievement = 0,

        /// <summary>
        /// The Profile tab of the profile page
        /// </summary>
        Profile = 1
    }
}
