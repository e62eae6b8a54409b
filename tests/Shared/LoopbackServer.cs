// The loopback HTTP server under the BrataLio and GamesHub model tests' own servers.
namespace TestHost
{
    using System;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// A loopback HTTP server on a free port, which the requests reach through SERVICE_ROOT; the
    /// test's server answers each request.
    /// </summary>
    public abstract class LoopbackServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();

        protected LoopbackServer()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            this.Root = "http://127.0.0.1:" + port;
            this.listener.Prefixes.Add(this.Root + "/");
            this.listener.Start();
            Task.Run(this.Serve);
        }

        public string Root { get; }

        public void Dispose() => this.listener.Close();

        /// <summary>Keeps the request, sets the response's status (and type) and returns its body.</summary>
        protected abstract string Respond(HttpListenerRequest request, HttpListenerResponse response);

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

                byte[] body = Encoding.UTF8.GetBytes(this.Respond(context.Request, context.Response));
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
