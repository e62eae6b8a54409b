namespace GamesHub.Contracts
{
    /// <summary>
    /// Status of a notification on this device.
    /// </summary>
    public enum NotificationStatus
    {
        /// <summary>Received, not acted on.</summary>
        Unread,

        /// <summary>Opened by the user; the service is told on the next refresh.</summary>
        Read
    }
}
