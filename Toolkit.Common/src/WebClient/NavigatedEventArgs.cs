namespace Toolkit.Common.WebClient
{
    using System;

    /// <summary>
    /// Event data for a completed web client navigation.
    /// </summary>
    public class NavigatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the NavigatedEventArgs class.
        /// </summary>
        /// <param name="uri">The URI navigated to.</param>
        public NavigatedEventArgs(Uri uri)
        {
            this.Uri = uri;
        }

        /// <summary>
        /// Gets the URI navigated to.
        /// </summary>
        public Uri Uri { get; private set; }
    }
}
