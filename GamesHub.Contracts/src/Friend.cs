namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// An entry of the friend list: a profile and the state of the friendship.
    /// </summary>
    [DataContract(Name = "Friend", Namespace = "")]
    public class Friend
    {
        /// <summary>
        /// Initializes a new instance of the Friend class as a copy of another.
        /// </summary>
        /// <param name="friend">The friend to copy.</param>
        public Friend(Friend friend)
        {
            if (friend != null)
            {
                this.ProfileEx = friend.ProfileEx;
                this.FriendStateVal = friend.FriendStateVal;
            }
        }

        /// <summary>Gets or sets the friend's profile.</summary>
        [DataMember(Order = 1)]
        public ProfileEx ProfileEx { get; set; }

        /// <summary>Gets or sets the state of the friendship.</summary>
        [DataMember(Order = 2)]
        public FriendState FriendStateVal { get; set; }
    }
}
