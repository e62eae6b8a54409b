namespace GamesHub.Contracts
{
    /// <summary>
    /// Priority of a message box request.
    /// </summary>
    public enum MessageBoxPriority
    {
        /// <summary>Default priority.</summary>
        Default,

        /// <summary>High priority.</summary>
        High,

        /// <summary>Information only.</summary>
        Informational,

        /// <summary>Shown with others of its kind.</summary>
        Batched,

        /// <summary>Medium priority.</summary>
        Medium,

        /// <summary>Urgent.</summary>
        Urgent,

        /// <summary>Shown at once.</summary>
        Immediate
    }
}
