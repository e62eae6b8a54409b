namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Class models a notification tile for message notifications.
    /// </summary>
    public class MessageNotificationTile : NotificationTileBase
    {
        /// <summary>
        /// Initializes a new instance of the MessageNotificationTile class.
        /// </summary>
        /// <param name="messageSummary">Instance of <see cref="MessageSummary"/>/</param>
        public MessageNotificationTile(MessageSummary messageSummary)
        {
            // Every member reads MessageSummary, so it must never be null after construction.
            if (messageSummary == null)
            {
                throw new ArgumentNullException("messageSummary");
            }

            this.MessageSummary = messageSummary;
        }

        /// <summary>
        /// Gets actual message/content of notification to show to user.
        /// </summary>
        public override string Message
        {
            get
            {
                // The subject is shown as the tile's message body; friend request tiles override
                // this.
                return this.MessageSummary.DisplayableSubject;
            }
        }

        /// <summary>
        /// Gets gamertag of sender, with whom user is interacting.
        /// </summary>
        public override string SenderGamertag
        {
            get
            {
                return this.MessageSummary.SenderGamertag;
            }
        }

        /// <summary>
        /// Gets time at which notification is sent.
        /// </summary>
        public override DateTime SentDateTime
        {
            get
            {
                return this.MessageSummary.SentTime;
            }
        }

        /// <summary>
        /// Gets string representing notification type.
        /// </summary>
        public override string NotificationType
        {
            get
            {
                return Resource.Notification_MessageText;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification type to be shown with bold font on UI or not.
        /// </summary>
        public override bool ShowBoldNotificationType
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Gets the message summary
        /// </summary>
        protected MessageSummary MessageSummary { get; private set; }

        /// <summary>
        /// Action to be performed when notification tile is pressed.
        /// </summary>
        protected override void PressedAction()
        {
            // The whole summary is passed to the detail page, not only its ID.
            Container.Instance.Conductor().NavigateToMessageDetail(this.MessageSummary);
        }
    }
}
