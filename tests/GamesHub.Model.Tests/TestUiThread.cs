namespace GamesHub.Model.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Threading;
    using System.Threading.Tasks;
    using Toolkit.Common;

    /// <summary>
    /// One "UI" thread with a queue, as the phone's dispatcher: the model managers run on it and post
    /// their completions back to it.
    /// </summary>
    internal sealed class TestUiThread : IThreadManager, IUIThreadData, IDisposable
    {
        private readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();
        private readonly Thread thread;

        public TestUiThread()
        {
            this.thread = new Thread(() =>
            {
                SynchronizationContext.SetSynchronizationContext(new UiContext(this));
                foreach (Action action in this.queue.GetConsumingEnumerable())
                {
                    action();
                }
            });
            this.thread.IsBackground = true;
            this.thread.Start();
        }

        public IUIThreadData UIThread => this;

        public bool IsCurrentThread() => Thread.CurrentThread == this.thread;

        public void AssertIsCurrentThread()
        {
            if (!this.IsCurrentThread())
            {
                throw new InvalidOperationException("Not on the UI thread");
            }
        }

        public void AssertIsNotCurrentThread()
        {
            if (this.IsCurrentThread())
            {
                throw new InvalidOperationException("On the UI thread");
            }
        }

        public void UIThreadPost(Action callback) => this.queue.Add(callback);

        public void UIThreadPost(Action callback, bool forceDefer) => this.queue.Add(callback);

        public void UIThreadPost(SendOrPostCallback callback, object state) => this.queue.Add(() => callback(state));

        public void UIThreadPost(SendOrPostCallback callback, object state, bool forceDefer) => this.queue.Add(() => callback(state));

        public void UIThreadSend(SendOrPostCallback callback, object state)
        {
            if (this.IsCurrentThread())
            {
                callback(state);
                return;
            }

            using (var done = new ManualResetEventSlim())
            {
                this.queue.Add(() => { callback(state); done.Set(); });
                done.Wait();
            }
        }

        /// <summary>Runs the work on the UI thread and waits for its result.</summary>
        public T Run<T>(Func<Task<T>> work)
        {
            var result = new TaskCompletionSource<T>();
            this.queue.Add(async () =>
            {
                try
                {
                    result.SetResult(await work());
                }
                catch (Exception exception)
                {
                    result.SetException(exception);
                }
            });
            return result.Task.GetAwaiter().GetResult();
        }

        public void Dispose() => this.queue.CompleteAdding();

        private sealed class UiContext : SynchronizationContext
        {
            private readonly TestUiThread owner;

            public UiContext(TestUiThread owner)
            {
                this.owner = owner;
            }

            public override void Post(SendOrPostCallback d, object state) => this.owner.queue.Add(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => this.owner.UIThreadSend(d, state);
        }
    }
}
