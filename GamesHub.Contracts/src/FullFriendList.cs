namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;
    using Toolkit.Common;

    /// <summary>
    /// The signed-in gamer's friends, pending requests included.
    /// </summary>
    [DataContract(Name = "FullFriendList", Namespace = "")]
    public class FullFriendList
    {
        /// <summary>Gets or sets the friends.</summary>
        [DataMember(Order = 1)]
        public XmlSerializableList<Friend> FriendList { get; set; }
    }
}
