namespace Toolkit.Common
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// A lock that is awaited rather than blocked on: <c>using (await asyncLock.LockAsync()) { ... }</c>.
    /// One holder at a time; it is not re-entrant.
    /// </summary>
    public class AsyncLock
    {
        /// <summary>
        /// One slot: the holder.
        /// </summary>
        private readonly SemaphoreSlim semaphore = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Waits until the lock is free and takes it.
        /// </summary>
        /// <returns>A task whose result releases the lock when disposed.</returns>
        public async Task<IDisposable> LockAsync()
        {
            await this.semaphore.WaitAsync().ConfigureAwait(false);
            return new Releaser(this.semaphore);
        }

        /// <summary>
        /// Releases the lock once, when disposed.
        /// </summary>
        private sealed class Releaser : IDisposable
        {
            /// <summary>
            /// The semaphore to release; null once released.
            /// </summary>
            private SemaphoreSlim semaphore;

            /// <summary>
            /// Initializes a new instance of the Releaser class.
            /// </summary>
            /// <param name="semaphore">The semaphore taken.</param>
            public Releaser(SemaphoreSlim semaphore)
            {
                this.semaphore = semaphore;
            }

            /// <summary>
            /// Releases the lock.
            /// </summary>
            public void Dispose()
            {
                SemaphoreSlim taken = Interlocked.Exchange(ref this.semaphore, null);
                if (taken != null)
                {
                    taken.Release();
                }
            }
        }
    }
}
