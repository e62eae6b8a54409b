namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An image of a notification's game.
    /// </summary>
    [DataContract(Name = "NotificationImage", Namespace = "")]
    public class NotificationImage
    {
        /// <summary>Gets or sets the image url.</summary>
        [DataMember(Order = 1)]
        public string ImageUrl { get; set; }
    }
}
