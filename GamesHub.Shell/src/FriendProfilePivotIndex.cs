namespace GamesHub.Shell
{
    /// <summary>
    /// A friend's profile navigation parameters
    /// </summary>
    public enum FriendProfilePivotIndex
    {
        /// <summary>
        /// Starts on the messages tab
        /// </summary>
        Messages = 0,
 
        /// <summary>
        /// Starts on the profile list
        /// </summary>
        ProfileList = 1
    }
}
