namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Event data for the shell resuming from being suspended.
    /// </summary>
    public class ActivatedEventArgs : EventArgs
    {
        /// <summary>
        /// Initializes a new instance of the ActivatedEventArgs class.
        /// </summary>
        /// <param name="isInstancePreserved">Whether the application instance was kept in memory while suspended.</param>
        public ActivatedEventArgs(bool isInstancePreserved)
        {
            this.IsInstancePreserved = isInstancePreserved;
        }

        /// <summary>
        /// Gets a value indicating whether the application instance was kept in memory while
        /// suspended (false: it was tombstoned and its state must be restored).
        /// </summary>
        public bool IsInstancePreserved { get; private set; }
    }
}
