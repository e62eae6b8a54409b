namespace GamesHub.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A game invite or turn notification.
    /// </summary>
    [DataContract(Name = "InvitationNotification", Namespace = "")]
    public class InvitationNotification
    {
        /// <summary>Gets or sets the notification id.</summary>
        [DataMember(Order = 1)]
        public string Id { get; set; }

        /// <summary>Gets or sets the kind of notification.</summary>
        [DataMember(Order = 2)]
        public NotificationType Type { get; set; }

        /// <summary>Gets or sets the text shown for the kind of notification.</summary>
        [DataMember(Order = 3)]
        public string TypeDisplayName { get; set; }

        /// <summary>Gets or sets the status.</summary>
        [DataMember(Order = 4)]
        public NotificationStatus Status { get; set; }

        /// <summary>Gets or sets who sent it.</summary>
        [DataMember(Order = 5)]
        public NotificationSender From { get; set; }

        /// <summary>Gets or sets the title id of the game.</summary>
        [DataMember(Order = 6)]
        public uint GameId { get; set; }

        /// <summary>Gets or sets the game name.</summary>
        [DataMember(Order = 7)]
        public string GameDisplayName { get; set; }

        /// <summary>Gets or sets the game session id.</summary>
        [DataMember(Order = 8)]
        public string SessionId { get; set; }

        /// <summary>Gets or sets when it was sent.</summary>
        [DataMember(Order = 9)]
        public DateTime SentTime { get; set; }

        /// <summary>Gets or sets the game images.</summary>
        [DataMember(Order = 10)]
        public List<NotificationImage> Images { get; set; }

        /// <summary>Gets or sets a value indicating whether the status still has to be sent to the service.</summary>
        [DataMember(Order = 11)]
        public bool NeedsServerSync { get; set; }
    }
}
