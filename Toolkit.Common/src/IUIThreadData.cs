namespace Toolkit.Common
{
    /// <summary>
    ///  Simple interface to determine thread affinity (what thread this code is running on).
    /// </summary>
    public interface IUIThreadData
    {
        /// <summary>
        ///  Determines if the current thread is running on the UI thread.
        /// </summary>
        bool IsCurrentThread();

        /// <summary>
        /// Asserts that the code is running on the UI thread (throws a DebugAssertException).
        /// </summary>
        /// <remarks>This code only works in debug mode.</remarks>
        void AssertIsCurrentThread();

        /// <summary>
        ///  Asserts that the code is not running on the UI thread (throws a DebugAssertException).
        /// </summary>
        /// <remarks>This code only works in debug mode.</remarks>
        void AssertIsNotCurrentThread();
    }
}
