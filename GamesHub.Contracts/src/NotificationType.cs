namespace GamesHub.Contracts
{
    /// <summary>
    /// Kind of game notification.
    /// </summary>
    public enum NotificationType
    {
        /// <summary>Not a known kind.</summary>
        Invalid,

        /// <summary>Auto match.</summary>
        AutoMatch,

        /// <summary>Pending auto match.</summary>
        PendingAutoMatch,

        /// <summary>Turn based game.</summary>
        TurnBased,

        /// <summary>Pending turn based game.</summary>
        PendingTurnBased,

        /// <summary>Friend match.</summary>
        FriendMatch,

        /// <summary>Pending friend match.</summary>
        PendingFriendMatch,

        /// <summary>Competition match.</summary>
        CompetitionMatch,

        /// <summary>Pending competition match.</summary>
        PendingCompetitionMatch
    }
}
