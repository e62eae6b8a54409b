namespace GamesHub.Contracts
{
    /// <summary>
    /// Kind of message (MessageSummary.MessageType holds it as a number; 3 is a text message).
    /// </summary>
    public enum MessageType
    {
        /// <summary>Friend request.</summary>
        FriendRequestReceivedMessage = 1,

        /// <summary>Party invite.</summary>
        PartyInvite = 2,

        /// <summary>Video chat invite.</summary>
        VideoChatInvite = 4,

        /// <summary>Voice chat invite.</summary>
        VoiceChatInvite = 5
    }
}
