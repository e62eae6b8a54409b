using Toolkit.Common;

namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.Model;

    /// <summary>
    /// Notification tile for a your-turn notification.
    /// </summary>
    public class YourTurnNotificationTile : GameNotificationTile
    {
        private const string ComponentName = "YourTurnNotificationTile";

        /// <summary>
        /// Initializes a new instance of the YourTurnNotificationTile class.
        /// </summary>
        /// <param name="invite">Instance of notification to be displayed on tile.</param>
        /// <param name="actionOnDelete">Optional, but Required for local UI Only.
        /// If caller does not require delete button and action set this to null.
        /// <para>
        /// Action to run when the user requests a delete for the tile.</para></param>
        public YourTurnNotificationTile(InvitationNotification invite, Action actionOnDelete = null) :
            base(invite, actionOnDelete)
        {
        }

        /// <summary>
        /// Action to take when tie it tapped or pressed
        /// </summary>
        protected override async void PressedAction()
        {
            try
            {
                // The notification is marked read before the game is launched; if marking fails,
                // the launch is skipped as well.
                await this.Container().ModelManagerService().NotificationsManager.UpdateNotificationStatusToRead(this.InviteNotification.Id);

                await this.Container().Launcher().LaunchAppWithSessionId(this.InviteNotification.GameId, this.InviteNotification.SessionId);
            }
            catch (Exception)
            {
                // nothing to catch
            }
        }
    }
}
