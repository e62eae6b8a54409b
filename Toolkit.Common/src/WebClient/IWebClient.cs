namespace Toolkit.Common.WebClient
{
    using System;

    /// <summary>
    ///  Helper interface to navigate a web browser to a Uri.
    /// </summary>
    public interface IWebClient
    {   
        /// <summary>
        /// Notifies apps that navigation has completed.
        /// </summary>
        event EventHandler<NavigatedEventArgs> Navigated;

        /// <summary>
        /// Indicates that navigation has failed.
        /// </summary>
        /// <remarks>Might be due to a network error.</remarks>
        event EventHandler<NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Indicates when navigation to a new document begins.
        /// </summary>
        event EventHandler Navigating;

        /// <summary>
        /// Navigates to the specified URI.  
        /// </summary>
        /// <param name="uri">The URI to navigate to.</param>
        void Navigate(Uri uri);
    }
}
