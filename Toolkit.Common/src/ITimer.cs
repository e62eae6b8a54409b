namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Executes a command after a specified time.
    /// </summary>
    public interface ITimer
    {
        /// <summary>
        /// Interval to wait before the command is executed.
        /// </summary>
        TimeSpan Interval { get; set; }

        /// <summary>
        ///  Determines if the timer is running.
        /// </summary>
        bool IsEnabled { get; }
        
        /// <summary>
        /// Indicates the timer has expired.
        /// </summary>
        event EventHandler Tick;

        /// <summary>
        /// Starts the count down to the command (the timer).
        /// </summary>
        void Start();

        /// <summary>
        ///  Stops the count down to the command (and cancels the count down if already started).
        /// </summary>
        void Stop();
    }
}
