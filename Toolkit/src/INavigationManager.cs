namespace Toolkit
{
    using System;
    using Toolkit.Common;

    /// <summary>
    /// Navigates between pages, handing each page its context.
    /// </summary>
    public interface INavigationManager
    {
        /// <summary>
        /// Navigates to a page with a context.
        /// </summary>
        /// <param name="uri">The page URI.</param>
        /// <param name="pageContext">The context handed to the page.</param>
        void Navigate(Uri uri, IApplicationPageContext pageContext);

        /// <summary>
        /// Goes back one page.
        /// </summary>
        void NavigateBack();

        /// <summary>
        /// Unwinds the back stack and navigates to a page.
        /// </summary>
        /// <param name="uri">The page URI.</param>
        /// <param name="pageContext">The context handed to the page.</param>
        void UnwindAndNavigate(Uri uri, IApplicationPageContext pageContext);

        /// <summary>
        /// Goes back to a matching page if the back stack holds one, otherwise unwinds and navigates.
        /// </summary>
        /// <param name="uri">The page URI.</param>
        /// <param name="pageContext">The context handed to the page.</param>
        /// <param name="matchUri">Tells whether a back stack entry (URI, steps back) is the page to return to.</param>
        void UnwindOrNavigate(Uri uri, IApplicationPageContext pageContext, Func<Uri, int, bool> matchUri);
    }
}
