/*
 * Runs OnlineIdAuthenticator's sign-in, refresh and sign-out against a broker subclass whose
 * Navigate records the start address and, after a short delay, reports a landing address the test
 * computes from it. The base broker turns that landing into a ticket or an error. Tests that check
 * a saved sign-in reuse one app id across two authenticators; the others take a fresh id. Most
 * tests sign out at the end so their identity is not left in the data folder.
 */
namespace OnlineId.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Security.Authentication.OnlineId;
    using System.Threading.Tasks;
    using Xunit;

    /// <summary>
    /// OnlineId's sign-in rules through OnlineIdAuthenticator and the base broker, with a broker whose
    /// "browser" lands on an address the test gives (no server).
    /// </summary>
    public class SignInTests
    {
        /// <summary>
        /// The phone's part: the saved sign-in goes to a fresh data folder, set before the first
        /// storage call.
        /// </summary>
        static SignInTests()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "OnlineIdTests-" + Guid.NewGuid().ToString("N")));
            // WindowsPhone.DataFolder.Root is read only after the variable is set, so the created
            // folder lies under the temp path just named.
            Directory.CreateDirectory(WindowsPhone.DataFolder.Root);
        }

        /// <summary>
        /// A successful redirect fragment. The tests expect its access_token back as the ticket
        /// value, expires_in (86400 seconds) as ExpiresIn and user_id as SafeCustomerId.
        /// </summary>
        private const string Fragment = "#access_token=EwAtoken&token_type=bearer&expires_in=86400&scope=service::live.xbox.com::MBI_SSL&refresh_token=MCrefresh&user_id=cid42";

        [Fact]
        public async Task SignIn_TakesTicketFromCallback_AndNextAuthenticatorReusesStoredTicket()
        {
            string appId = Guid.NewGuid().ToString("N");
            // Ignores the start address and always lands on the desktop redirect page carrying
            // Fragment.
            var broker = new LandingBroker(start => "https://login.live.com/oauth20_desktop.srf" + Fragment);

            UserIdentity identity = await new OnlineIdAuthenticator(appId, broker).AuthenticateUserAsync(XboxRequest());

            OnlineIdServiceTicket ticket = identity.Tickets.Single();
            Assert.Equal("cid42", identity.SafeCustomerId);
            Assert.Equal("EwAtoken", ticket.Value);
            Assert.Equal(86400, ticket.ExpiresIn);
            Assert.Equal(XboxRequest(), ticket.Request);

            // Any navigation by this broker throws. With DoNotPrompt, the second sign-in can only
            // succeed from the ticket the first one saved, and the empty Started list below
            // confirms no window was opened.
            var secondBroker = new LandingBroker(start => throw new InvalidOperationException("prompted again"));
            var second = new OnlineIdAuthenticator(appId, secondBroker);
            UserIdentity restored = await second.AuthenticateUserAsync(new[] { XboxRequest() }, CredentialPromptType.DoNotPrompt);

            Assert.Equal("EwAtoken", restored.Tickets.Single().Value);
            Assert.Empty(secondBroker.Started);
            await second.SignOutUserAsync(second);
        }

        [Fact]
        public async Task SignIn_StartAddressFollowsEnvironment()
        {
            var integration = new LandingBroker(start => "https://login.live-int.com/oauth20_desktop.srf" + Fragment);
            var production = new LandingBroker(start => "https://login.live.com/oauth20_desktop.srf" + Fragment);

            // The Integration environment gets its own broker, so each Started list holds only its
            // authenticator's start address.
            var testSignedIn = new OnlineIdAuthenticator(Guid.NewGuid().ToString("N"), integration, OnlineIdEnvironment.Integration);
            await testSignedIn.AuthenticateUserAsync(XboxRequest());
            string appId = Guid.NewGuid().ToString("N");
            var signedIn = new OnlineIdAuthenticator(appId, production, OnlineIdEnvironment.PROD);
            await signedIn.AuthenticateUserAsync(XboxRequest());

            // Both the authorize host and the redirect_uri follow the environment, here the
            // live-int host.
            Assert.StartsWith("https://login.live-int.com/oauth20_authorize.srf?", integration.Started.Single().OriginalString);
            Assert.Contains("redirect_uri=https://login.live-int.com/oauth20_desktop.srf", integration.Started.Single().OriginalString);
            // The full production start address: client_id is the app id, scope joins the
            // request's service and policy, the response is a token and the display is touch.
            Assert.Equal(
                "https://login.live.com/oauth20_authorize.srf?client_id=" + appId + "&scope=service::live.xbox.com::MBI_SSL&response_type=token&redirect_uri=https://login.live.com/oauth20_desktop.srf&display=touch",
                production.Started.Single().OriginalString);
            await signedIn.SignOutUserAsync(signedIn);
            await testSignedIn.SignOutUserAsync(testSignedIn);
        }

        [Fact]
        public async Task SignIn_WrongPassword_FailsAuthorization_AndSameAuthenticatorSignsInAgain()
        {
            // Dequeued in order: the first attempt lands on an access_denied error, the second on
            // a good fragment.
            var landings = new Queue<string>(new[]
            {
                "https://login.live.com/oauth20_desktop.srf#error=access_denied&error_description=The%20account%20or%20password%20is%20incorrect.",
                "https://login.live.com/oauth20_desktop.srf" + Fragment,
            });
            var broker = new LandingBroker(start => landings.Dequeue());
            var authenticator = new OnlineIdAuthenticator(Guid.NewGuid().ToString("N"), broker);

            await Assert.ThrowsAsync<OnlineIdAuthenticator.AuthorizationFailedException>(() => authenticator.AuthenticateUserAsync(XboxRequest()));
            UserIdentity identity = await authenticator.AuthenticateUserAsync(XboxRequest());

            Assert.Equal("EwAtoken", identity.Tickets.Single().Value);
            // One start address per attempt shows the failed attempt left nothing the retry could
            // reuse.
            Assert.Equal(2, broker.Started.Count);
            await authenticator.SignOutUserAsync(authenticator);
        }

        [Fact]
        public async Task SignIn_WindowClosed_RaisesCancelled()
        {
            // A null landing makes the broker cancel the navigation instead of raising browser
            // events.
            var broker = new LandingBroker(start => null);

            var authenticator = new OnlineIdAuthenticator(Guid.NewGuid().ToString("N"), broker);

            OnlineIdException error = await Assert.ThrowsAsync<OnlineIdException>(() => authenticator.AuthenticateUserAsync(XboxRequest()));
            // The cancellation reaches the caller as an OnlineIdException whose message is the
            // user-cancelled result code.
            Assert.Equal(OnlineIdWebAuthenticationResult.ERR_ONL_AUTHRS_USER_CANCELLED, error.Message);
        }

        [Fact]
        public async Task TicketRefresh_WithNoServerAnswer_FailsWithTheNetworkError()
        {
            // A ticket within the refresh window is fetched again with its refresh token, by a direct POST.
            var broker = new LandingBroker(start => "https://login.live.com/oauth20_desktop.srf" + Fragment.Replace("expires_in=86400", "expires_in=60"));
            // With expires_in set to 60, the saved ticket falls within the refresh window, so the
            // next call takes the refresh path instead of returning it.
            var authenticator = new OnlineIdAuthenticator(Guid.NewGuid().ToString("N"), broker);
            await authenticator.AuthenticateUserAsync(XboxRequest());
            string root = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            // The refresh POST goes to SERVICE_ROOT, pointed here at a loopback address where the
            // test expects no answer, so the request fails with a WebException.
            Environment.SetEnvironmentVariable("SERVICE_ROOT", "http://127.0.0.1:9");
            try
            {
                await Assert.ThrowsAsync<WebException>(() => authenticator.AuthenticateUserAsync(XboxRequest()));
            }
            finally
            {
                // Restores the earlier root even when the assertion fails, since later tests read
                // the same process-wide variable.
                Environment.SetEnvironmentVariable("SERVICE_ROOT", root);
            }

            await authenticator.SignOutUserAsync(authenticator);
        }

        [Fact]
        public async Task SignOut_ForgetsStoredIdentity_AndCookies()
        {
            string appId = Guid.NewGuid().ToString("N");
            var broker = new LandingBroker(start => "https://login.live.com/oauth20_desktop.srf" + Fragment);
            var authenticator = new OnlineIdAuthenticator(appId, broker);
            await authenticator.AuthenticateUserAsync(XboxRequest());

            await authenticator.SignOutUserAsync(authenticator);

            // Sign-out disposes the broker's cookies exactly once.
            Assert.Equal(1, broker.CookiesDisposed);
            var next = new OnlineIdAuthenticator(appId, broker);
            // A new authenticator with the same app id finds no saved identity and, barred from
            // prompting, throws PromptRequiredException.
            await Assert.ThrowsAsync<OnlineIdAuthenticator.PromptRequiredException>(() => next.AuthenticateUserAsync(new[] { XboxRequest() }, CredentialPromptType.DoNotPrompt));
        }

        private static OnlineIdServiceTicketRequest XboxRequest()
        {
            return new OnlineIdServiceTicketRequest("live.xbox.com", "MBI_SSL", false);
        }

        /// <summary>
        /// Lands on the address the test computes from the start address, as the browser's
        /// Navigating and Navigated events report it; null closes the window instead.
        /// </summary>
        private class LandingBroker : OnlineIdWebAuthenticationBroker
        {
            private readonly Func<Uri, string> land;

            /// <summary>
            /// Guards windowOpen, which ToggleAuthWindow writes on the caller's thread and the
            /// delayed continuation reads on a pool thread.
            /// </summary>
            private readonly object gate = new object();

            private bool windowOpen;

            public LandingBroker(Func<Uri, string> land)
            {
                this.land = land;
            }

            public List<Uri> Started { get; } = new List<Uri>();

            public int CookiesDisposed { get; private set; }

            /// <summary>
            /// Counted so the sign-out test can check how many times cookies were disposed.
            /// </summary>
            public override void DisposeCookies()
            {
                this.CookiesDisposed++;
            }

            public override void ClearInternetCacheAsync()
            {
            }

            /// <summary>
            /// Records whether the base broker shows the window, so a delayed landing that arrives
            /// after the window closes does nothing.
            /// </summary>
            protected override void ToggleAuthWindow(bool visible)
            {
                lock (this.gate)
                {
                    this.windowOpen = visible;
                }
            }

            protected override void ToggleProgressBar(bool visible)
            {
            }

            protected override void Navigate(Uri uri)
            {
                // Added before land runs, so a throwing land still leaves its start address
                // recorded.
                this.Started.Add(uri);
                // Computed at once rather than in the continuation, so an exception from land
                // surfaces from Navigate itself.
                string end = this.land(uri);

                // As a browser does, the events come once the page has loaded, after Navigate.
                // A closed window sends nothing more: a late event would reach the next sign-in.
                Task.Delay(50).ContinueWith(loaded =>
                {
                    // Holding the lock across the check and the events stops the window from
                    // closing between them.
                    lock (this.gate)
                    {
                        if (!this.windowOpen)
                        {
                            return;
                        }

                        if (end == null)
                        {
                            this.CancelNavigation();
                            return;
                        }

                        // Navigating then Navigated with the same address, as a browser reports a
                        // finished redirect.
                        this.WebBrowserNavigating(new Uri(end));
                        this.WebBrowserNavigated(new Uri(end));
                    }
                });
            }
        }
    }
}
