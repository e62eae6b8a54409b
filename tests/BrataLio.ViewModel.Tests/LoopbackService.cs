[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrataLio.ViewModel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading;
    using TestHost;
    using XBoxVideo.ViewModel;
    using Xunit;

    /// <summary>
    /// A loopback HTTP server the requests reach through SERVICE_ROOT: it records each request
    /// and answers with what the test's responder returns (status, body). The app's
    /// MainViewModel is made once, over a fresh data folder.
    /// </summary>
    public sealed class LoopbackService : LoopbackServer
    {
        private readonly List<HttpListenerRequest> requests = new List<HttpListenerRequest>();

        public LoopbackService()
        {
            Environment.SetEnvironmentVariable("SERVICE_ROOT", this.Root);
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "BrataLioTests_" + Guid.NewGuid().ToString("N")));
            if (MainViewModel.Instance == null)
            {
                new MainViewModel();
            }

            MainViewModel.Instance.IsInternetAvailable = true;
        }

        /// <summary>Answers a request's path and query with (status, body).</summary>
        public Func<string, Tuple<int, string>> Responder { get; set; }

        public List<HttpListenerRequest> Requests
        {
            get
            {
                lock (this.requests)
                {
                    return new List<HttpListenerRequest>(this.requests);
                }
            }
        }

        /// <summary>Waits for a request's DownloadFinished (raised on the UI thread).</summary>
        public static void Wait(ManualResetEventSlim finished)
        {
            Assert.True(finished.Wait(TimeSpan.FromSeconds(10)), "DownloadFinished was not raised");
        }

        protected override string Respond(HttpListenerRequest request, HttpListenerResponse response)
        {
            lock (this.requests)
            {
                this.requests.Add(request);
            }

            Tuple<int, string> answer = this.Responder(request.Url.PathAndQuery);
            response.StatusCode = answer.Item1;
            return answer.Item2;
        }
    }
}
