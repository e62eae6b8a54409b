namespace Toolkit
{
    using System;
    using Toolkit.Common;

    /// <summary>
    /// Implementation of a general-purpose timer.
    /// </summary>
    /// <remarks>
    /// This class exposes the same set of functions as the timer methods
    /// in the Silverlight base class library (which should've used this
    /// interface instead of defining their own).
    /// </remarks>
    public class Timer : ITimer
    {
        /// <summary>
        /// Default interval at which the timer should time.
        /// </summary>
        private const uint DefaultTimerIntervalInMilliseconds = 1000;

        /// <summary>
        /// Underlying timer object that is used to provide
        /// the timer interface for the current threading service.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer internalTimer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromMilliseconds(DefaultTimerIntervalInMilliseconds) };

        /// <summary>
        /// Initializes a new instance of the Timer class.
        /// </summary>
        public Timer()
        {
            // The DispatcherTimer's arguments are replaced by EventArgs.Empty, but the sender
            // passed on is the inner DispatcherTimer, not this Timer.
            this.internalTimer.Tick += (sender, e) => this.InternalTimer_Tick(sender, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the wait time (interval) has elapsed.
        /// </summary>
        /// <remarks>
        /// Event handlers are executed on the threading service's
        /// main thread.
        /// </remarks>
        public event EventHandler Tick;

        /// <summary>
        /// Gets or sets the time between Timer ticks.  
        /// Null Interval values are not valid.
        /// </summary>
        /// <remarks>
        /// Intervals smaller than the underlying system timer
        /// may not be supported. Most systems default to a 
        /// 55ms minimum interval between ticks.
        /// </remarks>
        /// <exception cref="NotSupportedException">
        /// Thrown if there is a timer implementation, but its
        /// interval is too small. E.g. On Windows, it supports a large interval,
        /// but throws a NotSupportedException if you specify an interval that is too small.
        /// </exception>
        /// <exception cref="InvalidOperationException">
        /// Thrown if the operating environment doesn't have a timer with a supported interval. 
        /// </exception>
        public TimeSpan Interval
        {
            // The value goes straight to the inner DispatcherTimer. Until it is set, it is the
            // 1000 ms default.
            get { return this.internalTimer.Interval; }
            set { this.internalTimer.Interval = value; }
        }

        /// <summary>
        /// Gets a value indicating whether the Timer is 
        /// running and events will be raised.
        /// </summary>
        public bool IsEnabled
        {
            // Read-only here; it changes only through Start and Stop.
            get { return this.internalTimer.IsEnabled; }
        }

        /// <summary>
        /// Raises the Timer.Tick event.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">A EventArgs that contains no event data.</param>
        /// <remarks>
        /// Helper raises the event if non-null.
        /// </remarks>
        private void InternalTimer_Tick(object sender, EventArgs e)
        {
            // Copying the delegate first means a handler removed after the null check cannot make
            // the call throw.
            EventHandler currentCopy = this.Tick;
            if (currentCopy != null)
            {
                currentCopy(sender, e);
            }
        }

        /// <summary>
        /// Starts the Timer.
        /// </summary>
        public void Start()
        {
            // DispatcherTimer raises Tick on the dispatcher thread, so Tick handlers run there and
            // long work in them delays the UI.
            this.internalTimer.Start();
        }

        /// <summary>
        /// Stops the Timer.
        /// </summary>
        public void Stop()
        {
            this.internalTimer.Stop();
        }
    }
}
