using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Toolkit.Common;

namespace Toolkit
{
    /// <summary>
    /// Helper to ease the navigation between pages, minimizing memory consumption
    /// </summary>
    internal class NavigationStackManager
    {
        private const string ComponentName = "Toolkit.NavigationStackManager";

        private PhoneApplicationFrame rootFrame;
        /// <summary>
        /// Pending navigation steps, run one per Navigated event so each frame navigation completes
        /// before the next starts.
        /// </summary>
        private Queue<Action> navigationQueue = new Queue<Action>();
        private bool isBusyNavigating = false;
        private bool performMemoryChecks;

        /// <summary>
        /// Creates a new instance
        /// </summary>
        /// <param name="rootFrame">The application's root frame</param>
        /// <param name="performMemoryChecks">Whether to perform or no memory checks when navigating</param>
        public NavigationStackManager(PhoneApplicationFrame rootFrame, bool performMemoryChecks)
        {
            if (rootFrame == null)
                throw new ArgumentNullException("rootFrame");

            this.rootFrame = rootFrame;
            this.rootFrame.Navigated += RootFrame_Navigated;
            this.performMemoryChecks = performMemoryChecks;
        }

        /// <summary>
        /// Occurs when a new page becomes the current page
        /// </summary>
        public event EventHandler<NavigationEventArgs> PageNavigated;

        /// <summary>
        /// Gets the uri of the page currently shown by the root frame
        /// </summary>
        public Uri CurrentPage
        {
            get { return rootFrame.Source; }
        }

        /// <summary>
        /// Retrieves the data context of the current page, or null if there is none
        /// </summary>
        public object CurrentPageDataContext
        {
            get
            {
                var page = rootFrame.Content as PhoneApplicationPage;
                return page != null ? page.DataContext : null;
            }
        }

        /// <summary>
        /// Gets whether the stack is currently unwinding or not
        /// </summary>
        public bool IsUnwinding
        {
            get { return isBusyNavigating; }
        }

        /// <summary>
        /// Navigates to the specified page
        /// </summary>
        /// <param name="uri">See <see cref="PhoneApplicationFrame.Navigate"/></param>
        /// <param name="matchUri">Optional criteria to recognize already visited pages. If null, the whole path will be unwinded</param>
        /// <param name="beforeNavigateAction">Delegate to execute before each page is navigated to</param>
        public void Navigate(Uri uri, Func<Uri, int, bool> matchUri, Action beforeNavigateAction)
        {
            if (isBusyNavigating)
                return; // do not process a new navigation request while busy.

            // matchUri is asked with depth 0 for the current page; a match means the target is
            // already shown.
            if ((matchUri != null && matchUri(rootFrame.Source, 0)) || (Uri.Compare(uri, rootFrame.Source, UriComponents.AbsoluteUri, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0))
                return; // skip trivial navigations

            // GoBackToPage queues back steps only on a match; when it returns false nothing has
            // been queued for this request yet.
            if (!GoBackToPage(matchUri, beforeNavigateAction))
            {
                // When memory is low, forward navigation is replaced by clearing the whole back
                // stack, so the new page starts with an empty history.
                if (performMemoryChecks && DeviceUtils.MemorySafezoneBreached)
                {
                    this.UnwindAndNavigate(uri, beforeNavigateAction);
                    return;
                }

                beforeNavigateAction?.Invoke();
                this.SubmitNavigationRequest(uri);
            }

            // Starts the first queued step; later steps are started from RootFrame_Navigated as
            // each navigation finishes.
            this.DoNavigation();
        }

        /// <summary>
        /// Navigates the root frame to the previous visited page if applicable
        /// </summary>
        public void NavigateBack()
        {
            try
            {
                if (rootFrame.CanGoBack)
                    rootFrame.GoBack();
            }
            catch (InvalidOperationException)
            {
            }
        }

        /// <summary>
        /// Unwinds the app's back stack and navigates to the specified page
        /// </summary>
        /// <param name="uri">See <see cref="PhoneApplicationFrame.Navigate"/></param>
        /// <param name="beforeNavigateAction">Delegate to execute before each page is navigated to</param>
        public void UnwindAndNavigate(Uri uri, Action beforeNavigateAction)
        {
            if (isBusyNavigating)
                return; // do not process a new navigation request while busy.

            if (Uri.Compare(uri, rootFrame.Source, UriComponents.AbsoluteUri, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
                return; // skip trivial navigations

            // The count is read before any step runs, because every GoBack shrinks the back stack
            // while the queue drains.
            int backStackEntriesCount = rootFrame.BackStack.Count();
            // The busy state is only shown when there is history to unwind, and it blocks new
            // requests until the queue is empty.
            if (backStackEntriesCount >= 1)
                this.ToggleBusy(true);

            // navigate back for each entry on the back stack
            if (backStackEntriesCount > 0)
                for (int pageIndex = 0; pageIndex < backStackEntriesCount; pageIndex++)
                    this.SubmitNavigationBackRequest(null);

            // The before-navigate action runs inside the queued step, just before the forward
            // navigation, after all back steps are done.
            this.SubmitNavigationRequest(uri, beforeNavigateAction);
            this.DoNavigation();
        }

        /// <summary>
        /// Navigates to the specified page if it is already in the back stack, otherwise unwinds the back stack and navigates to it
        /// </summary>
        /// <param name="uri">See <see cref="PhoneApplicationFrame.Navigate"/></param>
        /// <param name="matchUri">Optional criteria to recognize already visited pages. If specified and not null, any page already visited will
        /// just be cleaned from the journal instead of being navigated to</param>
        /// <param name="beforeNavigateAction">Delegate to execute before each page is navigated to</param>
        public void UnwindOrNavigate(Uri uri, Func<Uri, int, bool> matchUri, Action beforeNavigateAction)
        {
            if (isBusyNavigating)
                return; // do not process a new navigation request while busy.

            if (Uri.Compare(uri, rootFrame.Source, UriComponents.AbsoluteUri, UriFormat.Unescaped, StringComparison.OrdinalIgnoreCase) == 0)
                return; // skip trivial navigations

            // Entries are compared with Equals on the Uri, not with the case-insensitive
            // comparison used above, so a difference in case sends the request to
            // UnwindAndNavigate.
            if (rootFrame.BackStack.Any(entry => Equals(entry.Source, uri)))
                this.Navigate(uri, matchUri, beforeNavigateAction);
            else
                this.UnwindAndNavigate(uri, beforeNavigateAction);
        }

        /// <summary>
        /// Removes the last back stack entry that has been navigated, if there's one and if the navigation mode is also specified
        /// </summary>
        /// <param name="navigationMode">See <see cref="NavigationEventArgs.NavigationMode"/></param>
        public void RemoveBackEntry(NavigationMode navigationMode)
        {
            // Only a New navigation has added an entry to remove; going back or refreshing leaves
            // the stack as it was.
            if (navigationMode == NavigationMode.New && rootFrame.Content != null)
            {
                try
                {
                    rootFrame.RemoveBackEntry();
                }
                catch (NullReferenceException)
                {
                }
            }
        }

        private void SubmitNavigationRequest(Uri uri)
        {
            this.SubmitNavigationRequest(uri, null);
        }

        private void SubmitNavigationRequest(Uri uri, Action beforeNavigationAction)
        {
            // The action is captured now but runs only when dequeued, so uri and the callback are
            // read at that time.
            navigationQueue.Enqueue(() =>
            {
                beforeNavigationAction?.Invoke();

                try
                {
                    rootFrame.Navigate(uri);
                }
                catch (InvalidOperationException)
                {
                }
            });
        }

        private void SubmitNavigationBackRequest(Action beforeNavigationAction)
        {
            navigationQueue.Enqueue(() =>
            {
                beforeNavigationAction?.Invoke();
                this.NavigateBack();
            });
        }

        /// <summary>
        /// The queue being empty means the last step has finished; this clears the busy flag and
        /// lets new requests through again.
        /// </summary>
        private void DoNavigation()
        {
            // check if processing is complete
            if (navigationQueue.Count == 0)
                this.ToggleBusy(false);

            // get next navigation if there is something on the queue
            if (navigationQueue.Count > 0)
            {
                var nextAction = navigationQueue.Dequeue();
                nextAction();
            }
        }

        /// <summary>
        /// Returns true only when a back stack entry matched and the back steps were queued.
        /// backPages counts from 1 for the most recent entry, which is one GoBack away.
        /// </summary>
        private bool GoBackToPage(Func<Uri, int, bool> matchUri, Action beforeNavigateAction)
        {
            if (matchUri != null)
            {
                bool found = false;
                int backPages = 0;

                foreach (var entry in rootFrame.BackStack)
                {
                    backPages += 1;
                    if (matchUri(entry.Source, backPages))
                    {
                        found = true;
                        break;
                    }
                }

                // Only a match with more than one entry to go back sets the busy flag; it stays
                // set until the queued back steps have drained.
                if (found && backPages > 1) // get the busy indicator set up ...
                    this.ToggleBusy(true);

                if (found)
                {
                    // Back navigate to given Uri
                    for (int pageIndex = 0; pageIndex < backPages; pageIndex++)
                        this.SubmitNavigationBackRequest(pageIndex == (backPages - 1) ? beforeNavigateAction : null); // add a callback on the last navigation request only

                    return true;
                }
            }

            return false;
        }

        private void RootFrame_Navigated(object sender, NavigationEventArgs e)
        {
            this.RaiseNavigatedToPage(e);
            // Each completed navigation, including ones not started here, moves the queue forward
            // by one step.
            this.DoNavigation();
        }

        private void RaiseNavigatedToPage(NavigationEventArgs e)
        {
            PageNavigated?.Invoke(this, e);
        }

        private void ToggleBusy(bool on)
        {
            // Without a shell the busy flag never changes, so navigation requests are never
            // blocked as busy.
            var shell = Container.Instance.Resolve<IShell>() as IShellInternal;

            if (shell == null)
                return;

            if (on)
            {
                // Both directions ignore repeated calls, so the shell sees exactly one on and one
                // off for each busy period.
                if (isBusyNavigating == false)
                {
                    isBusyNavigating = true;
                    shell.ToggleBusyNavigation(true);
                }
            }
            else if (isBusyNavigating)
            {
                shell.ToggleBusyNavigation(false);
                isBusyNavigating = false;
            }
        }
    }
}
