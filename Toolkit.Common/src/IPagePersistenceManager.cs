namespace Toolkit.Common
{
    /// <summary>
    /// Persist pages.
    /// </summary>
    public interface IPagePersistenceManager
    {
        /// <summary>
        /// Called to persist a page on back button or swiping out away.
        /// </summary>
        /// <param name="page">Current page.</param>
        /// <param name="pageId">Current page unique ID.</param>
        void SavePage(IApplicationPage page, string pageId);

        /// <summary>
        /// Called to restore back the page.
        /// </summary>
        /// <param name="page">Page where data needs to be restored.</param>
        /// <param name="pageId">Current page unique ID.</param>
        void RestorePage(IApplicationPage page, string pageId);

        /// <summary>
        /// Called to delete an existing page.
        /// </summary>
        /// <param name="pageId">Current page unique ID to delete.</param>
        void DeletePage(string pageId);
    }
}
