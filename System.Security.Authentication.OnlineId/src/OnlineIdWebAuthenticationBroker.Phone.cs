namespace System.Security.Authentication.OnlineId
{
    using System.Windows;
    using System.Windows.Controls.Primitives;
    using Microsoft.Phone.Controls;

    /// <summary>
    /// Defines a Web authentication broker type that can be used to acquire online identity tokens from the Microsoft account service.
    /// </summary>
    /// <remarks>This type is used to acquire a web-based authentication ticket that can later be sent to a third-party
    /// service that consumes that ticket to validate an identity claim. This type is only required for web-based authentication scenarios.</remarks>
    public class WindowsPhoneOnlineIdWebAuthenticationBroker : OnlineIdWebAuthenticationBroker
    {
        /// <summary>
        /// Control used for authentication
        /// </summary>
        Popup authWindow;
        WebBrowser webBrowser;
        /// <summary>
        /// Default Constructor
        /// </summary>
        public WindowsPhoneOnlineIdWebAuthenticationBroker()
            : base()
        {
            // Script must stay enabled because the sign-in page depends on it to post credentials
            // and redirect.
            this.webBrowser = new WebBrowser();
            this.webBrowser.IsScriptEnabled = true;
            // Size is taken once from the root visual at construction, so the popup does not
            // follow later rotation or resize.
            this.webBrowser.Height = Application.Current.RootVisual.RenderSize.Height;
            this.webBrowser.Width = Application.Current.RootVisual.RenderSize.Width;
            // Both events are forwarded to the base class, which detects the callback address and
            // releases the waiting sign-in call.
            this.webBrowser.Navigating += webBrowser_Navigating;
            this.webBrowser.Navigated += webBrowser_Navigated;

            // The popup sits at the top-left corner and covers the page, sized by the browser
            // child above.
            this.authWindow = new Popup();
            this.authWindow.VerticalOffset = 0;
            this.authWindow.HorizontalOffset = 0;
            this.authWindow.Child = webBrowser;
        }

        private void webBrowser_Navigated(object sender, System.Windows.Navigation.NavigationEventArgs e)
        {
            WebBrowserNavigated(e.Uri);
        }

        private void webBrowser_Navigating(object sender, NavigatingEventArgs e)
        {
            WebBrowserNavigating(e.Uri);
        }

        /// <summary>
        /// Opening the popup is what makes the browser visible; Visibility is set alongside so both
        /// stay in step.
        /// </summary>
        protected override void ToggleAuthWindow(bool visible)
        {
            if (visible)
            {
                authWindow.IsOpen = true;
                authWindow.Visibility = Visibility.Visible;
            }
            else
            {
                authWindow.IsOpen = false;
                authWindow.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// This platform shows no progress bar, so the base class calls here do nothing.
        /// </summary>
        protected override void ToggleProgressBar(bool visible)
        {
        }

        /// <summary>
        /// Launch the browser window
        /// </summary>
        protected override void Navigate(Uri uri)
        {
            this.webBrowser.Navigate(uri);
        }

        public override void DisposeCookies()
        {
            // The returned task is not awaited, so cookies may still exist when this method
            // returns.
            webBrowser.ClearCookiesAsync();
        }

        public override void ClearInternetCacheAsync()
        {
            webBrowser.ClearInternetCacheAsync();
        }
    }
}
