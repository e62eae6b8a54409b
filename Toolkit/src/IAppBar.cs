namespace Toolkit
{
    /// <summary>
    /// A custom application bar hosted by the shell frame.
    /// </summary>
    public interface IAppBar
    {
        /// <summary>
        /// Gets the height the bar reserves at the bottom of the page.
        /// </summary>
        double ReservedHeight { get; }

        /// <summary>
        /// Lets the bar handle the back key (for example to close its menu).
        /// </summary>
        /// <returns>True when the bar consumed the key.</returns>
        bool TryHandleEscape();
    }
}
