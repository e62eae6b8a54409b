namespace Toolkit.Common.WebClient
{
    using System;

    /// <summary>
    /// Event data for a failed web client navigation.
    /// </summary>
    public class NavigationFailedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the NavigationFailedEventArgs class.
        /// </summary>
        /// <param name="uri">The URI that failed to load.</param>
        /// <param name="exception">The failure.</param>
        public NavigationFailedEventArgs(Uri uri, Exception exception)
        {
            this.Uri = uri;
            this.Exception = exception;
        }

        /// <summary>
        /// Gets the URI that failed to load.
        /// </summary>
        public Uri Uri { get; private set; }

        /// <summary>
        /// Gets the failure.
        /// </summary>
        public Exception Exception { get; private set; }
    }
}
