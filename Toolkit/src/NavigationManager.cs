/*
 * Keeps a stack of GUID page ids that mirrors the frame's back stack, on top of a
 * NavigationStackManager that drives the phone frame. When a page persistence manager is supplied,
 * it uses those ids to save, restore and delete each page's view model across suspend and resume.
 * Navigate calls stash the target context in a callback. The stack manager then raises
 * PageNavigated, and OnPageNavigated routes each event by mode to a handler. Each handler updates
 * pageStack, persists or restores data, assigns the context and records previousPage. Initialize
 * must run for the suspend and resume handlers to be attached.
 */
using System;
using System.Threading.Tasks;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Toolkit.Common;


namespace Toolkit
{
    public class NavigationManager : INavigationManager
    {
        private const string ComponentName = "Toolkit.NavigationManager";
        /// <summary>
        /// Cache keys passed to CacheManager Load and Save for the two collections below.
        /// </summary>
        private const string PageStackFilename = "PageStackFilename{DC5CB18B-AA1E-48B5-A655-65FCCA78EC38}";
        private const string SingleInstancePageIdsFilename = "SingleInstancePageIdsFilename{22090F22-2E50-4E84-9265-2EEB504B4133}";

        private NavigationStackManager navigationStackManager;
        /// <summary>
        /// One id per page in history, with the top belonging to the page currently shown;
        /// CurrentPageId reads the top.
        /// </summary>
        private XmlSerializableStack<Guid> pageStack = new XmlSerializableStack<Guid>();
        /// <summary>
        /// Maps a page type's full name to the single id reused for pages that disallow multiple
        /// instances.
        /// </summary>
        private XmlSerializableDictionary<string, Guid> singleInstancePageIds = new XmlSerializableDictionary<string, Guid>();
        /// <summary>
        /// Last page arrived at; its view model is saved under the top id when it is left.
        /// </summary>
        private IApplicationPage previousPage;
        private IPagePersistenceManager pagePersistenceManager;
        /// <summary>
        /// Set by the navigation callbacks and consumed once by SetDestinationPageContext.
        /// </summary>
        private IApplicationPageContext destinationPageContext;
        private bool isInitialized;
        /// <summary>
        /// Non-null only while Restore is loading, so other callers can await the same load.
        /// </summary>
        private TaskCompletionSource<bool> restoreCompletion;
        private bool supportTombstoning;

        public NavigationManager(PhoneApplicationFrame rootFrame, IPagePersistenceManager pagePersistenceManager, bool performMemoryChecks = true)
        {
            if (rootFrame == null)
            {
                throw new ArgumentNullException("rootFrame");
            }

            // Tombstoning support depends solely on whether a persistence manager was supplied.
            if (pagePersistenceManager != null)
            {
                this.supportTombstoning = true;
            }

            this.pagePersistenceManager = pagePersistenceManager;
            this.navigationStackManager = new NavigationStackManager(rootFrame, performMemoryChecks);
            // Every frame navigation reaches this class through this subscription.
            this.navigationStackManager.PageNavigated += this.OnPageNavigated;
        }

        public event EventHandler<NavigationEventArgs> DefaultPageNavigated;

        internal event EventHandler<NavigationEventArgs> PageNavigated;

        public Uri CurrentPage { get { return this.navigationStackManager.CurrentPage; } }

        public bool IsUnwindingNavigationStack { get { return this.navigationStackManager.IsUnwinding; } }

        internal object CurrentPageDataContext { get { return this.navigationStackManager.CurrentPageDataContext; } }

        private string CurrentPageId
        {
            get
            {
                // Returns an empty string when no page has been recorded yet.
                return this.pageStack.Count > 0 ? this.pageStack.Peek().ToString("D", System.Globalization.CultureInfo.InvariantCulture) : string.Empty;
            }
        }

        public void Initialize()
        {
            // isInitialized is set before the shell check, so a missing IShell is not retried on
            // later calls.
            if (this.isInitialized)
            {
                return;
            }

            this.isInitialized = true;

            if (!Container.Instance.CanResolve<IShell>())
            {
                return;
            }

            Container.Instance.Shell().Resumed += this.Application_Resumed;
            Container.Instance.Shell().Suspended += this.Application_Suspended;
        }

        public void Navigate(Uri uri)
        {
            this.Navigate(uri, null, null);
        }

        public void Navigate(Uri uri, IApplicationPageContext pageContext)
        {
            this.Navigate(uri, pageContext, null);
        }

        public void Navigate(Uri uri, IApplicationPageContext pageContext, Func<Uri, int, bool> matchUri)
        {
            // The context is stored by the callback given to the stack manager, then applied to
            // the arriving page by SetDestinationPageContext.
            this.navigationStackManager.Navigate(uri, matchUri, () => { this.destinationPageContext = pageContext; });
        }

        public void NavigateBack()
        {
            this.navigationStackManager.NavigateBack();
        }

        public void UnwindAndNavigate(Uri uri, IApplicationPageContext pageContext)
        {
            this.navigationStackManager.UnwindAndNavigate(uri, () => { this.destinationPageContext = pageContext; });
        }

        public void UnwindOrNavigate(Uri uri, IApplicationPageContext pageContext, Func<Uri, int, bool> matchUri)
        {
            this.navigationStackManager.UnwindOrNavigate(uri, matchUri, () => { this.destinationPageContext = pageContext; });
        }

        private async Task Restore()
        {
            // A restore already in progress is awaited rather than started a second time.
            if (this.restoreCompletion != null)
            {
                await this.restoreCompletion.Task;
                return;
            }

            this.restoreCompletion = new TaskCompletionSource<bool>();

            // Loaded data replaces both collections, so any ids recorded before the restore would
            // be lost.
            if (this.pageStack?.Count > 0 || this.singleInstancePageIds?.Count > 0)
            {
                throw new NotSupportedException("cannot restore state after navigations have occured");
            }

            this.pageStack = await Container.Instance.CacheManager().Load<XmlSerializableStack<Guid>>(PageStackFilename);
            this.singleInstancePageIds = await Container.Instance.CacheManager().Load<XmlSerializableDictionary<string, Guid>>(SingleInstancePageIdsFilename);

            // The source is cleared after completion so that OnNavigatedFromBackground waiters are
            // released and only an active load is awaited.
            this.restoreCompletion.SetResult(true);
            this.restoreCompletion = null;
        }

        private async void Application_Resumed(object sender, ActivatedEventArgs e)
        {
            // A preserved instance still holds its in-memory stacks, so nothing is reloaded.
            if (e.IsInstancePreserved || !this.supportTombstoning)
            {
                return;
            }

            await this.Restore();
        }

        private void Application_Suspended(object sender, EventArgs e)
        {
            if (!this.supportTombstoning)
            {
                return;
            }

            // Each save blocks so that both writes finish before the suspend handler returns.
            Utils.RunAsBlocking(() => Container.Instance.CacheManager().Save(PageStackFilename, this.pageStack));
            Utils.RunAsBlocking(() => Container.Instance.CacheManager().Save(SingleInstancePageIdsFilename, this.singleInstancePageIds));
        }

        private void RaiseDefaultPageNavigated(NavigationEventArgs e)
        {
            EventHandler<NavigationEventArgs> defaultPageNavigated = this.DefaultPageNavigated;
            defaultPageNavigated?.Invoke(this, e);
        }

        private void OnPageNavigated(object sender, NavigationEventArgs e)
        {
            // A New navigation with no content is treated as the app moving to the background.
            if (e.NavigationMode == NavigationMode.New)
            {
                if (e.Content == null)
                {
                    this.OnNavigatedToBackground();
                }
                else
                {
                    // DefaultPageNavigated fires only for new pages this manager did not initiate,
                    // and it fires before the page id is pushed.
                    if (!e.IsNavigationInitiator)
                    {
                        this.RaiseDefaultPageNavigated(e);
                    }

                    this.OnNavigatedToNewPage(e.Content as IApplicationPage);
                }
            }
            else if (e.NavigationMode == NavigationMode.Back)
            {
                // A back navigation initiated here returns to an earlier page, while one with
                // content that was not initiated here is a return from the background.
                if (e.IsNavigationInitiator)
                {
                    this.OnNavigatedBackToPage(e.Content as IApplicationPage);
                }
                else if (e.Content != null)
                {
                    this.OnNavigatedFromBackground(e.Content as IApplicationPage);
                }
            }

            // Listeners of PageNavigated are notified only when there is page content.
            if (e.Content != null)
            {
                EventHandler<NavigationEventArgs> handler = this.PageNavigated;
                handler?.Invoke(this, e);
            }
        }

        private void OnNavigatedToNewPage(IApplicationPage page)
        {
            if (page == null)
            {
                throw new NotSupportedException("application does not support pages that do not implement IApplicationPage");
            }

            // Saving happens before the push, while CurrentPageId still names the page being left.
            this.PersistPreviousPageDataContext();

            // Dropping the previous page's back entry and its id keeps both stacks aligned. For
            // example, [A,B] with B flagged, on navigating to C, saves B, pops B and then pushes
            // C, leaving [A,C].
            if (this.previousPage?.RemoveFromNavigationStack == true)
            {
                this.navigationStackManager.RemoveBackEntry(NavigationMode.New);
                this.pageStack.Pop();
            }

            var pageId = this.GeneratePageId(page);
            this.pageStack.Push(pageId);

            this.SetDestinationPageContext(page);

            this.previousPage = page;
        }

        private async void OnNavigatedFromBackground(IApplicationPage page)
        {
            if (this.restoreCompletion != null)
            {
                // Waiting here ensures CurrentPageId reads the restored stack instead of the empty
                // one.
                await this.restoreCompletion.Task;
            }

            this.AttemptRestorePageDataContext(page);
            this.previousPage = page;
        }

        private void OnNavigatedBackToPage(IApplicationPage page)
        {
            // The top id belongs to the page being left. For example, going back in [A,B] deletes
            // B's data, pops it to leave [A], and then restores A under A's id.
            if (this.supportTombstoning)
            {
                this.pagePersistenceManager.DeletePage(this.CurrentPageId);
                this.pageStack.Pop();

                this.AttemptRestorePageDataContext(page);
            }

            this.SetDestinationPageContext(page);

            this.previousPage = page;
        }

        private void OnNavigatedToBackground()
        {
            // At this point previousPage is the page still showing, so it is saved under the
            // current top id.
            this.PersistPreviousPageDataContext();
        }

        private void AttemptRestorePageDataContext(IApplicationPage page)
        {
            if (page == null)
            {
                throw new NotSupportedException("application does not support pages that do not implement IApplicationPage");
            }

            if (!this.supportTombstoning)
            {
                return;
            }

            // The page's data is looked up by the id now on top of pageStack.
            this.pagePersistenceManager.RestorePage(page, this.CurrentPageId);
        }

        private void SetDestinationPageContext(IApplicationPage page)
        {
            // A pending context is used once; without one the page gets PageContext.Empty, so a
            // context from an earlier navigation never carries over.
            if (this.destinationPageContext != null)
            {
                page.Context = this.destinationPageContext;
                this.destinationPageContext = null;
            }
            else
            {
                page.Context = PageContext.Empty;
            }
        }

        private void PersistPreviousPageDataContext()
        {
            // Nothing is saved unless tombstoning is on and the page reports that its view model
            // needs saving.
            if (this.previousPage == null || !this.supportTombstoning || !this.previousPage.NeedToSaveViewModel)
            {
                return;
            }

            this.pagePersistenceManager.SavePage(this.previousPage, this.CurrentPageId);
        }

        private Guid GeneratePageId(IApplicationPage page)
        {
            // Multi-instance pages get a fresh id each time, so their saved data never collides.
            if (page.AllowMultipleInstances)
            {
                return Guid.NewGuid();
            }

            // reuse singleton instance page ids
            Guid pageId;
            // Single-instance pages reuse the id stored under their type's full name, so a second
            // visit to the same page type yields the same Guid as the first.
            if (!this.singleInstancePageIds.TryGetValue(page.GetType().FullName, out pageId))
            {
                pageId = Guid.NewGuid();
                this.singleInstancePageIds.Add(page.GetType().FullName, pageId);
            }

            return pageId;
        }
    }
}
