// Stands in for the Windows Phone platform's System.Windows.Controls.Frame: navigation creates the
// page a URI names (from the XAML's x:Class), keeps a back stack of live pages and raises
// Navigating, Navigated and NavigationFailed on the UI thread; a host switches away from the app
// and back (SwitchAway/SwitchBack). Nothing is shown.
namespace System.Windows.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Navigation;

    public class Frame : ContentControl
    {
        private readonly List<JournalEntry> backStack = new List<JournalEntry>();

        private int pendingToken;

        public Frame()
        {
            this.NavigationService = new NavigationService(this);
        }

        public event NavigatedEventHandler Navigated;

        public event NavigatingCancelEventHandler Navigating;

        public event NavigationFailedEventHandler NavigationFailed;

        public event NavigationStoppedEventHandler NavigationStopped;

        public NavigationService NavigationService { get; private set; }

        public UriMapperBase UriMapper { get; set; }

        /// <summary>Gets the URI of the current content (as asked for, before mapping).</summary>
        public Uri CurrentSource { get; private set; }

        /// <summary>Gets or sets the URI being or last navigated to; setting it navigates.</summary>
        public Uri Source
        {
            get { return this.CurrentSource; }
            set { this.Navigate(value); }
        }

        public bool CanGoBack
        {
            get { return this.backStack.Count > 0; }
        }

        /// <summary>Gets the back stack, most recent entry first.</summary>
        public IEnumerable<JournalEntry> BackStack
        {
            get { return Enumerable.Reverse(this.backStack).ToList(); }
        }

        /// <summary>Starts a navigation to <paramref name="source"/>; it runs later on the UI thread.</summary>
        public bool Navigate(Uri source)
        {
            if (source == null)
            {
                throw new ArgumentNullException("source");
            }

            int token = ++this.pendingToken;
            this.Dispatcher.BeginInvoke(() => this.RunNavigation(source, NavigationMode.New, token));
            return true;
        }

        public void GoBack()
        {
            if (!this.CanGoBack)
            {
                throw new InvalidOperationException("Cannot go back: the back stack is empty.");
            }

            int token = ++this.pendingToken;
            this.Dispatcher.BeginInvoke(() => this.RunNavigation(null, NavigationMode.Back, token));
        }

        public JournalEntry RemoveBackEntry()
        {
            if (this.backStack.Count == 0)
            {
                return null;
            }

            JournalEntry entry = this.backStack[this.backStack.Count - 1];
            this.backStack.RemoveAt(this.backStack.Count - 1);
            return entry;
        }

        /// <summary>
        /// Host side: the phone switches to another app or its own screens; the page is left by a
        /// navigation to app://external/ that carries no content, as on the phone.
        /// </summary>
        public void SwitchAway()
        {
            Uri external = new Uri("app://external/");
            NavigatingCancelEventArgs navigating = new NavigatingCancelEventArgs(external, NavigationMode.New, false);
            NavigationEventArgs args = new NavigationEventArgs(null, external, NavigationMode.New, false);
            if (this.Navigating != null)
            {
                this.Navigating(this, navigating);
            }

            if (this.Content != null)
            {
                this.OnPageNavigatingFrom(this.Content, navigating);
                this.OnPageNavigatedFrom(this.Content, args);
            }

            if (this.Navigated != null)
            {
                this.Navigated(this, args);
            }
        }

        /// <summary>Host side: the phone switches back to the app; its page is entered again (a back navigation it did not start).</summary>
        public void SwitchBack()
        {
            NavigationEventArgs args = new NavigationEventArgs(this.Content, this.CurrentSource, NavigationMode.Back, false);
            if (this.Navigated != null)
            {
                this.Navigated(this, args);
            }

            if (this.Content != null)
            {
                this.OnPageNavigatedTo(this.Content, args);
            }
        }

        /// <summary>Maps a URI through the UriMapper, as the frame does before it loads a page.</summary>
        internal Uri Map(Uri uri)
        {
            return this.UriMapper != null ? this.UriMapper.MapUri(uri) ?? uri : uri;
        }

        /// <summary>Called on the page being left before the frame navigates away (Navigating may be cancelled).</summary>
        internal virtual void OnPageNavigatingFrom(object page, NavigatingCancelEventArgs e)
        {
        }

        internal virtual void OnPageNavigatedFrom(object page, NavigationEventArgs e)
        {
        }

        internal virtual void OnPageNavigatedTo(object page, NavigationEventArgs e)
        {
        }

        private void RunNavigation(Uri source, NavigationMode mode, int token)
        {
            if (token != this.pendingToken)
            {
                if (this.NavigationStopped != null)
                {
                    this.NavigationStopped(this, new NavigationEventArgs(null, source, mode, true));
                }

                return;
            }

            JournalEntry backEntry = mode == NavigationMode.Back ? this.backStack[this.backStack.Count - 1] : null;
            Uri target = backEntry != null ? backEntry.Source : source;
            NavigatingCancelEventArgs navigating = new NavigatingCancelEventArgs(target, mode, true);
            if (this.Navigating != null)
            {
                this.Navigating(this, navigating);
            }

            object oldPage = this.Content;
            if (!navigating.Cancel && oldPage != null)
            {
                this.OnPageNavigatingFrom(oldPage, navigating);
            }

            if (navigating.Cancel)
            {
                if (this.NavigationStopped != null)
                {
                    this.NavigationStopped(this, new NavigationEventArgs(null, target, mode, true));
                }

                return;
            }

            object page;
            if (backEntry != null)
            {
                page = backEntry.Content;
            }
            else
            {
                try
                {
                    page = XamlLoader.CreatePage(this.Map(target));
                }
                catch (Exception e)
                {
                    Exception error = e is System.Reflection.TargetInvocationException && e.InnerException != null ? e.InnerException : e;
                    NavigationFailedEventArgs failed = new NavigationFailedEventArgs(target, error);
                    if (this.NavigationFailed != null)
                    {
                        this.NavigationFailed(this, failed);
                    }

                    if (!failed.Handled)
                    {
                        throw error;
                    }

                    return;
                }
            }

            if (backEntry != null)
            {
                this.backStack.RemoveAt(this.backStack.Count - 1);
            }
            else if (oldPage != null)
            {
                this.backStack.Add(new JournalEntry(this.CurrentSource, oldPage));
            }

            this.CurrentSource = target;
            NavigationEventArgs args = new NavigationEventArgs(page, target, mode, true);
            if (oldPage != null)
            {
                this.OnPageNavigatedFrom(oldPage, args);
            }

            this.Content = page;
            if (this.Navigated != null)
            {
                this.Navigated(this, args);
            }

            this.OnPageNavigatedTo(page, args);
            this.RaiseLoadedWhileShown(page);
        }

        /// <summary>Raises Loaded on the page entered, later on the UI thread, if it is still the one shown.</summary>
        internal void RaiseLoadedWhileShown(object page)
        {
            FrameworkElement element = page as FrameworkElement;
            if (element != null)
            {
                this.Dispatcher.BeginInvoke(() =>
                {
                    if (object.ReferenceEquals(this.Content, element))
                    {
                        element.RaiseLoaded();
                    }
                });
            }
        }
    }
}
