namespace Toolkit.Common
{
    /// <summary>
    /// Common states that View Model's perform a transition through.
    /// </summary>
    public enum ViewModelState
    {
        /// <summary>
        /// Invalid state.
        /// </summary>
        InvalidState = -1,

        /// <summary>
        /// View Model has valid content.
        /// </summary>
        ValidContentState = 0,

        /// <summary>
        /// View Model is in an error state (an internal state or content requested failed).
        /// </summary>
        ErrorState = 1,

        /// <summary>
        /// View Model has no content (useful when adding content).
        /// </summary>
        NoContentState = 2,

        /// <summary>
        /// View Model is in a loading state (loading content or waiting for content).
        /// </summary>
        LoadingState = 3
    }
}
