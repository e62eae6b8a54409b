using Toolkit.Common;

namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;

    /// <summary>
    /// Notification tile for Game Invite.
    /// </summary>
    public class GameInviteNotificationTile : GameNotificationTile
    {
        /// <summary>
        /// Kept alongside the class for logging use; nothing in this class reads it.
        /// </summary>
        private const string ComponentName = "GameInviteNotificationTile";

        /// <summary>
        /// Initializes a new instance of the GameInviteNotificationTile class.
        /// </summary>
        /// <param name="invite">Instance of notification to be displayed on tile.</param>
        /// <param name="actionOnDelete">Optional, but Required for local UI Only.
        /// If caller does not require delete button and action set this to null.
        /// <para>
        /// Action to run when the user requests a delete for the tile.</para></param>
        public GameInviteNotificationTile(InvitationNotification invite, Action actionOnDelete = null) :
            base(invite, actionOnDelete)
        {
        }

        /// <summary>
        /// Action to take when tie it tapped or pressed
        /// </summary>
        protected override void PressedAction()
        {
            // Pressing the tile only opens the invitation details page; unlike the your-turn tile
            // it does not mark the notification read or launch the game.
            this.Container().Conductor().NavigateToGameInvitationDetails(this.InviteNotification);
        }
    }
}
