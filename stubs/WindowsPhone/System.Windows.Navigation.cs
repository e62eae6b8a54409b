// Stands in for the Windows Phone platform's System.Windows.Navigation namespace (navigation event
// args, modes, the journal, NavigationService over a frame, UriMapperBase).
namespace System.Windows.Navigation
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Controls;

    public enum NavigationMode
    {
        New = 0,
        Back = 1,
        Forward = 2,
        Refresh = 3,
        Reset = 4,
    }

    public delegate void NavigatedEventHandler(object sender, NavigationEventArgs e);

    public delegate void NavigatingCancelEventHandler(object sender, NavigatingCancelEventArgs e);

    public delegate void NavigationFailedEventHandler(object sender, NavigationFailedEventArgs e);

    public delegate void NavigationStoppedEventHandler(object sender, NavigationEventArgs e);

    public class NavigationEventArgs : EventArgs
    {
        public NavigationEventArgs(object content, Uri uri)
        {
            this.Content = content;
            this.Uri = uri;
        }

        internal NavigationEventArgs(object content, Uri uri, NavigationMode mode, bool isNavigationInitiator)
            : this(content, uri)
        {
            this.NavigationMode = mode;
            this.IsNavigationInitiator = isNavigationInitiator;
        }

        public object Content { get; private set; }

        public Uri Uri { get; private set; }

        public NavigationMode NavigationMode { get; private set; }

        public bool IsNavigationInitiator { get; private set; }
    }

    public class NavigatingCancelEventArgs : CancelEventArgs
    {
        internal NavigatingCancelEventArgs(Uri uri, NavigationMode mode, bool isCancelable)
        {
            this.Uri = uri;
            this.NavigationMode = mode;
            this.IsCancelable = isCancelable;
            // Always true in this stub; on the phone it is false when the navigation comes from
            // outside the app, such as when the user returns to it.
            this.IsNavigationInitiator = true;
        }

        public Uri Uri { get; private set; }

        public NavigationMode NavigationMode { get; private set; }

        public bool IsCancelable { get; private set; }

        public bool IsNavigationInitiator { get; private set; }
    }

    public class NavigationFailedEventArgs : EventArgs
    {
        public NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            this.Uri = uri;
            this.Exception = exception;
        }

        public Uri Uri { get; private set; }

        public Exception Exception { get; private set; }

        public bool Handled { get; set; }
    }

    /// <summary>An entry of the back stack.</summary>
    public sealed class JournalEntry : DependencyObject
    {
        internal JournalEntry(Uri source, object content)
        {
            this.Source = source;
            this.Content = content;
        }

        public Uri Source { get; set; }

        /// <summary>The page kept alive for this entry (the phone keeps back-stack pages in memory).</summary>
        internal object Content { get; private set; }
    }

    public sealed class NavigationContext
    {
        internal NavigationContext(IDictionary<string, string> queryString)
        {
            this.QueryString = queryString;
        }

        public IDictionary<string, string> QueryString { get; private set; }
    }

    public abstract class UriMapperBase
    {
        public abstract Uri MapUri(Uri uri);
    }

    /// <summary>Navigation for a page: forwards to its frame.</summary>
    public sealed class NavigationService
    {
        private readonly Frame frame;

        internal NavigationService(Frame frame)
        {
            this.frame = frame;
        }

        public event NavigatedEventHandler Navigated
        {
            add { this.frame.Navigated += value; }
            remove { this.frame.Navigated -= value; }
        }

        public event NavigatingCancelEventHandler Navigating
        {
            add { this.frame.Navigating += value; }
            remove { this.frame.Navigating -= value; }
        }

        public event NavigationFailedEventHandler NavigationFailed
        {
            add { this.frame.NavigationFailed += value; }
            remove { this.frame.NavigationFailed -= value; }
        }

        public bool CanGoBack
        {
            get { return this.frame.CanGoBack; }
        }

        public Uri Source
        {
            get { return this.frame.Source; }
            set { this.frame.Navigate(value); }
        }

        public Uri CurrentSource
        {
            get { return this.frame.CurrentSource; }
        }

        public IEnumerable<JournalEntry> BackStack
        {
            get { return this.frame.BackStack; }
        }

        public bool Navigate(Uri source)
        {
            return this.frame.Navigate(source);
        }

        public void GoBack()
        {
            this.frame.GoBack();
        }

        public JournalEntry RemoveBackEntry()
        {
            return this.frame.RemoveBackEntry();
        }
    }
}
