namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The sender of a notification.
    /// </summary>
    [DataContract(Name = "NotificationSender", Namespace = "")]
    public class NotificationSender
    {
        /// <summary>Gets or sets the sender's gamertag.</summary>
        [DataMember(Order = 1)]
        public string GamerTag { get; set; }
    }
}
