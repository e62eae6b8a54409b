// Stand-in for the phone's browser sign-in broker (WindowsPhoneOnlineIdWebAuthenticationBroker in
// OnlineId's OnlineIdWebAuthenticationBroker.Phone.cs: a Popup holding a WebBrowser). There is no window:
// it requests the start address (mapped through SERVICE_ROOT), follows the server's redirects and
// reports each address to the base class as the browser's Navigating/Navigated events would, until
// the redirect_uri of the start address is reached. A chain that ends anywhere else counts as the
// user closing the window (CancelNavigation); with no answer at all the window stays open.
namespace System.Security.Authentication.OnlineId
{
    using System.Net;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Web;

    public class WindowsPhoneOnlineIdWebAuthenticationBroker : OnlineIdWebAuthenticationBroker
    {
        private const int MaxRedirects = 10;

        private CookieContainer cookies = new CookieContainer();

        private CancellationTokenSource navigation;

        private readonly object gate = new object();

        protected override void ToggleAuthWindow(bool visible)
        {
            // Closing the window (back key or end of sign-in) stops a navigation still under way.
            if (!visible && this.navigation != null)
            {
                lock (this.gate)
                {
                    this.navigation.Cancel();
                }
            }
        }

        protected override void ToggleProgressBar(bool visible)
        {
            // No window, so no progress bar to show.
        }

        public override void DisposeCookies()
        {
            this.cookies = new CookieContainer();
        }

        public override void ClearInternetCacheAsync()
        {
            // Nothing is cached: every navigation requests the server again.
        }

        protected override void Navigate(Uri uri)
        {
            this.navigation = new CancellationTokenSource();
            CancellationToken token = this.navigation.Token;
            CookieContainer cookieContainer = this.cookies;
            Task.Run(() => this.BrowseAsync(uri, cookieContainer, token));
        }

        private async Task BrowseAsync(Uri start, CookieContainer cookieContainer, CancellationToken token)
        {
            string redirect = HttpUtility.ParseQueryString(start.Query)["redirect_uri"];
            Uri endUri = redirect == null ? null : new Uri(redirect);
            Uri current = start;
            bool loaded = false;

            try
            {
                using (var handler = new HttpClientHandler { AllowAutoRedirect = false, CookieContainer = cookieContainer })
                using (var client = new HttpClient(handler))
                {
                    for (int hop = 0; hop <= MaxRedirects && !loaded; hop++)
                    {
                        this.Signal(token, () => this.WebBrowserNavigating(current));
                        if (endUri != null && SameHostAndPath(current, endUri))
                        {
                            // The end address is not requested; the base class takes its fragment.
                            this.Signal(token, () => this.WebBrowserNavigated(current));
                            return;
                        }

                        Uri requested = Utility.MapToServiceRoot(current);
                        using (HttpResponseMessage response = await client.GetAsync(requested, token))
                        {
                            int status = (int)response.StatusCode;
                            if (status >= 300 && status < 400 && response.Headers.Location != null)
                            {
                                current = FromServiceRoot(new Uri(requested, response.Headers.Location));
                            }
                            else
                            {
                                loaded = true;
                            }
                        }
                    }
                }
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                return;
            }
            catch (Exception)
            {
                // No answer (no network, no server, a timeout): the browser shows its error page;
                // a sign-in window stays open until the user goes back (OnBackNavigation).
                if (endUri != null)
                {
                    return;
                }
            }

            if (loaded || endUri == null)
            {
                // Sign-out and other plain pages end the wait on whatever was loaded.
                this.Signal(token, () => this.WebBrowserNavigated(current));
            }

            if (endUri != null)
            {
                // A page that is not the end address waits for a user this broker has not got.
                this.Signal(token, () => this.CancelNavigation());
            }
        }

        /// <summary>
        /// Reports a browser event unless the window has closed on this navigation (cancelled, as
        /// the end of its sign-in or the back key does): a late signal would reach the next call
        /// after its reset and hand it this call's result. The gate keeps a signal under way and
        /// the closing apart.
        /// </summary>
        private void Signal(CancellationToken token, Action send)
        {
            lock (this.gate)
            {
                if (!token.IsCancellationRequested)
                {
                    send();
                }
            }
        }

        /// <summary>
        /// Turns SERVICE_ROOT/host/path back into https://host/path, so that the base class sees
        /// the addresses the real server would send.
        /// </summary>
        private static Uri FromServiceRoot(Uri uri)
        {
            string serviceRoot = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            if (string.IsNullOrEmpty(serviceRoot))
            {
                return uri;
            }

            string prefix = serviceRoot.TrimEnd('/') + "/";
            string address = uri.OriginalString;
            if (!address.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                return uri;
            }

            return new Uri("https://" + address.Substring(prefix.Length));
        }

        private static bool SameHostAndPath(Uri left, Uri right)
        {
            return left.GetComponents(UriComponents.Host | UriComponents.Path, UriFormat.UriEscaped)
                == right.GetComponents(UriComponents.Host | UriComponents.Path, UriFormat.UriEscaped);
        }
    }
}
