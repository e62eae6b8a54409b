/*
 * Each test opens a social page through Hub, acts on its view model on the UI thread, waits for
 * the message box that reports the problem and checks the frame still shows that page. Empty input
 * is refused before sending, while an unknown gamertag, a delete the test server is told to fail
 * and a switched-off network are reported from the attempt. AssertCoralQueenGotNothing restarts
 * the app as the recipient to count her messages.
 */
namespace GamesHub.Social.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using GamesHub.Contracts;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Net.NetworkInformation;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;
    using Resource = GamesHub.Resource.Resource;

    /// <summary>
    /// What the social pages do with an empty field, a gamertag the service does not know, a
    /// failing service and no network: the user is told, nothing is sent, the page stays.
    /// </summary>
    public class ErrorPathTests
    {
        [Fact]
        public async Task AnEmptyGamertagOrMessageIsRefusedBeforeAnythingIsSent()
        {
            var find = await Hub.StartAt<FindAFriendPageViewModel>(c => c.NavigateToFindAFriend());
            await Phone.OnUI(() =>
            {
                // Three spaces count as empty, so a whitespace-only gamertag gets the same refusal
                // as no text.
                find.GamerTag = "   ";
                find.Search.Execute(null);
            });
            await Phone.ShownBox(Resource.FindAFriendPage_InvalidGamerTagMessage);
            // After the box the page must take input again rather than stay waiting on a search.
            await Phone.Until(() => find.IsUserInputNeeded, "the page takes input again");

            var send = await Phone.Open<SendMessageViewModel>(c => c.NavigateToSendMessage("Coral Queen"));
            await Phone.OnUI(() =>
            {
                send.MessageText = " ";
                Assert.False(send.IsSendable);
                // Sending even though IsSendable is false checks that the view model itself
                // refuses, not only a disabled button.
                send.PerformSendMessage();
            });
            await AssertCoralQueenGotNothing();
        }

        [Fact]
        public async Task AnUnknownGamertagIsReportedFromTheServicesError()
        {
            var find = await Hub.StartAt<FindAFriendPageViewModel>(c => c.NavigateToFindAFriend());
            await Phone.OnUI(() =>
            {
                find.GamerTag = "Nobody Here";
                find.Search.Execute(null);
            });
            // The unknown gamertag gets the same box as empty input, though this time the search
            // reaches the service.
            await Phone.ShownBox(Resource.FindAFriendPage_InvalidGamerTagMessage);
            await Hub.Shown<FindAFriendPage>();

            var send = await Phone.Open<SendMessageViewModel>(c => c.NavigateToSendMessage("Nobody Here"));
            await Phone.OnUI(() =>
            {
                send.MessageText = "Hello?";
                send.PerformSendMessage();
            });
            await Phone.ShownBox(Resource.SendMessagePage_ErrorInSending_General_Msg);
            await Hub.Shown<SendMessagePage>();

            // Their profile has no recent games to show, and says so in its recent games item.
            PageBase profile = await Phone.Open(() => Phone.Conductor.NavigateToYouProfilePage("Nobody Here"));
            TextBlock noGames = await Phone.OnUI(() => (TextBlock)profile.FindName("NoRecentGamesText"));
            UIElement recentGames = await Phone.OnUI(() => (UIElement)profile.FindName("RecentGamesPivotItem"));
            await Phone.Until(() => recentGames.Visibility == Visibility.Visible && noGames.Visibility == Visibility.Visible && noGames.Text == Resource.YouProfilePage_NoRecentGames, "the page says it has no recent games");
        }

        [Fact]
        public async Task AFailingServiceLeavesTheMessageAndTellsTheUser()
        {
            var summary = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages());
            await Hub.Loaded(summary.MessagesViewModel);
            MessageSummary first = await Phone.OnUI(() => summary.MessagesViewModel.MessageSummaryList.First());
            var detail = await Phone.Open<MessageDetailViewModel>(c => summary.MessagesViewModel.NavigateToMessageDetail.Execute(first));
            await Hub.Loaded(detail);

            // Set only after the detail has loaded, so the reads that open the page succeed and
            // only the delete request fails.
            ServiceStandIn.StandInServer.FailNext("/uds-part.xboxlive.com/message.svc/delete");
            await Phone.OnUI(() => detail.DeleteMessage());
            await Phone.ShownBox(Resource.MessageDetailPage_DeleteMessage_Error);
            // A successful delete goes back to the list, so staying here shows the message was
            // kept.
            await Hub.Shown<MessageDetailPage>();
        }

        [Fact]
        public async Task WithoutNetworkNothingIsSentAndTheUserIsTold()
        {
            var profile = await Hub.StartAt<YouProfilePageViewModel>(c => c.NavigateToYouProfilePage("Coral Queen"));
            await Phone.Until(() => profile.IsActive && profile.FriendshipStatus == FriendState.Friend, "the profile shows a friend");
            var send = await Phone.Open<SendMessageViewModel>(c => profile.NavigateToSendMessagePage.Execute(null));
            // Switched off only once the send page is open, so the navigation itself needs no
            // network.
            DeviceNetworkInformation.SetNetworkAvailable(false);

            await Phone.OnUI(() =>
            {
                send.MessageText = "Are you there?";
                send.PerformSendMessage();
            });
            await Phone.ShownBox(Resource.NetworkUnavailableNotification);
            await Hub.Shown<SendMessagePage>();

            // The box is closed at once; the UI thread then frees its slot, before the user's next tap.
            var slot = typeof(GamesHub.Shell.MessageBoxManager).GetField("informationalCompletionSource", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            // The field is private and static, so reflection reads it with a null target; polling
            // waits for the UI thread to clear it.
            await Phone.Until(() => slot.GetValue(null) == null, "the box is closed");
            // Clearing the record of shown boxes, under its own lock, makes the next ShownBox
            // match only a box raised by RemoveFriend.
            lock (Guide.Shown)
            {
                Guide.Shown.Clear();
            }

            var back = await Phone.Open<YouProfilePageViewModel>(c => c.GoBack());
            await Phone.OnUI(() => back.RemoveFriend.Execute(null));
            await Phone.ShownBox(Resource.NetworkUnavailableNotification);
            // The friendship still reads Friend after the refused removal.
            Assert.Equal(FriendState.Friend, await Phone.OnUI(() => back.FriendshipStatus));

            // The network is back on before the check, which starts the app again and reads from
            // the server.
            DeviceNetworkInformation.SetNetworkAvailable(true);
            await AssertCoralQueenGotNothing();
        }

        /// <summary>Coral Queen's phone shows only the one message she was seeded with.</summary>
        private static async Task AssertCoralQueenGotNothing()
        {
            // Starting as the recipient with keepServer carries over what this test did to the
            // server, so anything sent would show here.
            var theirs = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages(), "Coral Queen", keepServer: true);
            await Hub.Loaded(theirs.MessagesViewModel);
            // Single: the seeded message is the only one, and a message that got through would
            // make two.
            Assert.Single(await Phone.OnUI(() => theirs.MessagesViewModel.MessageSummaryList.ToList()));
        }
    }
}
