namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Toolkit.Common;

    /// <summary>
    /// Class models a notification tile for Add friend notification
    /// </summary>
    public class FriendRequestNotificationTile : MessageNotificationTile
    {
        private const string ComponentName = "FriendRequestNotificationTile";

        /// <summary>
        /// Initializes a new instance of the FriendRequestNotificationTile class.
        /// </summary>
        /// <param name="messageSummary">Instance of <see cref="MessageSummary"/></param>
        public FriendRequestNotificationTile(MessageSummary messageSummary)
            : base(messageSummary)
        {
        }

        /// <summary>
        /// Gets actual message/content of notification to show to user.
        /// </summary>
        public override string Message
        {
            get
            {
                // Friend request tiles show no message body; the subject is used as the type text
                // instead.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets source of notification, typically name of application that triggered notification & displayed on tile UI.
        /// </summary>
        public override string NotificationSource
        {
            get
            {
                // The sender's gamertag takes the place of the app name as the tile's source line.
                return this.SenderGamertag;
            }
        }

        /// <summary>
        /// Gets text to be displayed as notification type.
        /// </summary>
        public override string NotificationType
        {
            get
            {
                return this.MessageSummary.DisplayableSubject;
            }
        }

        /// <summary>
        /// Gets a value indicating whether notification type to be shown with bold font on UI or not.
        /// </summary>
        public override bool ShowBoldNotificationType
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Action to be performed when notification tile is pressed.
        /// </summary>
        protected override void PressedAction()
        {
            // The fetch of details is posted and not awaited, so navigation below happens right
            // away and does not wait for it. A failure is only logged and never shown to the user.
            Container.Instance.ThreadManager().UIThreadPost(async () =>
            {
                var loggingService = Container.Instance.Resolve<ILoggingService>();
                var messagesManager = Container.Instance.ModelManagerService().MessagesManager;
                try
                {
                    await messagesManager.GetMessageDetails(this.MessageSummary.MessageId);
                    loggingService.Log(LogLevel.Information, ComponentName, "Success: FriendRequestNotificationTile.PressedAction");
                }
                catch (Exception exc)
                {
                    loggingService.Log(LogLevel.Error, ComponentName, "Exception: FriendRequestNotificationTile.PressedAction: " + exc.ToString());
                }
            });

            // Always opens the sender's profile page, even when the fetch of message details
            // fails.
            Container.Instance.Conductor().NavigateToYouProfilePage(this.SenderGamertag);
        }
    }
}
