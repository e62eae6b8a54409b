namespace GamesHub.Model
{
    /// <summary>
    /// Lists down the different possible states that can be displayed.
    /// </summary>
    public enum States
    {
        /// <summary>
        ///  Valid state
        /// </summary>
        ValidState = 0,

        /// <summary>
        /// Error state
        /// </summary>
        ErrorState = 1,

        /// <summary>
        /// NoContent state
        /// </summary>
        NoContentState = 2,

        /// <summary>
        /// Loading state
        /// </summary>
        LoadingState = 3,

        /// <summary>
        /// ValidState with no achievements
        /// </summary>
        ValidStateNoAchievements = 4
    }
}
