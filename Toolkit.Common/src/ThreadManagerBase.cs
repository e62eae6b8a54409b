namespace Toolkit.Common
{
    using System;
    using System.Runtime.ExceptionServices;
    using System.Threading;

    /// <summary>
    /// Base of the thread manager: the platform supplies the UI thread data and the dispatch onto
    /// the UI thread; the posts and the blocking send rest on those.
    /// </summary>
    public abstract class ThreadManagerBase : IThreadManager
    {
        /// <summary>
        /// Gets the UI thread data.
        /// </summary>
        public abstract IUIThreadData UIThread { get; }

        /// <summary>
        /// Posts the callback to the UI thread; it runs at once when already on the UI thread.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The callback state.</param>
        public void UIThreadPost(SendOrPostCallback callback, object state)
        {
            this.UIThreadPost(callback, state, false);
        }

        /// <summary>
        /// Posts the callback to the UI thread. Unless forceDefer is set, it runs at once when
        /// already on the UI thread; with forceDefer it is always queued.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The callback state.</param>
        /// <param name="forceDefer">True to always queue the callback.</param>
        public void UIThreadPost(SendOrPostCallback callback, object state, bool forceDefer)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (!forceDefer && this.UIThread.IsCurrentThread())
            {
                callback(state);
            }
            else
            {
                this.Dispatch(callback, state);
            }
        }

        /// <summary>
        /// Posts the action to the UI thread; it runs at once when already on the UI thread.
        /// </summary>
        /// <param name="callback">The action.</param>
        public void UIThreadPost(Action callback)
        {
            this.UIThreadPost(callback, false);
        }

        /// <summary>
        /// Posts the action to the UI thread. Unless forceDefer is set, it runs at once when
        /// already on the UI thread; with forceDefer it is always queued.
        /// </summary>
        /// <param name="callback">The action.</param>
        /// <param name="forceDefer">True to always queue the action.</param>
        public void UIThreadPost(Action callback, bool forceDefer)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (!forceDefer && this.UIThread.IsCurrentThread())
            {
                callback();
            }
            else
            {
                this.Dispatch(callback);
            }
        }

        /// <summary>
        /// Runs the callback on the UI thread and waits for it to finish; an exception it throws is
        /// rethrown here.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The callback state.</param>
        public void UIThreadSend(SendOrPostCallback callback, object state)
        {
            if (callback == null)
            {
                throw new ArgumentNullException("callback");
            }

            if (this.UIThread.IsCurrentThread())
            {
                callback(state);
                return;
            }

            ExceptionDispatchInfo error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim(false))
            {
                this.Dispatch(
                    s =>
                    {
                        try
                        {
                            callback(s);
                        }
                        catch (Exception e)
                        {
                            error = ExceptionDispatchInfo.Capture(e);
                        }
                        finally
                        {
                            done.Set();
                        }
                    },
                    state);
                done.Wait();
            }

            if (error != null)
            {
                error.Throw();
            }
        }

        /// <summary>
        /// Queues the callback on the UI thread.
        /// </summary>
        /// <param name="callback">The callback.</param>
        /// <param name="state">The callback state.</param>
        protected abstract void Dispatch(SendOrPostCallback callback, object state);

        /// <summary>
        /// Queues the action on the UI thread.
        /// </summary>
        /// <param name="action">The action.</param>
        protected abstract void Dispatch(Action action);
    }
}
