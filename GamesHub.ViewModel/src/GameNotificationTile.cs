namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Class models a notification tile for Game invite
    /// </summary>
    public abstract class GameNotificationTile : NotificationTileBase
    {
        private const string ComponentName = "GameNotificationTile";

        private List<AuxiliaryCommand> commands;
        private InvitationNotification inviteNotification;
        private Action actionOnDelete;

        /// <summary>
        /// Initializes a new instance of the GameNotificationTile class.
        /// </summary>
        /// <param name="invite">Invitation notification</param>
        /// <param name="actionOnDelete">Action to perform when notification is deleted.</param>
        protected GameNotificationTile(InvitationNotification invite, Action actionOnDelete = null)
        {
            if (invite == null)
            {
                throw new ArgumentNullException("invite");
            }

            this.inviteNotification = invite;
            this.actionOnDelete = actionOnDelete;
            // Commands are built once here and then reused. The delete and details commands read
            // InviteNotification when they run, so they see any later change to the invite.
            this.SetupCommands();
        }

        /// <summary>
        /// Gets source of notification, typically name of application that triggered notification & displayed on tile UI.
        /// </summary>
        public override string NotificationSource
        {
            get
            {
                return this.inviteNotification.GameDisplayName;
            }
        }

        /// <summary>
        /// Gets gamertag of sender, with whom user is interacting.
        /// </summary>
        public override string SenderGamertag
        {
            get
            {
                // Throws if the invite has no From value; the constructor checks only the invite
                // itself for null.
                return this.inviteNotification.From.GamerTag;
            }
        }

        /// <summary>
        /// Gets time at which notification is sent.
        /// </summary>
        public override DateTime SentDateTime
        {
            get
            {
                return this.inviteNotification.SentTime;
            }
        }

        /// <summary>
        /// Gets string representing notification type.
        /// </summary>
        public override string NotificationType
        {
            get
            {
                return this.inviteNotification.TypeDisplayName;
            }
        }

        /// <summary>
        /// Gets a collection of commands for Multi-select command bar
        /// </summary>
        public override IList<AuxiliaryCommand> Commands
        {
            get
            {
                return this.commands;
            }
        }

        /// <summary>
        /// Gets image URL for notification tile.
        /// </summary>
        public override string ImageUrl
        {
            get
            {
                // A null or empty image list gives no image; otherwise the last image in the list
                // is used.
                if (this.inviteNotification.Images != null && this.inviteNotification.Images.Count > 0)
                {
                    return this.inviteNotification.Images[this.inviteNotification.Images.Count - 1].ImageUrl;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification tile is
        /// one sided or not from UI perspective.
        /// </summary>
        public override bool IsOneSided
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets value indicating the default tag for notification tile.
        /// </summary>
        public override string GroupTag
        {
            get
            {
                return NotificationTileBase.AnimatedGroupName;
            }
        }

        /// <summary>
        /// Gets or sets the invite notification
        /// </summary>
        protected InvitationNotification InviteNotification { get => this.inviteNotification; set => this.inviteNotification = value; }

        private void SetupCommands()
        {
            // Capacity is 3 for the fixed commands: delete, profile and details, in that order.
            this.commands = new List<AuxiliaryCommand>(3);

            this.commands.Add(
                new AuxiliaryCommand(
                    Resource.MainPage_Notifications_ContextMenu_Delete,
                    new Toolkit.Common.DelegateCommand(p =>
                    {
                        // Deletion runs fire-and-forget through an async void method.
                        // actionOnDelete may be null, and it runs only after a confirmed and
                        // successful delete.
                        GameInvitationHelper.DeleteInvitation(this.InviteNotification.Id, actionOnDelete);
                    })));

            this.commands.Add(
                new AuxiliaryCommand(
                    Resource.MainPage_Notifications_ContextMenu_Profile,
                    new Toolkit.Common.DelegateCommand(p =>
                    {
                        // The helper compares gamertags ignoring case, so an invite from the
                        // current user opens the user's own profile.
                        GameInvitationHelper.NavigateToProfilePage(this.SenderGamertag);
                    })));

            this.commands.Add(
                new AuxiliaryCommand(
                    Resource.MainPage_Notifications_ContextMenu_Details,
                    new Toolkit.Common.DelegateCommand(p =>
                    {
                        GameInvitationHelper.LaunchGameDetails(this.InviteNotification.GameId);
                    })));
        }
    }
}
