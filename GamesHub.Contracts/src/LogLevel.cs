namespace GamesHub.Contracts
{
    /// <summary>
    /// Level of a log entry.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>Information.</summary>
        Information,

        /// <summary>Error.</summary>
        Error
    }
}
