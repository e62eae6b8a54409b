/*
 * Shows that TraceService.WriteLine only buffers. XboxLiveApp.log does not appear until
 * FlushBuffer writes a "Forcing trace buffer" line and the buffered lines, each prefixed "Tests>
 * ".
 */
namespace Toolkit.Common.Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using Xunit;

    public class TraceServiceTests
    {
        [Fact]
        public void LogLinesWaitInTheBufferUntilFlushed()
        {
            Storage.Register();
            var cache = new CacheManager(new Type[0]);
            // Storage and a cache manager are registered in the container before any trace call.
            Container.Instance.Register<ICacheManager>(() => cache);
            string log = Path.Combine(WindowsPhone.DataFolder.LocalFolder, "XboxLiveApp.log");
            File.Delete(log);

            TraceService.WriteLine(TraceLevel.Error, "Tests", "first line");
            // Gives any background write 200 ms, after which the file must still be absent.
            Thread.Sleep(200);
            Assert.False(File.Exists(log));

            TraceService.FlushBuffer();
            // SpinUntil returns false after 5000 ms without failing; the assertion below is what
            // reports a timeout.
            SpinWait.SpinUntil(() => File.Exists(log) && File.ReadAllText(log).Contains("Forcing trace buffer"), 5000);
            Assert.Contains("Tests> first line", File.ReadAllText(log));
        }
    }
}
