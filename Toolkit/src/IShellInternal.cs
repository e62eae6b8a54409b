namespace Toolkit
{
    /// <summary>
    /// Shell operations used only inside the toolkit.
    /// </summary>
    internal interface IShellInternal
    {
        /// <summary>
        /// Shows or hides the busy indicator shown while a navigation is queued.
        /// </summary>
        /// <param name="on">True to show it, false to hide it.</param>
        void ToggleBusyNavigation(bool on);
    }
}
