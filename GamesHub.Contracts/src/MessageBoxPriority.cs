namespace GamesHub.Contracts
{
    /// <summary>
    /// Priority of a message box request. The message box manager tells three apart (Default, High,
    /// Informational); callers name the others, which are joined to them here.
    /// </summary>
    public enum MessageBoxPriority
    {
        /// <summary>Default priority.</summary>
        Default,

        /// <summary>High priority.</summary>
        High,

        /// <summary>Information only.</summary>
        Informational,

        /// <summary>Same as Default: shown in turn with the others.</summary>
        Batched = Default,

        /// <summary>Same as Default.</summary>
        Medium = Default,

        /// <summary>Same as High.</summary>
        Urgent = High,

        /// <summary>Same as High.</summary>
        Immediate = High
    }
}
