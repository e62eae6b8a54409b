namespace Toolkit
{
    using System;
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using Toolkit.Common;
    using Windows.Data.Json;
    using Windows.UI.Popups;

    /// <summary>
    /// Implements the client side of the OAuth 2.0 flow for Windows Phone.
    /// </summary>
    public class OAuthClient
    {
        /// <summary>
        /// Current component name.
        /// </summary>
        private const string ComponentName = "OAuthClient";

        /// <summary>
        /// Format of the query string for the refresh request.
        /// </summary>
        private const string RefreshRequestBodyFormat = "grant_type=refresh_token&client_id={0}&scope={1}&refresh_token={2}";

        /// <summary>
        /// The amount of time in milliseconds to wait for refresh when responce returns.
        /// </summary>
        private const int RefreshTimeoutInMilliseconds = 30000;

        /// <summary>
        /// The TaskCompletionSource that represents the current pending login operation.
        /// </summary>
        private TaskCompletionSource<OAuthResult> loginCompletionSource;

        /// <summary>
        /// The TaskCompletionSource that represents the current pending sign-out operation.
        /// </summary>
        private TaskCompletionSource<bool> signoutCompletionSource;

        /// <summary>
        /// Cancels any pending requests and closes the OAuth UI.
        /// </summary>
        public void Cancel()
        {
            // Every method that touches the two completion sources asserts the UI thread, so those
            // fields are only read and written on one thread and need no lock.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // Hide the webview for the AAD login
            ContainerExtensions.Shell(Container.Instance).CloseOverlay();

            // Cancel any pending login requests.
            if (this.loginCompletionSource != null)
            {
                // TrySetCanceled is used because the Login or Logout that owns this source may
                // still complete it through its local copy; that later attempt is then ignored
                // instead of throwing.
                this.loginCompletionSource.TrySetCanceled();
                this.loginCompletionSource = null;
            }

            // Cancel any pending sign-out requests.
            if (this.signoutCompletionSource != null)
            {
                this.signoutCompletionSource.TrySetCanceled();
                this.signoutCompletionSource = null;
            }
        }

        /// <summary>
        /// Authenticates the user via OAuth.
        /// </summary>
        /// <param name="loginUri">The URI at which the user performs authentication.</param>
        /// <returns>
        /// The Task object representing the asynchronous operation. 
        /// The object's Result property returns an OAuthResult.
        /// </returns>
        public async Task<OAuthResult> Login(Uri loginUri)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // A login waits for a pending sign-out to finish first. If that sign-out is cancelled,
            // this await throws and no login pane is shown.
            if (this.signoutCompletionSource != null)
            {
                await this.signoutCompletionSource.Task;
            }

            // A second call while a login is pending gets the same outcome as the first, and no
            // second pane is opened.
            if (this.loginCompletionSource != null)
            {
                return await this.loginCompletionSource.Task;
            }

            // The field is set before the first await so that calls arriving while the pane is
            // open find it and join it.
            this.loginCompletionSource = new TaskCompletionSource<OAuthResult>();
            var oAuthPane = new OAuthPane();
            ContainerExtensions.Shell(Container.Instance).ShowOverlay(oAuthPane);
            OAuthResult result = null;

            // Copy the reference so that it is not cleared inside Cancel
            var localSourceReference = this.loginCompletionSource;

            // The overlay is closed and the field cleared even when the pane throws or Cancel has
            // already run.
            try
            {
                result = await oAuthPane.Login(loginUri);
            }
            finally
            {
                ContainerExtensions.Shell(Container.Instance).CloseOverlay();
                if (this.loginCompletionSource != null)
                {
                    this.loginCompletionSource = null;
                }
            }

            // A null result means the login did not complete. The first caller receives null,
            // while callers that joined it get a cancelled task.
            if (result != null)
            {
                // TrySetResult is ignored if Cancel or Logout has already cancelled this source.
                // The first caller still returns the result.
                localSourceReference.TrySetResult(result);
            }
            else
            {
                localSourceReference.TrySetCanceled();
            }

            return result;
        }

        /// <summary>
        /// Visits the logout uri and signs the authenticated user out.
        /// </summary>
        /// <param name="logoutUri">The URI under which the user is logged out.</param>
        /// <returns>
        /// The Task object representing the asynchronous operation. 
        /// The object's Result is true if OAuth sign out was successful.
        /// </returns>
        public async Task<bool> Logout(Uri logoutUri)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // Clear any pending login requests.
            if (this.loginCompletionSource != null)
            {
                // Starting a sign-out cancels any pending login, so callers waiting on that login
                // get a cancelled task.
                this.loginCompletionSource.TrySetCanceled();
                this.loginCompletionSource = null;
            }

            if (this.signoutCompletionSource != null)
            {
                return await this.signoutCompletionSource.Task;
            }

            this.signoutCompletionSource = new TaskCompletionSource<bool>();
            var oAuthPane = new OAuthPane();
            ContainerExtensions.Shell(Container.Instance).ShowOverlay(oAuthPane);
            bool result = false;

            // Copy the reference so that it is not cleared inside Cancel
            var localSourceReference = this.signoutCompletionSource;

            try
            {
                result = await oAuthPane.Logout(logoutUri, true);
            }
            finally
            {
                ContainerExtensions.Shell(Container.Instance).CloseOverlay();
                if (this.signoutCompletionSource != null)
                {
                    this.signoutCompletionSource = null;
                }
            }

            // Unlike Login, a false result still completes the source with false rather than
            // cancelling it, so waiting callers also get false.
            localSourceReference.TrySetResult(result);
            return result;
        }

        /// <summary>
        /// Attempts to refresh the user access token using the cached refresh token.
        /// </summary>
        /// <param name="refreshUri">The URI at which the user performs refresh.</param>
        /// <param name="refreshToken">The refresh token.</param>
        /// <param name="clientId">The client id.</param>
        /// <param name="scope">The scope of the token to be refreshed.</param>
        /// <returns>
        /// The Task object representing the asynchronous operation. 
        /// The object's Result returns an OAuthResult.
        /// </returns>
        public async Task<OAuthResult> Refresh(Uri refreshUri, string refreshToken, string clientId, string scope)
        {
            // The request runs on a thread-pool thread. This method touches neither completion
            // source and does not assert the UI thread.
            return await Task.Run(async () =>
            {
               var webRequest = (HttpWebRequest)WebRequest.Create(refreshUri);
               webRequest.Method = "POST"; 
               // Scope and refresh token are percent-escaped for the form body, e.g. a space in
               // scope becomes %20.
               var body = string.Format(
                   CultureInfo.InvariantCulture,
                   RefreshRequestBodyFormat,
                   clientId,
                   Uri.EscapeDataString(scope),
                   Uri.EscapeDataString(refreshToken));

               var requestData = System.Text.UTF8Encoding.UTF8.GetBytes(body);

               // setup the headers
               webRequest.ContentType = "application/x-www-form-urlencoded";
               // ContentLength is the UTF-8 byte count, not the string length, and must match the
               // bytes written below.
               webRequest.ContentLength = requestData.Length;

               // start the async request cycle
#pragma warning disable CA2000
                using (var requestStream = await webRequest.GetRequestStreamAsync())
                {
                    // write what we need to the request
                    await requestStream.WriteAsync(requestData, 0, requestData.Length);
                }

                var responseTask = webRequest.GetResponseAsync();
                var timeoutTask = Task.Delay(RefreshTimeoutInMilliseconds);
                // Whichever of the response and the 30-second delay finishes first decides the
                // outcome. If the delay wins, the response is never read and the call fails with a
                // plain Exception.
                var firstFinished = await Task.WhenAny(responseTask, timeoutTask);
                if (firstFinished == responseTask)
                {
                    // Awaiting the finished task rethrows its error, such as the WebException that
                    // HttpWebRequest raises for an error status.
                    using (WebResponse webResponse = await responseTask)
                    {
                        using (Stream responseReadStream = webResponse.GetResponseStream())
                        {
                            using (StreamReader sr = new StreamReader(responseReadStream))
                            {
                                var responseData = await sr.ReadToEndAsync();
                                return OAuthResult.FromRefreshResponse(refreshToken, responseData);
                            }
                        }
                    }                   
                }

                throw new Exception();
#pragma warning restore CA2000
            });
        }
    }
}
