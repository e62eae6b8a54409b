namespace Toolkit
{
    using System;
    using System.Threading;
    using System.Windows;
    using Toolkit.Common;

    /// <summary>
    /// Class for dispatching actions to a thread.
    /// </summary>
    public class ThreadManager : ThreadManagerBase
    {
        /// <summary>
        /// Thread data for the UI thread.
        /// </summary>
        private UIThreadData threadData;

        /// <summary>
        /// Gets the <see cref="IUIThreadData"/> for the UI thread.
        /// </summary>
        public override IUIThreadData UIThread
        {
            get
            {
                // Created on first read and then reused. No lock guards this, so it assumes reads
                // come from one thread.
                if (threadData == null)
                {
                    threadData = new UIThreadData();
                }

                return threadData;
            }
        }

        /// <summary>
        /// Dispatches a callback.
        /// </summary>
        /// <param name="callback">
        /// The callback to dispatch.
        /// </param>
        /// <param name="state">
        /// The state to which the call back requires.
        /// </param>
        protected override void Dispatch(SendOrPostCallback callback, object state)
        {
            // BeginInvoke queues the callback and returns at once. It runs later on the UI thread,
            // even when the caller is already on it.
            Deployment.Current.Dispatcher.BeginInvoke(callback, state);
        }

        /// <summary>
        /// Dispatches an action.
        /// </summary>
        /// <param name="action">
        /// The action to dispatch.
        /// </param>
        protected override void Dispatch(Action action)
        {
            // Same queuing as above, so any work after this call may run before the action.
            Deployment.Current.Dispatcher.BeginInvoke(action);
        }
    }
}
