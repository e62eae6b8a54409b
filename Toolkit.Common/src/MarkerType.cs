namespace Toolkit.Common
{
    /// <summary>
    /// Marks either the beginning, end, and other informational messages.
    /// </summary>
    public enum MarkerType
    {
        /// <summary>
        /// Beginning of a section.
        /// </summary>
        Begin = 0,

        /// <summary>
        /// End of a section.
        /// </summary>
        End = 1,

        /// <summary>
        /// Informational section (not the beginning or the end of a section).
        /// </summary>
        Info = 2
    }
}
