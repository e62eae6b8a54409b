namespace GamesHub.Services.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Xunit;

    /// <summary>
    /// Game invitation and turn notifications: get, mark viewed, delete, and sending an invitation,
    /// against the stand-in server.
    /// </summary>
    public class NotificationsTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public NotificationsTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public void TheUserVisibleNotificationsAreLoaded()
        {
            NotificationList notifications = this.Notifications();

            Assert.Equal(
                new[] { NotificationType.FriendMatch, NotificationType.TurnBased, NotificationType.TurnBased },
                notifications.Select(n => n.Type));
            Assert.Equal("Coral Queen", notifications[0].From.GamerTag);
            Assert.Equal("Harbour Racer", notifications[0].GameDisplayName);
        }

        [Fact]
        public async Task ANotificationMarkedViewedComesBackRead()
        {
            InvitationNotification invite = this.Notifications()[0];
            Assert.Equal(NotificationStatus.Unread, invite.Status);

            await this.Service.UpdateViewedNotification(invite.Id, this.Locale());

            Assert.Equal(NotificationStatus.Read, this.Notifications().Single(n => n.Id == invite.Id).Status);
        }

        [Fact]
        public async Task ADeletedNotificationLeavesTheList()
        {
            InvitationNotification invite = this.Notifications()[0];

            await this.Service.DeleteNotification(invite.Id, this.Locale());

            Assert.DoesNotContain(this.Notifications(), n => n.Id == invite.Id);
        }

        [Fact]
        public async Task AnInvitationReachesEachRecipient()
        {
            var invite = new InviteRequest { GameId = 1297287259, Recipients = "Turbo Otter;Little Comet", SessionId = "session-new" };

            await this.Service.SendInvitation(invite, this.Locale());

            foreach (string recipient in new[] { "Turbo Otter", "Little Comet" })
            {
                this.SignInAs(recipient);
                InvitationNotification received = this.Notifications().Single(n => n.SessionId == "session-new");
                Assert.Equal(Me, received.From.GamerTag);
                Assert.Equal(1297287259u, received.GameId);
            }
        }

        private NotificationList Notifications()
        {
            NotificationsManager notifications = this.Models.NotificationsManager;
            Assert.True(OnUi(() => notifications.RefreshData(true)));
            return OnUi(() => notifications.GetCurrentData());
        }
    }
}
