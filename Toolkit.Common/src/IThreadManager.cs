namespace Toolkit.Common
{
    using System;
    using System.Threading;

    /// <summary>
    /// Simple interface to assert if code is running on the correct thread this should be implemented by platform specific concerns.
    /// </summary>
    public interface IThreadManager
    {
        /// <summary>
        ///  Gets the UI thread data.
        /// </summary>
        IUIThreadData UIThread { get; }

        /// <summary>
        /// Posts the callback with the state on the UI thread.
        /// </summary>
        void UIThreadPost(SendOrPostCallback callback, object state);

        /// <summary>
        ///  Posts the callback with the state on the UI thread (defer if set to false. if true, could be posted directly if on the UI thread).
        /// </summary>
        void UIThreadPost(SendOrPostCallback callback, object state, bool forceDefer);

        /// <summary>
        ///  Posts the callback on the UI thread (defer if set to false. if true, could be posted directly if on the UI thread).
        /// </summary>
        void UIThreadPost(Action callback);

        /// <summary>
        ///  Posts the callback on the UI thread (defer if set to false. if true, could be directly if on the UI thread).
        /// </summary>
        void UIThreadPost(Action callback, bool forceDefer);

        /// <summary>
        /// Posts the callback with the state on the UI thread and blocks for it to complete.
        /// </summary>
        void UIThreadSend(SendOrPostCallback callback, object state);
    }
}
