namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Body of a game invite sent to friends.
    /// </summary>
    [DataContract(Name = "InviteRequest", Namespace = "")]
    public class InviteRequest
    {
        /// <summary>Gets or sets the title id of the game.</summary>
        [DataMember(Order = 1)]
        public uint GameId { get; set; }

        /// <summary>Gets or sets the game session id.</summary>
        [DataMember(Order = 2)]
        public string SessionId { get; set; }

        /// <summary>Gets or sets the recipients' gamertags.</summary>
        [DataMember(Order = 3)]
        public string Recipients { get; set; }

        /// <summary>Gets or sets the game's data for the invite.</summary>
        [DataMember(Order = 4)]
        public string Data { get; set; }

        /// <summary>Gets or sets the friend request text sent with the invite.</summary>
        [DataMember(Order = 5)]
        public string FriendRequest { get; set; }
    }
}
