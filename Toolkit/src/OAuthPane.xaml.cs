using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Toolkit.Common;
using Container = Toolkit.Common.Container;
using Toolkit.Common.WebClient;

namespace Toolkit
{
    /// <summary>
    /// An OAuth login and logout dialog that presents connection webpage to the
    /// end user.
    /// </summary>
    public partial class OAuthPane : UserControl, IWebClient
    {
        private const string ComponentName = "OAuthPane";

        private readonly OAuthViewModel viewModel;

        public OAuthPane()
        {
            this.InitializeComponent();

            // The view model is created with this control, which it uses as its web client, and is
            // set as the data context before the load handlers can run Activate.
            this.viewModel = new OAuthViewModel(this);
            this.DataContext = this.viewModel;

            this.Loaded += this.OAuthPane_Loaded;
            this.Unloaded += this.OAuthPane_Unloaded;

            // The browser handlers are attached once for the control's lifetime and never
            // detached, unlike the back key handler.
            this.WebView.Navigated += this.WebView_Navigated;
            this.WebView.NavigationFailed += this.WebView_NavigationFailed;
            this.WebView.Navigating += this.WebView_Navigating;
        }

        /// <summary>
        /// Occurs when the WebClient has navigated to new content.
        /// </summary>
        public event EventHandler<NavigatedEventArgs> Navigated;

        /// <summary>
        /// Occurs when an error is returned while navigating asynchronously to
        /// a requested URI.
        /// </summary>
        public event EventHandler<Common.WebClient.NavigationFailedEventArgs> NavigationFailed;

        /// <summary>
        /// Occurs before WebClient navigates to new content.
        /// </summary>
        public event EventHandler Navigating;

        /// <summary>
        /// Shows the OAuth login webpage and waits for the end user to login.
        /// </summary>        
        /// <param name="loginUri">
        /// The URI of the service's login page.
        /// </param>
        public Task<OAuthResult> Login(Uri loginUri)
        {
            return this.viewModel.Login(loginUri);
        }

        /// <summary>
        /// Shows the OAuth logout webpage and waits for the end user to logout.
        /// </summary>
        /// <param name="logoutUri">
        /// The URI of the service's logout page.
        /// </param>
        /// <param name="silent">
        /// A value indicating whether to silent the logout dialog and let
        /// the unauthenticate request to run in the background.
        /// </param>
        /// <returns>
        /// A value indicating whether the end user click logout on the dalog.
        /// </returns>
        public Task<bool> Logout(Uri logoutUri, bool silent)
        {
            // The view model's second argument is the inverse of silent, so a silent logout passes
            // false and a visible one passes true; keep the negation if either signature changes.
            return this.viewModel.Logout(logoutUri, !silent);
        }

        /// <summary>
        /// Navigates to the WebPage referenced by the uri.
        /// </summary>
        /// <param name="uri">
        /// The URI of the content to navigate to.
        /// </param>
        public void Navigate(Uri uri)
        {
            this.WebView.Navigate(uri);
        }

        /// <summary>
        /// Called when the control has been loaded.
        /// </summary>        
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The System.Windows.RoutedEventArgs instance containing the event
        /// data.
        /// </param>
        private void OAuthPane_Loaded(object sender, RoutedEventArgs e)
        {
            // The shell's back key handler is attached on load and removed on unload, so only a
            // pane that is on screen intercepts the key and an unloaded pane is not kept
            // referenced by the shell.
            Container.Instance.Shell().BackKeyPress += this.OAuthPane_BackKeyPress;
            this.viewModel.Activate();
        }

        /// <summary>
        /// Called when the control has been unloaded.
        /// </summary>        
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The System.Windows.RoutedEventArgs instance containing the event
        /// data.
        /// </param>
        private void OAuthPane_Unloaded(object sender, RoutedEventArgs e)
        {
            Container.Instance.Shell().BackKeyPress -= this.OAuthPane_BackKeyPress;
            this.viewModel.DeActivate();
        }

        private void WebView_Navigated(object sender, NavigationEventArgs e)
        {
            // Each forwarder raises its event only when a subscriber exists, and sends this
            // control as the sender in place of the inner browser.
            if (this.Navigated != null)
            {
                this.Navigated(this, new NavigatedEventArgs(e.Uri));
            }
        }

        private void WebView_NavigationFailed(object sender, System.Windows.Navigation.NavigationFailedEventArgs e)
        {
            if (this.NavigationFailed != null)
            {
                // The browser's failure is rewrapped in the toolkit's own event args, keeping the
                // failed URI and exception.
                this.NavigationFailed(this, new Common.WebClient.NavigationFailedEventArgs(e.Uri, e.Exception));
            }
        }

        private void WebView_Navigating(object sender, NavigatingEventArgs e)
        {
            if (this.Navigating != null)
            {
                // Only the fact of navigating is forwarded; the target URI and the chance to
                // cancel are not passed on.
                this.Navigating(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Called when the hardware back key is pressed.
        /// </summary>        
        /// <param name="sender">
        /// The source of the event.
        /// </param>
        /// <param name="e">
        /// The System.ComponentModel.CancelEventArgs instance containing the
        /// event data.
        /// </param>
        private void OAuthPane_BackKeyPress(object sender, CancelEventArgs e)
        {
            if (this.WebView.CanGoBack)
            {
                // Cancelling stops the shell from handling the key, so the back press only steps
                // back through browser history; once the browser has no history left, the press
                // falls through to the shell.
                e.Cancel = true;
                this.WebView.GoBack();
            }
        }
    }
}
