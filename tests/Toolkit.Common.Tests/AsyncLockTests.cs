/*
 * Checks that AsyncLock admits one holder at a time: a second LockAsync stays pending until the
 * first releaser is disposed, and the lock can be taken again afterwards.
 */
namespace Toolkit.Common.Tests
{
    using System.Threading.Tasks;
    using Xunit;

    public class AsyncLockTests
    {
        [Fact]
        public async Task SecondHolderWaitsForTheFirstToRelease()
        {
            var asyncLock = new AsyncLock();
            var first = await asyncLock.LockAsync();
            Task<System.IDisposable> second = asyncLock.LockAsync();

            await Task.Delay(50);
            Assert.False(second.IsCompleted);

            first.Dispose();
            // A repeated Dispose must not throw.
            first.Dispose();
            (await second).Dispose();
            (await asyncLock.LockAsync()).Dispose();
        }
    }
}
