namespace Toolkit.Common
{
    /// <summary>
    /// Selects the desired thread on which to execute code.
    /// </summary>
    public enum ThreadAffinity
    {
        /// <summary>
        /// Unknown thread (don't care).
        /// </summary>
        Unknown,

        /// <summary>
        /// UI thread.
        /// </summary>
        UIThread,

        /// <summary>
        /// Thread of the publisher.
        /// </summary>
        PublisherThread
    }
}
