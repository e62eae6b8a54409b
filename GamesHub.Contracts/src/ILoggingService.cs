namespace GamesHub.Contracts
{
    /// <summary>
    /// Writes log entries.
    /// </summary>
    public interface ILoggingService
    {
        /// <summary>Writes a log entry.</summary>
        /// <param name="level">The level.</param>
        /// <param name="component">The component writing.</param>
        /// <param name="message">The message.</param>
        void Log(LogLevel level, string component, string message);
    }
}
