/*
 * Checks ThreadManager from the test thread, which is not its UI thread. A post made on the UI
 * thread runs inline at once unless it is deferred, which queues it. UIThreadSend blocks until the
 * work has run on the UI thread and rethrows the work's exception to the caller.
 */
namespace Toolkit.Common.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Xunit;

    public class ThreadManagerTests
    {
        private readonly IThreadManager threads = new Toolkit.ThreadManager();

        [Fact]
        public async Task PostsRunOnTheUIThreadInlineUnlessDeferred()
        {
            this.threads.UIThread.AssertIsNotCurrentThread();
            Assert.Throws<InvalidOperationException>(() => this.threads.UIThread.AssertIsCurrentThread());

            var order = new List<int>();
            var done = new TaskCompletionSource<bool>();
            this.threads.UIThreadPost(() =>
            {
                this.threads.UIThread.AssertIsCurrentThread();
                order.Add(1);
                // Runs inline, so 2 is added before this lambda goes on.
                this.threads.UIThreadPost(() => order.Add(2));
                // Deferred with true, so 4 runs only after this lambda ends, after 3: this is how
                // the order comes out as 1, 2, 3, 4.
                this.threads.UIThreadPost(() => { order.Add(4); done.SetResult(true); }, true);
                order.Add(3);
            });

            await done.Task;
            Assert.Equal(new[] { 1, 2, 3, 4 }, order);
        }

        [Fact]
        public void SendWaitsForTheUIThreadAndRethrows()
        {
            bool ranOnUI = false;
            this.threads.UIThreadSend(s => ranOnUI = this.threads.UIThread.IsCurrentThread(), null);
            Assert.True(ranOnUI);

            var error = Assert.Throws<InvalidOperationException>(
                () => this.threads.UIThreadSend(s => this.threads.UIThread.AssertIsNotCurrentThread(), null));
            Assert.Contains("UI thread", error.Message);
        }
    }
}
