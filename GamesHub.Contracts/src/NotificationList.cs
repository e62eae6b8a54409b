namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The game notifications (invites, turns) of the signed-in gamer.
    /// </summary>
    [CollectionDataContract(Name = "NotificationList", Namespace = "", ItemName = "InvitationNotification")]
    public class NotificationList : List<InvitationNotification>
    {
    }
}
