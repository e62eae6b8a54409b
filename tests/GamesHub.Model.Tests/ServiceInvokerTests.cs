/*
 * Checks the model's service calls end to end against the host's loopback server. Each test
 * registers a reply for a method and host/path, calls the service manager, and then asserts either
 * on the contract read from the XML or on the WebException that a failed status raises.
 */
namespace GamesHub.Model.Tests
{
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Xunit;

    /// <summary>
    /// The service manager's requests through the invoker to a server on SERVICE_ROOT, and the
    /// contracts read back from the XML the server sends.
    /// </summary>
    public class ServiceInvokerTests
    {
        [Fact]
        public async Task FriendStatesAreReadUnderEitherName()
        {
            using (var host = new ModelTestHost())
            {
                // The reply is registered before the call, so the request finds it. The key keeps
                // the service host in front of the path, without a query.
                host.Server.Answer("GET", "uds-part.xboxlive.com/Profile.svc/profile",
                    "<FullFriendList><FriendList>" +
                    "<Friend><ProfileEx><GamerTag>a</GamerTag></ProfileEx><FriendStateVal>Friend</FriendStateVal></Friend>" +
                    "<Friend><ProfileEx><GamerTag>b</GamerTag></ProfileEx><FriendStateVal>PendingMyResponse</FriendStateVal></Friend>" +
                    "</FriendList></FullFriendList>");

                FullFriendList friends = await host.ServiceManager.GetFriendList("en-US");

                // The text "Friend" is read as FriendState.Confirmed and "PendingMyResponse" as
                // FriendState.PendingReceive, in XML order.
                Assert.Equal(new[] { FriendState.Confirmed, FriendState.PendingReceive }, friends.FriendList.Select(f => f.FriendStateVal));
                // The nested ProfileEx.GamerTag is read for each friend, not only the state.
                Assert.Equal("b", friends.FriendList[1].ProfileEx.GamerTag);
            }
        }

        [Fact]
        public async Task FailedStatusRaisesWebExceptionWhoseServiceErrorCanBeRead()
        {
            using (var host = new ModelTestHost())
            {
                // A 404 whose body is a ServiceErrorMessage; the code inside is what
                // ParseForServiceErrorMessage must return below.
                host.Server.Answer("GET", "uds-part.xboxlive.com/Profile.svc/profile",
                    "<ServiceErrorMessage><LIVEnErrorCode>2151475815</LIVEnErrorCode></ServiceErrorMessage>", 404);
                // A 503 with a plain-text body, so no service error can be parsed from it.
                host.Server.Answer("GET", "uds-part.xboxlive.com/Message.svc/summarylist", "busy", 503, "text/plain");

                var notFound = await Assert.ThrowsAsync<WebException>(() => host.ServiceManager.GetProfile("nobody", "en-US"));
                var busy = await Assert.ThrowsAsync<WebException>(() => host.ServiceManager.GetMessagesSummary("en-US"));

                Assert.Equal(WebExceptionParser.GamertagDoesNotExistError, WebExceptionParser.ParseForServiceErrorMessage(notFound).LIVEnErrorCode);
                // When the body is not a service error, the parser gives null instead of throwing.
                Assert.Null(WebExceptionParser.ParseForServiceErrorMessage(busy));
            }
        }
    }
}
