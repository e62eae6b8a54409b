namespace Toolkit.Common
{
    using System;
    using System.Threading.Tasks;
    using Toolkit.Common.WebClient;

    /// <summary>
    /// ViewModel for OAuth UI
    /// </summary>
    public class OAuthViewModel : ViewModelBase, IDialogViewModel
    {
        /// <summary>
        /// Component name.
        /// </summary>
        private const string ComponentName = "OAuthViewModel";

        /// <summary>
        /// Login window timeout time in milliseconds (30s).
        /// </summary>
        private const int LoginTimeoutInMilliseconds = 30000;

        /// <summary>
        /// Completion source controlling login flow.
        /// </summary>
        private TaskCompletionSource<OAuthResult> loginCompletionSource;

        /// <summary>
        /// Completion source controlling logout flow.
        /// </summary>
        private TaskCompletionSource<bool> logoutCompletionSource;

        /// <summary>
        /// Completion source controlling activation flow.
        /// </summary>
        private TaskCompletionSource<bool> activationCompletionSource = 
            new TaskCompletionSource<bool>();

        /// <summary>
        /// Completion source to signal that the login page has displayed and we 
        /// may show the UI.
        /// </summary>
        private TaskCompletionSource<bool> cancelTimeoutCompletionSource =
            new TaskCompletionSource<bool>();

        /// <summary>
        /// Web client which wraps webview control.
        /// </summary>
        private IWebClient webClient;

        /// <summary>
        /// Indicates whether this viewmodel is visible.
        /// </summary>
        private bool isVisible;

        /// <summary>
        /// Indicates whether the web page is visible.
        /// </summary>
        private bool isPageVisible;

        /// <summary>
        /// Initializes a new instance of the OAuthViewModel class. 
        /// Constructor for dependency injection.
        /// </summary>
        /// <param name="webClient">IWebClient object.</param>
        public OAuthViewModel(IWebClient webClient)
            : base(false)
        {
            if (webClient == null)
            {
                throw new ArgumentNullException("webClient");
            }

            // The web client is required up front, so the later null guards in Login and Logout
            // can never fire for an instance built here.
            this.webClient = webClient;
        }

        /// <summary>
        /// Gets a value indicating whether OAuth is visible.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return this.isVisible;
            }

            private set
            {
                this.SetPropertyValue(ref this.isVisible, value, "IsVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether OAuth page is visible.
        /// </summary>
        public bool IsPageVisible
        {
            get
            {
                return this.isPageVisible;
            }

            private set
            {
                this.SetPropertyValue(ref this.isPageVisible, value, "IsPageVisible");
            }
        }

        /// <summary>
        /// Gets a value indicating whether this dialog is closable.
        /// </summary>
        public bool CanClose
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether SystemTray is visible.
        /// </summary>
        public bool IsSystemTrayVisible
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Close the dialog
        /// </summary>
        public void Close()
        {
        }

        /// <summary>
        /// Activate.
        /// </summary>
        public override void Activate()
        {
            // Activating twice would subscribe the handlers twice and double every navigation
            // callback.
            if (this.IsActive)
            {
                return;
            }

            this.webClient.Navigated += this.WebClient_Navigated;
            this.webClient.NavigationFailed += this.WebClient_NavigationFailed;
            this.webClient.Navigating += this.WebClient_Navigating;
            // Releases any Login or Logout call that is waiting on activation; TrySetResult makes
            // a repeated call harmless.
            this.activationCompletionSource.TrySetResult(true);
            base.Activate();
        }

        /// <summary>
        /// Deactivate.
        /// </summary>
        public override void DeActivate()
        {
            if (!this.IsActive)
            {
                return;
            }

            // Pending callers see their awaited task cancelled rather than hanging once the
            // handlers are detached.
            if (this.loginCompletionSource != null)
            {
                this.loginCompletionSource.TrySetCanceled();
                this.loginCompletionSource = null;
            }

            if (this.logoutCompletionSource != null)
            {
                this.logoutCompletionSource.TrySetCanceled();
                this.logoutCompletionSource = null;
            }

            this.webClient.Navigated -= this.WebClient_Navigated;
            this.webClient.NavigationFailed -= this.WebClient_NavigationFailed;
            this.webClient.Navigating -= this.WebClient_Navigating;

            // The old source is cancelled to release waiters, and a fresh one is created so the
            // next Activate can signal again.
            this.activationCompletionSource.TrySetCanceled();
            this.activationCompletionSource = new TaskCompletionSource<bool>();

            // Cancelling this source makes a pending WaitForTimeoutAsync return false, so Login
            // awaits the cancelled login task and throws TaskCanceledException instead of
            // TimeoutException.
            this.cancelTimeoutCompletionSource.TrySetCanceled();
            this.cancelTimeoutCompletionSource = new TaskCompletionSource<bool>();
            base.DeActivate();
        }

        /// <summary>
        /// Perform Login using the specified URL
        /// </summary>
        /// <param name="loginUri">URL for WebView to navigate.</param>
        /// <returns>Login cmmpletion task.</returns>
        public async Task<OAuthResult> Login(Uri loginUri)
        {
            if (loginUri == null)
            {
                throw new ArgumentNullException("loginUri");
            }

            // Wait for activation's completion.
            await this.activationCompletionSource.Task;

            // Backcompat guard.
            if (this.webClient == null)
            {
                throw new NotSupportedException("ViewModel must be Activated first");
            }

            // Start to show OAuth UI.
            this.IsVisible = true;

            // A second Login while one is pending shares the same task, so both callers receive
            // the same result.
            Task<OAuthResult> loginCompletionTask;

            // Return existing task in login in progress to make this
            // call idempotent.
            if (this.loginCompletionSource == null)
            {
                this.loginCompletionSource = new TaskCompletionSource<OAuthResult>();
                loginCompletionTask = this.loginCompletionSource.Task;
            }
            else
            {
                loginCompletionTask
                    = this.loginCompletionSource.Task;
            }

            // A timeout source left completed by an earlier login is replaced so the timeout applies again.
            if (this.cancelTimeoutCompletionSource.Task.IsCompleted)
            {
                this.cancelTimeoutCompletionSource = new TaskCompletionSource<bool>();
            }

            // Navigate webclient.
            this.webClient.Navigate(loginUri);

            // Wait: Timeout, Navigated, or Canceled.
            if (await this.WaitForTimeoutAsync())
            {
                // After 30000 ms with no desktop or authorize page the call fails, but
                // loginCompletionSource stays set and may still complete later.
                throw new TimeoutException("login timed out");
            }
            else
            {
                // The timeout wait ended because the page reached a known state or was cancelled,
                // so the login task now decides the outcome.
                return await loginCompletionTask;
            }
        }

        /// <summary>
        /// Perform Logout using the specified URL
        /// </summary>
        /// <param name="logoutUri">URL for WebView to navigate.</param>
        /// <param name="visible">Whether show UI during logout.</param>
        /// <returns>Logout Completion task.</returns>
        public async Task<bool> Logout(Uri logoutUri, bool visible)
        {
            if (logoutUri == null)
            {
                throw new ArgumentNullException("logoutUri");
            }

            // Set UI visibility.
            this.IsVisible = visible;

            // Wait for activation's completion.
            await this.activationCompletionSource.Task;

            // Backcompat guard.
            if (this.webClient == null)
            {
                throw new NotSupportedException("ViewModel must be Activated first");
            }

            // A logout supersedes any pending login, whose caller sees a cancelled task.
            if (this.loginCompletionSource != null)
            {
                this.loginCompletionSource.TrySetCanceled();
                this.loginCompletionSource = null;
            }

            // Return existing task logout in progress to make this
            // call idempotent.
            if (this.logoutCompletionSource != null)
            {
                // Concurrent logouts share one task and do not navigate a second time.
                return await this.logoutCompletionSource.Task;
            }

            this.logoutCompletionSource = new TaskCompletionSource<bool>();

            // Navigate web client.
            this.webClient.Navigate(logoutUri);

            return await this.logoutCompletionSource.Task;
        }

        /// <summary>
        /// WebClient.Navigated completed.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void WebClient_Navigated(object sender, NavigatedEventArgs e)
        {
            if (e.Uri != null)
            {
                string path = e.Uri.LocalPath;

                // While a logout is pending, any completed navigation counts as a successful
                // logout, whatever the path.
                if (this.logoutCompletionSource != null)
                {
                    this.logoutCompletionSource.TrySetResult(true);
                    this.logoutCompletionSource = null;
                }
                else if (path.Contains("signup"))
                {
                    // The timeout wait is cancelled before the login completes, so Login takes the
                    // result branch rather than the timeout branch.
                    this.cancelTimeoutCompletionSource.TrySetResult(true);
                    this.OnAuthenticationComplete(new OAuthResult(e.Uri));
                }
                else if (path.Contains("oauth20_authorize.srf"))
                {
                    // oauth20_authorize.srf is the page back end service return after receiving 
                    // username and password from user. Initially designed on Windows Phone. Desktop/Slate model 
                    // does not trigger navigation to this path. However, we still keep it here to keep 
                    // backward compatibility in case some app follows the phone model. 
                    // Successfully reaching this page signal that user need second level authentication. 
                    // Clear the completion source so that the thread will not be taken as timeout.
                    this.cancelTimeoutCompletionSource.TrySetResult(true);

                    // Show WebClient in UI.
                    this.IsPageVisible = true;
                }
                else if (path.Contains("oauth20_desktop.srf"))
                {
                    // The timeout is cancelled before the login completes, so Login takes the
                    // result branch rather than the timeout branch.
                    this.cancelTimeoutCompletionSource.TrySetResult(true);
                    this.OnAuthenticationComplete(new OAuthResult(e.Uri));
                }
                else
                {
                    // Show WebClient in UI.
                    this.IsPageVisible = true;
                }
            }
        }

        /// <summary>
        /// WaitForTimeoutAsync. Marks Task as complete either if the cancelTimeout
        /// is completed or the the Delay task for LoginTimeoutInMilliseconds completes
        /// before LoginTimeoutInMilliseconds has elapsed.
        /// </summary>
        /// <returns>
        /// A value of True indicates that the time elapsed and the wait timed out.
        /// A false value indicates that the wait was cancelled and the loginCompletionSource
        /// Task should be examined for results.
        /// </returns>
        private async Task<bool> WaitForTimeoutAsync()
        {
            // Wait for whichever completes first.
            Task cancelTask = this.cancelTimeoutCompletionSource.Task;

            // The delay is never cancelled; it keeps running after the cancel source wins.
            Task completedTask = await Task.WhenAny(
                Task.Delay(LoginTimeoutInMilliseconds),
                this.cancelTimeoutCompletionSource.Task);
            // This returns true only when the delay finished first.
            return cancelTask != completedTask;
        }

        /// <summary>
        /// WebClient.NavigationFailed handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void WebClient_NavigationFailed(
            object sender, 
            NavigationFailedEventArgs e)
        {
            // Login completes with a null result rather than faulting, so Login callers must
            // handle null.
            if (this.loginCompletionSource != null)
            {
                // Completes the login with a null result.
                this.OnAuthenticationComplete(null);
            }

            if (this.logoutCompletionSource != null)
            {
                this.logoutCompletionSource.TrySetResult(false);
                this.logoutCompletionSource = null;
            }
        }

        /// <summary>
        /// WebClient.Navigating handler.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event args.</param>
        private void WebClient_Navigating(
            object sender, 
            EventArgs e)
        {
            // The page stays hidden from the start of any navigation until Navigated decides to
            // show it.
            this.IsPageVisible = false;
        }

        /// <summary>
        /// On AuthenticationComplete.
        /// </summary>
        /// <param name="result">Authentication result.</param>
        private void OnAuthenticationComplete(OAuthResult result)
        {
            // The login is completed only when one is pending.
            if (this.loginCompletionSource != null)
            {
                this.loginCompletionSource.TrySetResult(result);
                this.loginCompletionSource = null;
            }

            this.IsVisible = false;
        }
    }
}
