namespace Toolkit.Common
{
    /// <summary>
    /// Provides context information from the parent application page.
    /// </summary>
    public interface IApplicationPageContext
    {
        /// <summary>
        /// Gets the navigation context, if any, for the application page.
        /// </summary>
        object NavigationContext { get; }

        /// <summary>
        /// Gets the data context, if any, for the application page.
        /// </summary>
        object DataContext { get; }

    }
}
