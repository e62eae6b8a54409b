/*
 * Tests the hub's notifications end to end. Each test starts the app through Hub, acts on the UI
 * thread through Phone.OnUI, and polls with Phone.Until until the app catches up. Some tests also
 * check the server's own data, either by asking it directly or by restarting with keepServer so
 * that what one phone did shows on the next. Tile, OpenInvitation, TapTile and AppBarItem find and
 * press what a user would, reading the page currently in App.RootFrame.
 */
namespace GamesHub.Social.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit.Common;
    using Xunit;

    /// <summary>
    /// The hub's notifications for the seed gamer: Coral Queen's Harbour Racer invitation and unread
    /// message, Turbo Otter's turn in Tiny Tactics, Quiet Fox's friend request; Quiet Fox's chess
    /// turn is read and a pending turn is not for the user's eyes.
    /// </summary>
    public class NotificationJobTests
    {
        /// <summary>
        /// The braced identifier that each expected launch string for Harbour Racer begins with,
        /// followed by a space and the session query.
        /// </summary>
        private const string HarbourRacer = "{2e3d5b46-faff-5019-bb70-042c58677c22}";
        private const string TinyTactics = "{17a43186-9b60-58b4-8077-c5883895ef5c}";

        [Fact]
        public async Task TheHubShowsInvitationsTurnsUnreadMessagesAndFriendRequestsNewestFirst()
        {
            await Hub.Start();

            // Each tile becomes its type name plus sender, and Assert.Equal compares the arrays in
            // order. The test therefore fails on a wrong order as well as a wrong set, and the two
            // Coral Queen tiles are told apart by their type.
            string[] shown = await Phone.OnUI(() => Hub.Main.NotificationsViewModel.NotificationTiles.Select(t => t.GetType().Name + " " + t.SenderGamertag).ToArray());
            Assert.Equal(
                new[] { "GameInviteNotificationTile Coral Queen", "YourTurnNotificationTile Turbo Otter", "MessageNotificationTile Coral Queen", "FriendRequestNotificationTile Quiet Fox" },
                shown);
        }

        [Fact]
        public async Task AHubRefreshForAGamerWithNoNotificationsTellsOfNoFailure()
        {
            // Turbo Otter has no notifications and no messages.
            await Hub.Start("Turbo Otter");
            NotificationsViewModel notifications = Hub.Main.NotificationsViewModel;
            int read = 0;
            // With no tiles to inspect, counting CollectionChanged events is what shows a refresh
            // happened. The handler is attached on the UI thread, where the collection changes.
            await Phone.OnUI(() => notifications.NotificationTiles.CollectionChanged += (sender, e) => read++);

            // The refresh reads the tiles from what is kept, then again from what the service sent.
            await Phone.OnUI(() => AppBarItem(Resource.AppBar_RefreshMenuItem).PerformClick());
            // After two changes, Guide.Shown, the texts of the message boxes shown so far, must
            // not hold the generic refresh error.
            await Phone.Until(() => read >= 2, "the notifications are read again");
            Assert.DoesNotContain(Resource.Error_Refresh_Generic, Guide.Shown);
        }

        [Fact]
        public async Task AYourTurnTileLaunchesTheGameInItsSessionAndLeavesTheHubOnceRead()
        {
            await Hub.Start();
            // Tile uses Single, so the test fails at once unless Turbo Otter has exactly one turn
            // tile.
            NotificationTileBase turn = await Tile("Turbo Otter", "YourTurnNotificationTile");

            // Hub.Launch returns the launch string the tap produced: the game's identifier, then
            // the session id of the seeded turn.
            Assert.Equal(TinyTactics + " ?SessionID=session-tactics-7", await Hub.Launch(() => TapTile(turn)));

            // The next refresh tells the server the turn was seen, then reads the list back.
            NotificationsManager manager = await Phone.OnUI(() => Container.Instance.ModelManagerService().NotificationsManager);
            // The manager's list is kept so the wait below can tell when it has been replaced.
            NotificationList before = await Phone.OnUI(() => manager.GetCurrentData());
            await Phone.OnUI(() => Hub.Main.NotificationsViewModel.ManualRefreshCommand.Execute(null));
            // The comparison is by reference: the wait ends once the manager holds a different
            // list object, whatever its contents.
            await Phone.Until(() => manager.GetCurrentData().Result != before, "the list is read back");
            NotificationList after = await Phone.OnUI(() => manager.GetCurrentData());
            // Single also proves the read-back list still holds exactly one notification from
            // Turbo Otter, now marked Read.
            Assert.Equal(NotificationStatus.Read, after.Single(n => n.From.GamerTag == "Turbo Otter").Status);
            Assert.DoesNotContain(await Phone.OnUI(() => Hub.Main.NotificationsViewModel.NotificationTiles.ToList()), t => t.SenderGamertag == "Turbo Otter");
        }

        [Fact]
        public async Task AnInvitationTileOpensTheInvitationWithItsGameAndSenderAndPlaysInItsSession()
        {
            var details = await OpenInvitation();
            await Phone.OnUI(() =>
            {
                // View model properties are read inside OnUI so that they are read on the UI
                // thread, like the page's own reads.
                Assert.Contains("Harbour Racer", details.InviteMessageBody);
                Assert.Equal("Coral Queen", details.InvitationNotification.From.GamerTag);
            });

            // The page shows the invitation's message and game; the sender's gamertag opens their profile.
            GameInvitationDetailsPage page = await Hub.Shown<GameInvitationDetailsPage>();
            await Phone.OnUI(() =>
            {
                Assert.Equal(string.Format(Resource.GameInvitationPage_MessageBody, "Harbour Racer"), ((System.Windows.Controls.TextBlock)page.FindName("MessageTextBlock")).Text);
                // Each cast throws if the named element is not of that type, failing the test. The
                // image must load from the very URL the view model holds.
                Assert.Equal(details.InviteImageUrl, ((System.Windows.Media.Imaging.BitmapImage)((System.Windows.Controls.Image)page.FindName("AchievementImage")).Source).UriSource.OriginalString);
            });

            // The play button sits on the application bar of the invitation page and launches with
            // the invitation's session.
            Assert.Equal(HarbourRacer + " ?SessionID=session-harbour-1", await Hub.Launch(() => AppBarItem(Resource.AppBar_PlayIconText).PerformClick()));

            // page still refers to the details page, since Hub.Launch does not navigate away.
            // Phone.Open returns the view model of the page the click opens.
            var profile = await Phone.Open<YouProfilePageViewModel>(c => ((System.Windows.Controls.Button)page.FindName("SenderGamerTagButton")).PerformClick());
            Assert.Equal("Coral Queen", profile.YouGamerTag);
        }

        [Fact]
        public async Task DeletingAnInvitationGoesBackToTheHubWithoutIt()
        {
            await OpenInvitation();

            await Phone.OnUI(() => AppBarItem(Resource.AppBar_DeleteMenuItem).PerformClick());
            await Phone.Next<MainViewModel>();
            // Four tiles less the invitation leaves 3. Only GameNotificationTile is filtered,
            // because Coral Queen's message tile stays.
            await Phone.Until(() => Hub.Main.NotificationsViewModel.NotificationTiles.Count == 3 && !Hub.Main.NotificationsViewModel.NotificationTiles.OfType<GameNotificationTile>().Any(t => t.SenderGamertag == "Coral Queen"), "the hub drops the invitation");
        }

        [Fact]
        public async Task AnInvitationTheServiceFailsToDeleteStaysAndTheUserIsTold()
        {
            await OpenInvitation();

            // Only the next call to the delete path fails, so the user sees the delete error while
            // the server keeps the invitation.
            ServiceStandIn.StandInServer.FailNext("/notifications.xboxlive.com/notifications.svc/delete");
            await Phone.OnUI(() => AppBarItem(Resource.AppBar_DeleteMenuItem).PerformClick());
            await Phone.ShownBox(Resource.GameInvitationPage_DeleteInvite_Error);
            // The app stays on the invitation page instead of returning to the hub.
            await Hub.Shown<GameInvitationDetailsPage>();
            Assert.Contains("Coral Queen", await Phone.AskServer("/notifications.xboxlive.com/Notifications.svc"));
        }

        [Fact]
        public async Task AFriendRequestTileOpensTheSendersProfileToAnswerIt()
        {
            await Hub.Start();
            NotificationTileBase request = await Tile("Quiet Fox", "FriendRequestNotificationTile");

            var profile = await Phone.Open<YouProfilePageViewModel>(c => TapTile(request));
            // The profile is ready only when active, loaded and showing the request as
            // PendingReceive. Accepting before then would act on an empty profile.
            await Phone.Until(() => profile.IsActive && profile.YouGamer != null && profile.FriendshipStatus == FriendState.PendingReceive, "the request is shown");

            await Phone.OnUI(() => profile.AcceptRequest.Execute(null));
            await Phone.Until(() => profile.FriendshipStatus == FriendState.Friend, "Quiet Fox is a friend");

            // The request's message goes with it: on a fresh start, the messages list no longer holds it.
            var messages = (await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages(), keepServer: true)).MessagesViewModel;
            await Hub.Loaded(messages);
            Assert.DoesNotContain(await Phone.OnUI(() => messages.MessageSummaryList.ToList()), m => m.SenderGamertag == "Quiet Fox");
        }

        [Fact]
        public async Task AnInviteLinkFromAGameSendsTheInvitationToAPickedFriend()
        {
            string link = "xboxgames:/invite?productId=" + Uri.EscapeDataString(HarbourRacer) + "&gameId=1297287000&sessionId=race-42";
            PageBase page = await Hub.StartAt(new Uri("/Protocol?encodedLaunchUri=" + Uri.EscapeDataString(link), UriKind.Relative));
            // Assert.IsType returns the data context already cast, so invite can be used directly.
            var invite = await Phone.OnUI(() => Assert.IsType<GameInvitationSendPageViewModel>(page.DataContext));
            await Phone.Until(() => invite.MessageText != null && invite.MessageText.Contains("Harbour Racer"), "the page names the game");
            await Phone.OnUI(() =>
            {
                Assert.Equal(Resource.SendMessagePage_To, ((System.Windows.Controls.TextBlock)page.FindName("SendMessageToText")).Text);
                Assert.Equal(Resource.AppBar_AddIconText, ((System.Windows.Controls.TextBlock)page.FindName("PlusIcon")).Text);
                Assert.NotNull(invite.GameImage);
                // Assert.Same shows the page's image element shows the view model's own image
                // object, not a copy.
                Assert.Same(invite.GameImage, ((System.Windows.Controls.Image)page.FindName("GameImage")).Source);
            });

            var recipients = await Phone.Open<RecipientListViewModel>(c => ((System.Windows.Controls.Button)page.FindName("AddRecipientButton")).PerformClick());
            await Hub.Loaded(recipients);
            await Phone.Until(() => recipients.Friends != null, "the friends are listed");
            ProfileEx turbo = await Phone.OnUI(() => recipients.Friends.Single(f => f.GamerTag == "Turbo Otter"));
            // Selecting a recipient returns to the send page, which Phone.Open waits for.
            await Phone.Open<GameInvitationSendPageViewModel>(c => recipients.SelectRecipient.Execute(turbo));

            await Phone.OnUI(() => invite.SendInvite());
            // Sending ends the app, so the test waits on IsTerminated rather than on a page.
            await Phone.Until(() => System.Windows.Application.Current.IsTerminated, "the app closes after sending");

            // On Turbo Otter's phone the hub shows the invitation.
            await Hub.Start("Turbo Otter", keepServer: true);
            GameNotificationTile received = await Phone.OnUI(() => Hub.Main.NotificationsViewModel.NotificationTiles.OfType<GameNotificationTile>().Single());
            // The sender is the gamer Hub.Start signs in by default, and the source is the game's
            // name taken from the link.
            Assert.True(received.SenderGamertag == "GamesHubPlayer" && received.NotificationSource == "Harbour Racer");

            // Turbo Otter deletes it: the hub, which has shown a tile, tells there are none left.
            await Phone.Open<GameInvitationDetailsPageViewModel>(c => TapTile(received));
            await Phone.OnUI(() => AppBarItem(Resource.AppBar_DeleteMenuItem).PerformClick());
            await Phone.Next<MainViewModel>();
            var hub = await Phone.OnUI(() => (PageBase)App.RootFrame.Content);
            // Both the pane and its empty message must be visible, which shows the hub has
            // switched to its empty state.
            await Phone.Until(() => ((Microsoft.Phone.Controls.PanoramaItem)hub.FindName("NotificationsPane")).Visibility == System.Windows.Visibility.Visible && ((System.Windows.Controls.TextBlock)hub.FindName("NoNotificationsMessage")).Visibility == System.Windows.Visibility.Visible, "the hub tells there are no notifications");
        }

        /// <summary>
        /// Matches on sender and exact type name. Single throws if there is no such tile or more
        /// than one.
        /// </summary>
        private static Task<NotificationTileBase> Tile(string sender, string kind)
        {
            return Phone.OnUI(() => Hub.Main.NotificationsViewModel.NotificationTiles.Single(t => t.SenderGamertag == sender && t.GetType().Name == kind));
        }

        /// <summary>Taps Coral Queen's Harbour Racer invitation tile on the hub; returns the page's view model.</summary>
        private static async Task<GameInvitationDetailsPageViewModel> OpenInvitation()
        {
            await Hub.Start();
            NotificationTileBase invitation = await Tile("Coral Queen", "GameInviteNotificationTile");
            return await Phone.Open<GameInvitationDetailsPageViewModel>(c => TapTile(invitation));
        }

        /// <summary>Taps the tile's button on the hub, as the user does (on the UI thread).</summary>
        private static void TapTile(NotificationTileBase tile)
        {
            // Looks in the list named LayoutRoot on the current page and clicks the button whose
            // DataContext is this tile.
            Phone.TapItem((PageBase)App.RootFrame.Content, "LayoutRoot", tile);
        }

        /// <summary>The shown page's application bar button or menu item with this text.</summary>
        private static ApplicationBarMenuItem AppBarItem(string text)
        {
            IApplicationBar bar = ((PageBase)App.RootFrame.Content).ApplicationBar;
            // Buttons and menu items are searched together, so a text must appear exactly once
            // across both.
            return bar.Buttons.Cast<ApplicationBarMenuItem>().Concat(bar.MenuItems.Cast<ApplicationBarMenuItem>()).Single(i => i.Text == text);
        }
    }
}
