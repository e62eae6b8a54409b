namespace Toolkit.Common
{
    /// <summary>
    /// Indicates either a navigating forward or a navigating backward.
    /// </summary>
    public enum ShellNavigationMode
    {
        /// <summary>
        /// Navigating forward.
        /// </summary>
        New, 

        /// <summary>
        /// Navigating backward.
        /// </summary>
        Back
    }
}
