namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Base of the UI thread data: the platform says whether the current thread is the UI thread;
    /// the asserts rest on it and are checked in debug builds only.
    /// </summary>
    public abstract class UIThreadDataBase : IUIThreadData
    {
        /// <summary>
        /// Determines if the current thread is the UI thread.
        /// </summary>
        /// <returns>True on the UI thread.</returns>
        public abstract bool IsCurrentThread();

        /// <summary>
        /// Asserts that the code runs on the UI thread (debug builds only).
        /// </summary>
        /// <exception cref="InvalidOperationException">Not on the UI thread.</exception>
        public void AssertIsCurrentThread()
        {
#if DEBUG
            if (!this.IsCurrentThread())
            {
                throw new InvalidOperationException("This code must run on the UI thread.");
            }
#endif
        }

        /// <summary>
        /// Asserts that the code does not run on the UI thread (debug builds only).
        /// </summary>
        /// <exception cref="InvalidOperationException">On the UI thread.</exception>
        public void AssertIsNotCurrentThread()
        {
#if DEBUG
            if (this.IsCurrentThread())
            {
                throw new InvalidOperationException("This code must not run on the UI thread.");
            }
#endif
        }
    }
}
