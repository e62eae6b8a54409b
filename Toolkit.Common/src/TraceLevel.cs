namespace Toolkit.Common
{
    /// <summary>
    /// Severity level at which to trace.
    /// </summary>
    public enum TraceLevel
    {
        /// <summary>
        ///  No trace events.
        /// </summary>
        Off = 0,

        /// <summary>
        /// Fatal error that requires shutdown.
        /// </summary>
        Error = 1, 

        /// <summary>
        /// Critical warning that requires attention.
        /// </summary>
        Warning = 2, 

        /// <summary>
        /// Informational messages.
        /// </summary>
        Info = 3, 

        /// <summary>
        /// Verbose messages typically used for debugging.
        /// </summary>
        Verbose = 4
    }
}
