namespace GamesHub.Contracts
{
    /// <summary>
    /// State of a friendship. Callers use two names for each state; they are the same value.
    /// </summary>
    public enum FriendState
    {
        /// <summary>No friendship.</summary>
        None,

        /// <summary>Both sides accepted.</summary>
        Confirmed,

        /// <summary>Same as Confirmed.</summary>
        Friend = Confirmed,

        /// <summary>Sent by the signed-in gamer, not answered yet.</summary>
        PendingSend,

        /// <summary>Same as PendingSend.</summary>
        Requested = PendingSend,

        /// <summary>Received by the signed-in gamer, waiting for an answer.</summary>
        PendingReceive,

        /// <summary>Same as PendingReceive.</summary>
        PendingMyResponse = PendingReceive
    }
}
