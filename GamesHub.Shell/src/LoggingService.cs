namespace GamesHub.Shell
{
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Writes log entries to the app's trace: information at the Info level, errors at the Error
    /// level.
    /// </summary>
    public class LoggingService : ILoggingService
    {
        /// <summary>Writes a log entry.</summary>
        /// <param name="level">The level.</param>
        /// <param name="component">The component writing.</param>
        /// <param name="message">The message.</param>
        public void Log(LogLevel level, string component, string message)
        {
            TraceService.WriteLine(level == LogLevel.Error ? TraceLevel.Error : TraceLevel.Info, component, message);
        }
    }
}
