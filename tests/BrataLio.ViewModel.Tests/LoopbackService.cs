[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BrataLio.ViewModel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Threading.Tasks;
    using XBoxVideo.ViewModel;
    using Xunit;

    /// <summary>
    /// A loopback HTTP server the requests reach through SERVICE_ROOT: it records each request
    /// and answers with what the test's responder returns (status, body). The app's
    /// MainViewModel is made once, over a fresh data folder.
    /// </summary>
    public sealed class LoopbackService : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly List<HttpListenerRequest> requests = new List<HttpListenerRequest>();

        public LoopbackService()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            this.Root = "http://127.0.0.1:" + port;
            this.listener.Prefixes.Add(this.Root + "/");
            this.listener.Start();
            Task.Run(this.Serve);

            Environment.SetEnvironmentVariable("SERVICE_ROOT", this.Root);
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "BrataLioTests_" + Guid.NewGuid().ToString("N")));
            if (MainViewModel.Instance == null)
            {
                new MainViewModel();
            }

            MainViewModel.Instance.IsInternetAvailable = true;
        }

        public string Root { get; private set; }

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

        public void Dispose()
        {
            this.listener.Close();
        }

        private async Task Serve()
        {
            while (this.listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await this.listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }

                lock (this.requests)
                {
                    this.requests.Add(context.Request);
                }

                Tuple<int, string> answer = this.Responder(context.Request.Url.PathAndQuery);
                byte[] body = Encoding.UTF8.GetBytes(answer.Item2);
                context.Response.StatusCode = answer.Item1;
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
