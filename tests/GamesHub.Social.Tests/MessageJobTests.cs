/*
 * Checks the seed gamer's message list and the paths from it: reading, deleting, blocking,
 * replying and sending to a picked recipient. OpenMessages starts the app at the friends summary's
 * messages and waits for them, and OpenMessage builds on it to open one sender's message.
 * BackToTheList runs a detail action and takes the list it returns to. SendAndArrive types and
 * sends, then restarts the app as the recipient on the same server to open what arrived.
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
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;
    using Resource = GamesHub.Resource.Resource;

    /// <summary>
    /// The seed gamer's messages: from Coral Queen (unread), Turbo Otter (read) and Quiet Fox's
    /// friend request, newest first.
    /// </summary>
    public class MessageJobTests
    {
        /// <summary>
        /// The body of Coral Queen's seeded message, which reading it must show in full.
        /// </summary>
        private const string CoralQueensMessage = "Race you in Harbour Racer tonight? I finally beat your lap time on the pier track.";

        [Fact]
        public async Task TheMessageListShowsTheReceivedMessagesNewestFirst()
        {
            var messages = await OpenMessages();

            // Compared as an ordered array, so the list must keep the order the senders were
            // seeded in.
            Assert.Equal(new[] { "Coral Queen", "Turbo Otter", "Quiet Fox" }, await Phone.OnUI(() => messages.MessageSummaryList.Select(m => m.SenderGamertag).ToArray()));
            Assert.False(await Phone.OnUI(() => messages.ContentIsEmpty));
        }

        [Fact]
        public async Task ReadingAMessageShowsItsBodyAndMarksItRead()
        {
            var detail = await OpenMessage("Coral Queen");
            await Hub.Loaded(detail);

            await Phone.OnUI(() =>
            {
                Assert.Equal(CoralQueensMessage, detail.MessageSummary.MessageDetails.MessageBody);
                // Opening the message marks it read, though it was seeded unread.
                Assert.True(detail.MessageSummary.HasBeenRead);
                Assert.Equal(Resource.MessageDetailPage_MessageTitle, Phone.Texts((FrameworkElement)App.RootFrame.Content, "MessageDetailPageTitle").Single());
            });
        }

        [Fact]
        public async Task DeletingAMessageGoesBackToTheListWithoutIt()
        {
            var detail = await OpenMessage("Coral Queen");
            await Hub.Loaded(detail);

            var messages = await BackToTheList(() => detail.DeleteMessage());
            await Phone.Until(() => !messages.MessageSummaryList.Any(m => m.SenderGamertag == "Coral Queen"), "the list drops the message");
            // Three seeded messages less the deleted one leave 2.
            Assert.Equal(2, await Phone.OnUI(() => messages.MessageSummaryList.Count));
        }

        [Fact]
        public async Task BlockingASenderGoesBackToTheListWithoutTheirMessages()
        {
            var detail = await OpenMessage("Turbo Otter");
            await Hub.Loaded(detail);

            // Blocking drops every message from that sender from the list.
            var messages = await BackToTheList(() => detail.BlockSender());
            await Phone.Until(() => !messages.MessageSummaryList.Any(m => m.SenderGamertag == "Turbo Otter"), "the list drops the sender");
        }

        [Fact]
        public async Task SendingToAPickedRecipientReachesTheirMessageList()
        {
            await OpenMessages();
            // The send page is opened through the list view model's static command, with no
            // recipient yet.
            var send = await Phone.Open<SendMessageViewModel>(c => MessageListViewModel.NavigateToSendMessagePage());
            SendMessagePage page = await Hub.Shown<SendMessagePage>();
            var add = await Phone.OnUI(() => (Button)page.FindName("AddRecipientButton"));
            await Phone.OnUI(() =>
            {
                Assert.Equal(Resource.SendMessagePage_To, Phone.Texts(page, "SendMessageToText").Single());
                Assert.Equal(Resource.AppBar_AddIconText, add.Content);
            });
            // The add button is disabled until the page is ready for recipients.
            await Phone.Until(() => add.IsEnabled, "the page takes recipients");
            var recipients = await Phone.Open<RecipientListViewModel>(c => add.PerformClick());
            await Hub.Loaded(recipients);
            RecipientListPage list = await Hub.Shown<RecipientListPage>();
            await Phone.OnUI(() => Assert.Equal(
                new[] { Resource.RecipientListPage_ChooseFriendMessage, Resource.RecipientListPage_Pending, Resource.RecipientListPage_Requested },
                Phone.Texts(list, "ChooseFriendMessage", "PendingSectionTitle", "RequestedSectionTitle")));

            await Phone.Until(() => recipients.Friends != null, "the friends are listed");
            ProfileEx coral = await Phone.OnUI(() => recipients.Friends.Single(f => f.GamerTag == "Coral Queen"));
            // Tapping a friend goes back to the same send view model rather than a new one.
            Assert.Same(send, await Phone.Open<SendMessageViewModel>(c => Phone.TapItem(list, "LayoutRoot", coral)));
            // Picked recipients are joined with "; ", which leaves a trailing separator after the
            // one name.
            Assert.Equal("Coral Queen; ", await Phone.OnUI(() => send.Recipients));

            // The character count shows only near the length limit, and goes when the text is short again.
            await Phone.OnUI(() =>
            {
                var box = (TextBox)page.FindName("MessageTextBox");
                var count = (TextBlock)page.FindName("CharacterCountText");
                // 215 of 250 characters is near enough the limit to show the count, with 215 and
                // 250 put into the resource's format.
                box.Text = new string('a', 215);
                Assert.Equal(Visibility.Visible, count.Visibility);
                Assert.Equal(string.Format(Resource.SendMessagePage_CharacterCountString, 215, 250), count.Text);
                box.Text = "See you at eight.";
                Assert.Equal(Visibility.Collapsed, count.Visibility);
            });

            // 262 characters typed: the box keeps the first 250, which Coral Queen gets. The count
            // shows 250/250, also on a page made anew (the app tombstoned and switched back to).
            string typed = "See you on the pier at eight. " + new string('a', 232);
            await Phone.OnUI(() =>
            {
                var box = (TextBox)page.FindName("MessageTextBox");
                box.Text = string.Empty;
                // Typed rather than set. The prefix is 30 characters and 232 more make 262, so 12
                // are cut and the box keeps the prefix and 220 a's.
                box.PerformTyping(typed);
            });
            page = (SendMessagePage)await Phone.Open(() =>
            {
                App.RootFrame.SwitchAway();
                App.RootFrame.SwitchBackTombstoned();
            });
            var shown = await Phone.OnUI(() => (TextBlock)page.FindName("CharacterCountText"));
            // Polled, since the rebuilt page shows its count once it has bound.
            await Phone.Until(() => shown.Visibility == Visibility.Visible && shown.Text == string.Format(Resource.SendMessagePage_CharacterCountString, 250, 250), "the page made anew shows the count");
            // SendAndArrive types the same text again into the rebuilt page's box, so the send
            // uses what that box keeps.
            await SendAndArrive<FriendsSummaryPageViewModel>(send, "Coral Queen", typed);
        }

        [Fact]
        public async Task ReplyingToAMessageReachesItsSender()
        {
            var detail = await OpenMessage("Coral Queen");
            await Hub.Loaded(detail);
            var send = await Phone.Open<SendMessageViewModel>(c => detail.ReplyToMessage());
            // A reply fills the recipient with the sender's gamertag alone, without the separator
            // a picked recipient gets.
            Assert.Equal("Coral Queen", await Phone.OnUI(() => send.Recipients));

            // TBack is the message detail, the page the reply was opened from.
            await SendAndArrive<MessageDetailViewModel>(send, "Coral Queen", "You're on.");
        }

        private static async Task<MessageListViewModel> OpenMessages()
        {
            var summary = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages());
            await Hub.Loaded(summary.MessagesViewModel);
            return summary.MessagesViewModel;
        }

        private static async Task<MessageDetailViewModel> OpenMessage(string sender)
        {
            var messages = await OpenMessages();
            MessageSummary summary = await Phone.OnUI(() => messages.MessageSummaryList.First(m => m.SenderGamertag == sender));
            return await Phone.Open<MessageDetailViewModel>(c => messages.NavigateToMessageDetail.Execute(summary));
        }

        /// <summary>Runs a detail page's action, which confirms and goes back to the list.</summary>
        private static async Task<MessageListViewModel> BackToTheList(System.Action action)
        {
            await Phone.OnUI(action);
            // The detail's action lands on the friends summary, whose messages view model is the
            // list to check.
            return (await Phone.Next<FriendsSummaryPageViewModel>()).MessagesViewModel;
        }

        /// <summary>
        /// Types the text into the page's emptied box, which keeps up to 250 characters, sends, sees the
        /// page go back to the one it came from, then opens the message on the recipient's phone: its
        /// body is what the box kept.
        /// </summary>
        private static async Task SendAndArrive<TBack>(SendMessageViewModel send, string recipient, string typed)
        {
            // A 10-character reply is kept whole; the 262-character text keeps its first 250.
            string kept = typed.Substring(0, System.Math.Min(typed.Length, 250));
            await Phone.OnUI(() =>
            {
                // The box is looked up on the page the frame shows now, which after tombstoning is
                // the rebuilt one.
                var box = (TextBox)((FrameworkElement)App.RootFrame.Content).FindName("MessageTextBox");
                box.Text = string.Empty;
                box.PerformTyping(typed);
                // The box must already hold no more than kept before sending.
                Assert.Equal(kept, box.Text);
                send.PerformSendMessage();
            });
            // Sending returns to the page the send came from, with TBack as its view model type.
            await Phone.Next<TBack>();

            // Restarting as the recipient with keepServer keeps the server's state, so the sent
            // message is there to read.
            var summary = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages(), recipient, keepServer: true);
            await Hub.Loaded(summary.MessagesViewModel);
            // With the list newest first, the first message from the seed gamer is the one just
            // sent.
            MessageSummary sent = await Phone.OnUI(() => summary.MessagesViewModel.MessageSummaryList.First(m => m.SenderGamertag == "GamesHubPlayer"));
            var detail = await Phone.Open<MessageDetailViewModel>(c => summary.MessagesViewModel.NavigateToMessageDetail.Execute(sent));
            await Hub.Loaded(detail);
            // The body that arrived must equal what the box kept, not what was typed.
            Assert.Equal(kept, await Phone.OnUI(() => detail.MessageSummary.MessageDetails.MessageBody));
        }
    }
}
