using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Toolkit.Common;

namespace Toolkit
{
    /// <summary>
    /// Manages the data context cached for Mango pages
    /// </summary>
    public class PagePersistenceManager : IPagePersistenceManager
    {
        private const string ComponentName = "PagePersistenceManager";
        /// <summary>
        /// This fixed key holds the whole locator in the cache, so save and restore must use the
        /// same value.
        /// </summary>
        private const string LocatorPath = "Locator_{7C7EBE70-9DD4-4F9C-AE34-C4FBAF665FE1}";

        private ViewModelLocator locator;
        private ICacheManager cacheManager;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="knownTypes">List of type expected to be serialized or deserialized</param>
        public PagePersistenceManager(IEnumerable<Type> knownTypes)
        {
            if (knownTypes == null)
                throw new ArgumentNullException("knownTypes");

            this.cacheManager = new CacheManager(knownTypes);
        }

        private ViewModelLocator Locator
        {
            get
            {
                // The locator is created lazily, so Restore can only replace it if no page has
                // touched Locator since start-up.
                this.locator = this.locator ?? new ViewModelLocator();
                return this.locator;
            }
        }

        /// <summary>
        /// Initializes the instance
        /// </summary>
        public void Initialize()
        {
            if (Container.Instance.CanResolve<IShell>())
            {
                Container.Instance.Shell().Resumed += (sender, e) =>
                {
                    // An instance that was kept in memory still holds its locator, so only a fresh
                    // process reloads from the cache.
                    if (e.IsInstancePreserved == false)
                        Utils.RunAsBlocking(this.Restore);
                };
                Container.Instance.Shell().Suspended += (sender, e) =>
                {
                    Utils.RunAsBlocking(() => this.cacheManager.Save(LocatorPath, this.Locator));
                };
            }
        }

        /// <summary>
        /// Caches the page's <see cref="IApplicationPage.Context"/>
        /// </summary>
        /// <param name="page">The page</param>
        /// <param name="pageId">ID of the page used to save and restore it</param>
        public void SavePage(IApplicationPage page, string pageId)
        {
            if (page == null)
                throw new ArgumentNullException("page");

            if (string.IsNullOrEmpty(pageId))
                throw new ArgumentNullException("pageId");

            // The page's data context must be a ViewModelBase; otherwise the cast throws.
            this.Locator.AddOrSet(pageId, (ViewModelBase)page.Context.DataContext);
        }

        /// <summary>
        /// Restores the page's <see cref="IApplicationPage.Context"/>
        /// </summary>
        /// <param name="page">The page</param>
        /// <param name="pageId">ID of the page used to save and restore it</param>
        public void RestorePage(IApplicationPage page, string pageId)
        {
            if (page == null)
                throw new ArgumentNullException("page");

            if (string.IsNullOrEmpty(pageId))
                throw new ArgumentNullException("pageId");

            // A page that already has a data context is left alone, and an unknown id is ignored.
            if (page.Context.DataContext != null || !this.Locator.ContainsKey(pageId))
                return;

            page.Context = new PageContext(this.Locator.Locate(pageId));

            // Non-persistent pages are restored only once; the entry is removed after the first
            // restore.
            if (!page.Persistent)
                this.Locator.Remove(pageId);
        }

        /// <summary>
        /// Deletes an existing pageId is any
        /// </summary>
        /// <param name="pageId">ID of the page used to restore it</param>
        public void DeletePage(string pageId)
        {
            this.Locator.Remove(pageId);
        }

        private async Task Restore()
        {
            // Loading over a locator that is already in use would replace contexts that pages are
            // holding, so this is refused.
            if (this.locator != null)
                throw new NotSupportedException("cannot restore instance because it's already initialized");

            this.locator = await this.cacheManager.Load<ViewModelLocator>(LocatorPath);
        }
    }
}
