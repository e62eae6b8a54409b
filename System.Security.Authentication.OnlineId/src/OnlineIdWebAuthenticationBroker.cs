namespace System.Security.Authentication.OnlineId
{
    using System.Threading.Tasks;
    using System.Threading;

    /// <summary>
    /// Defines a base Web authentication broker type that can be used to acquire online identity tokens from the Microsoft account service.
    /// </summary>
    /// <remarks>This type is used to acquire a web-based authentication ticket that can later be sent to a third-party
    /// service that consumes that ticket to validate an identity claim. This type is only required for web-based authentication scenarios.</remarks>
    public abstract class OnlineIdWebAuthenticationBroker
    {

        /// <summary>
        /// Toggles the visibility of the authentication window
        /// </summary>
        /// <param name="visible">Visibility type</param>
        protected abstract void ToggleAuthWindow(bool visible);

        /// <summary>
        /// Toggles the visibility of the progress bar
        /// </summary>
        /// <param name="visible">Visibility type</param>
        protected abstract void ToggleProgressBar(bool visible);

        /// <summary>
        /// Resets the WebBrowser control by clearing the cookies.
        /// </summary>
        public abstract void DisposeCookies();

        /// <summary>
        /// Clears the internet cache.
        /// </summary>
        public abstract void ClearInternetCacheAsync();

        /// <summary>
        /// Navigate wrapper on top of the web browser navigate
        /// </summary>
        /// <param name="uri"></param>
        protected abstract void Navigate(Uri uri);

        /// <summary>
        /// Gets a value indicating whether the broker is currently in the middle
        /// of an authentication operation.
        /// </summary>
        protected bool IsAuthenticating { get; private set; }

        /// <summary>
        /// Shared by sign-in and sign-out: set when the callback is reached, on cancel, or after
        /// any sign-out navigation, and reset by the waiters.
        /// </summary>
        private ManualResetEvent resetEvent;
        /// <summary>
        /// Callback URI
        /// </summary>
        private Uri callbackUri;

        /// <summary>
        /// Data Responded by Authentication Page
        /// </summary>
        private string responseData;

        /// <summary>
        /// Response Status
        /// </summary>
        private string responseStatus;

        /// <summary>
        /// Signingout flag
        /// </summary>
        private bool signingOut;

        /// <summary>
        /// Initializes a new instance of the OnlineIdWebAuthenticationBroker type.
        /// </summary>
        public OnlineIdWebAuthenticationBroker()
        {
            this.resetEvent = new ManualResetEvent(false);
        }

        /// <summary>
        /// Sends a canceled navigation signal to the broker.
        /// </summary>
        protected void CancelNavigation()
        {
            // Empty data keeps the error check in AuthenticateAsync from failing on null.
            this.responseData = string.Empty;
            this.responseStatus = OnlineIdWebAuthenticationResult.ERR_ONL_AUTHRS_USER_CANCELLED;
            this.resetEvent.Set();
        }

        /// <summary>
        /// Called by the broker when navigation has begun
        /// </summary>
        /// <param name="uri">The URI being navigated to</param>
        protected void WebBrowserNavigating(Uri uri)
        {
            this.ToggleProgressBar(true);
            // Only a callback carrying a fragment ends the wait here; a bare callback is caught
            // after navigation completes.
            if (this.IsCallbackUri(uri) && !string.IsNullOrWhiteSpace(uri.Fragment))
            {
                this.responseData = uri.Fragment;
                this.resetEvent.Set();
            }
        }

        /// <summary>
        /// Called by the broker when natigation has finished.
        /// </summary>
        /// <param name="uri">The URI that was navigated to</param>
        protected void WebBrowserNavigated(Uri uri)
        {
            // During sign-out any finished navigation counts as done, whatever page was loaded.
            if (this.signingOut)
            {
                this.resetEvent.Set();
            }
            if (this.IsCallbackUri(uri))
            {
                // The fragment is taken even when empty, so the caller may receive an empty
                // string.
                this.responseData = uri.Fragment;
                this.resetEvent.Set();
            }
            this.ToggleProgressBar(false);
        }

        /// <summary>
        /// Signs the user out of the specific 3rd party site
        /// </summary>
        /// <param name="signOutUri">Sign Out Uri</param>
        /// <returns>void</returns>
        public async void SignOut(Uri signOutUri)
        {
            // Being async void, exceptions thrown after the first await cannot be caught by the
            // caller.
            if (signOutUri == null)
            {
                throw new ArgumentNullException("signOutUri");
            }
            this.signingOut = true;
            this.Navigate(signOutUri);
            // The blocking wait runs on a pool thread so the UI thread stays free to raise the
            // browser events that set the event.
            await Task.Run(() => resetEvent.WaitOne(Timeout.Infinite));
            // Reset is needed because a manual-reset event would otherwise release the next wait
            // at once.
            resetEvent.Reset();
            this.signingOut = false;
        }

        /// <summary>
        /// Authenticates the user
        /// </summary>
        /// <param name="requestUri">Request URI</param>
        /// <param name="callbackUri">Callback URI</param>
        /// <returns>OnlineIdWebAuthenticationResult with webAuthenticationStatus Enum and responseData string</returns>
        public async Task<OnlineIdWebAuthenticationResult> AuthenticateAsync(Uri requestUri, Uri callbackUri)
        {
            if (requestUri == null)
            {
                throw new ArgumentNullException("requestUri");
            }
            if (callbackUri == null)
            {
                throw new ArgumentNullException("callbackUri");
            }
            this.IsAuthenticating = true;
            this.ToggleAuthWindow(true);
            this.ToggleProgressBar(true);
            this.IsWindowOpened = true;
            this.RaiseSigninWindowVisibilityEvent(this.IsWindowOpened);
            // Must be set before navigating, since an immediate redirect is checked against it.
            this.callbackUri = callbackUri;
            // Reset before navigating, so a later call waits for its own result.
            this.resetEvent.Reset();
            this.responseData = null;
            this.responseStatus = null;
            this.Navigate(requestUri);
            await Task.Run(() => resetEvent.WaitOne(Timeout.Infinite));
            this.ToggleAuthWindow(false);
            this.ToggleProgressBar(false);
            this.IsAuthenticating = false;
            this.IsWindowOpened = false;
            this.RaiseSigninWindowVisibilityEvent(this.IsWindowOpened, this.responseData);
            // responseData must not be null here; it is set by the navigation handlers or by
            // CancelNavigation before the event is signalled.
            if(this.responseData.ToLower().Contains("error")){
                this.ClearInternetCacheAsync();
            }
            // responseStatus is only assigned by CancelNavigation, so a normal redirect result
            // carries null.
            return new OnlineIdWebAuthenticationResult(this.responseData, this.responseStatus);
        }

        /// <summary>
        /// Function to raise event whenever a signin window is opened or closed
        /// </summary>
        /// <param name="isWindowOpened">True-Open|False-Closed</param>
        protected void RaiseSigninWindowVisibilityEvent(bool isWindowOpened, string response = null)
        {
            if (OnLoginWindowVisibilityChanged != null)
            {
                // The sender passed is null, not this broker.
                this.OnLoginWindowVisibilityChanged(null, new LoginWindowEventArgs(isWindowOpened, response));
            }
        }

        /// <summary>
        /// Event to notify a change in the login window visibility
        /// </summary>
        public event EventHandler<LoginWindowEventArgs> OnLoginWindowVisibilityChanged;

        /// <summary>
        /// To determine whether the login window is opened or not.
        /// </summary>
        public bool IsWindowOpened { get; set; }

        /// <summary>
        /// To restore the state of the browser when back button is pressed.
        /// </summary>
        public void OnBackNavigation()
        {
            // Signals a pending AuthenticateAsync as cancelled, so its caller is not left waiting.
            this.CancelNavigation();
            this.ToggleAuthWindow(false);
            this.ToggleProgressBar(false);
            this.IsAuthenticating = false;
            this.IsWindowOpened = false;
            this.RaiseSigninWindowVisibilityEvent(false, null);
        }

        /// <summary>
        /// Compares a passed URI with the callback URI.
        /// </summary>
        /// <param name="uri">The URI to compare to the callback URI.</param>
        /// <returns>True if the URI is the callback URI, false otherwise.</returns>
        private bool IsCallbackUri(Uri uri)
        {
            if (this.callbackUri == null || uri == null)
            {
                return false;
            }
            // Scheme, port and query are ignored, so any address with the same host and path
            // counts as the callback.
            if (uri.GetComponents(UriComponents.Host | UriComponents.Path, UriFormat.UriEscaped) == this.callbackUri.GetComponents(UriComponents.Host | UriComponents.Path, UriFormat.UriEscaped))
            {
                return true;
            }
            return false;
        }
    }
}
