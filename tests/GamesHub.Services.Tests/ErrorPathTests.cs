/*
 * Runs the model against StandInServer for three failures: a blank locale, a gamertag the server
 * does not know, and a service root where nothing listens. Each test starts from ServiceTestBase's
 * fresh wiring, signed in as Me, and model calls run through Phone.OnUI.
 */
namespace GamesHub.Services.Tests
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using GamesHub.Model;
    using Xunit;

    /// <summary>
    /// What the model makes of a missing locale, a caller the service does not know and a service
    /// that can't be reached.
    /// </summary>
    public class ErrorPathTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public ErrorPathTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public async Task NoRequestIsSentWithoutALocale()
        {
            // A real message id is fetched first, so the failures below come from the locale, not
            // from the id.
            uint id = await Phone.OnUI(async () =>
            {
                await this.Models.MessagesManager.RefreshData(true);
                return (await this.Models.MessagesManager.GetCurrentData()).First().MessageId;
            });

            // Empty, whitespace-only and null locales each throw ArgumentNullException.
            await Assert.ThrowsAsync<ArgumentNullException>(() => this.Service.DeleteMessage(id, string.Empty));
            await Assert.ThrowsAsync<ArgumentNullException>(() => this.Service.GetFriendList(" "));
            await Assert.ThrowsAsync<ArgumentNullException>(() => this.Service.GetSpotlightFeed(null));

            // The same id with the account locale succeeds, which shows the id was valid.
            Assert.NotNull(await this.Service.GetMessageDetails(id, await this.Locale()));
        }

        [Fact]
        public async Task ACallerTheServiceDoesNotKnowIsRefusedAndTheModelDoesNotRefresh()
        {
            // Rewires the services for a gamertag that StandInServer does not know.
            this.SignInAs("Nobody Known");

            var refused = await Assert.ThrowsAsync<WebException>(() => this.Service.GetGamerContext());

            // The refusal keeps its HTTP 401 on the exception's response.
            Assert.Equal(HttpStatusCode.Unauthorized, ((HttpWebResponse)refused.Response).StatusCode);
            Assert.Equal(WebExceptionParser.LiveServiceFrontDoorReturnedError, WebExceptionParser.ParseForServiceErrorMessage(refused).LIVEnErrorCode);
            // The friend list refresh reports false instead of throwing when the caller is
            // refused.
            Assert.False(await Phone.OnUI(() => this.Models.FullFriendListManager.RefreshData(true)));
        }

        [Fact]
        public async Task AServiceThatCannotBeReachedIsANetworkError()
        {
            // The locale is read first, while the service root still points at StandInServer.
            Assert.Equal("en-US", await this.Locale());
            // Port 0 lets the OS choose a free port; stopping the listener at once leaves an
            // address with nothing listening.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            string nobodyListening = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            // ServiceTestBase.Dispose clears this variable after the test.
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, nobodyListening);

            // Both managers turn the connection failure into a ModelException with NoNetwork
            // rather than letting the WebException escape.
            var games = await Assert.ThrowsAsync<ModelException>(() => Phone.OnUI(() => this.Models.GameDataManager.RefreshData(Me, 0, true)));
            var profile = await Assert.ThrowsAsync<ModelException>(() => Phone.OnUI(() => this.Models.ProfileManager.RefreshGamer(true)));

            Assert.Equal(GamesHubErrorCode.NoNetwork, games.ErrorCode);
            Assert.Equal(GamesHubErrorCode.NoNetwork, profile.ErrorCode);
            // The original WebException stays reachable as InnerException.
            Assert.IsType<WebException>(profile.InnerException);
        }
    }
}
