namespace GamesHub.Model.Tests
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Text;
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
        public async Task ProfileIsReadFromTheServiceXmlAndTheRequestCarriesTokenAndLocale()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("GET", "uds-part.xboxlive.com/Profile.svc/profile",
                    "<ProfileEx><GamerTag>Major Nelson</GamerTag><GamerScore>1200</GamerScore><Motto>Hi</Motto>" +
                    "<ShowGamerProfile>FriendsOnly</ShowGamerProfile>" +
                    "<RecentGames><GameInfo><Id>42</Id><Name>Halo</Name><Gamerscore>50</Gamerscore></GameInfo></RecentGames>" +
                    "<PresenceInfo><PresenceState>Online</PresenceState><LastSeenTitleName>Halo</LastSeenTitleName></PresenceInfo></ProfileEx>");

                ProfileEx profile = await host.ServiceManager.GetProfile("Major Nelson", "en-US");

                Assert.Equal("Major Nelson", profile.GamerTag);
                Assert.Equal(1200, profile.GamerScore);
                Assert.Equal("Hi", profile.Motto);
                Assert.Equal(ProfileSharing.FriendsOnly, profile.ShowGamerProfile);
                Assert.Equal(42u, profile.RecentGames.Single().Id);
                Assert.True(profile.IsOnline);
                Assert.False(profile.HasFriends);

                TestServer.Received request = host.Server.Requests.Single();
                Assert.Equal("?sectionFlags=41&friendsSectionFlags=0&gamerTag=Major%20Nelson", request.Query);
                Assert.Equal("XBL1.0 x=token-XboxLiveUserDataToken", request.Headers["X-PartnerAuthorization"]);
                Assert.Equal("en-US", request.Headers["X-Locale"]);
            }
        }

        [Fact]
        public async Task FriendStatesAreReadUnderEitherName()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("GET", "uds-part.xboxlive.com/Profile.svc/profile",
                    "<FullFriendList><FriendList>" +
                    "<Friend><ProfileEx><GamerTag>a</GamerTag></ProfileEx><FriendStateVal>Friend</FriendStateVal></Friend>" +
                    "<Friend><ProfileEx><GamerTag>b</GamerTag></ProfileEx><FriendStateVal>PendingMyResponse</FriendStateVal></Friend>" +
                    "</FriendList></FullFriendList>");

                FullFriendList friends = await host.ServiceManager.GetFriendList("en-US");

                Assert.Equal(new[] { FriendState.Confirmed, FriendState.PendingReceive }, friends.FriendList.Select(f => f.FriendStateVal));
                Assert.Equal("b", friends.FriendList[1].ProfileEx.GamerTag);
            }
        }

        [Fact]
        public async Task SentMessageBodyIsTheRequestContractAndTheResultIsRead()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("POST", "uds-part.xboxlive.com/Message.svc/send", "<ResponseWithErrorCode><ErrorCode>0</ErrorCode></ResponseWithErrorCode>");

                ResponseWithErrorCode result = await host.ServiceManager.SendMessage(new List<string> { "a", "b" }, "hello", "en-US");

                TestServer.Received request = host.Server.Requests.Single();
                var sent = (SendMessageRequest)new DataContractSerializer(typeof(SendMessageRequest)).ReadObject(new MemoryStream(Encoding.UTF8.GetBytes(request.Body)));
                Assert.Equal(new[] { "a", "b" }, sent.Recipients);
                Assert.Equal("hello", sent.MessageText);
                Assert.StartsWith("application/xml", request.Headers["Content-Type"]);
                Assert.Equal(0, result.ErrorCode);
            }
        }

        [Fact]
        public async Task FailedStatusRaisesWebExceptionWhoseServiceErrorCanBeRead()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("GET", "uds-part.xboxlive.com/Profile.svc/profile",
                    "<ServiceErrorMessage><LIVEnErrorCode>2151475815</LIVEnErrorCode></ServiceErrorMessage>", 404);
                host.Server.Answer("GET", "uds-part.xboxlive.com/Message.svc/summarylist", "busy", 503, "text/plain");

                var notFound = await Assert.ThrowsAsync<WebException>(() => host.ServiceManager.GetProfile("nobody", "en-US"));
                var busy = await Assert.ThrowsAsync<WebException>(() => host.ServiceManager.GetMessagesSummary("en-US"));

                Assert.Equal(WebExceptionParser.GamertagDoesNotExistError, WebExceptionParser.ParseForServiceErrorMessage(notFound).LIVEnErrorCode);
                Assert.Null(WebExceptionParser.ParseForServiceErrorMessage(busy));
            }
        }
    }
}
