namespace GamesHub.Model.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading.Tasks;

    /// <summary>
    /// A loopback HTTP server answering "METHOD host/path" (query left out) with a fixed reply, and
    /// keeping the requests it received, so the model's requests can be checked.
    /// </summary>
    internal sealed class TestServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly ConcurrentDictionary<string, Reply> replies = new ConcurrentDictionary<string, Reply>();

        public TestServer()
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

        public ConcurrentQueue<Received> Requests { get; } = new ConcurrentQueue<Received>();

        public void Answer(string method, string hostAndPath, string body, int status = 200, string contentType = "application/xml")
        {
            this.replies[method + " " + hostAndPath] = new Reply { Body = body, Status = status, ContentType = contentType };
        }

        public void Dispose() => this.listener.Close();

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

                string body = new StreamReader(context.Request.InputStream).ReadToEnd();
                string path = context.Request.Url.AbsolutePath.TrimStart('/');
                var received = new Received { Method = context.Request.HttpMethod, Path = path, Query = context.Request.Url.Query, Body = body, Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) };
                foreach (string name in context.Request.Headers.AllKeys)
                {
                    received.Headers[name] = context.Request.Headers[name];
                }

                this.Requests.Enqueue(received);

                Reply reply;
                if (!this.replies.TryGetValue(received.Method + " " + path, out reply))
                {
                    reply = new Reply { Status = 404, Body = string.Empty, ContentType = "text/plain" };
                }

                byte[] bytes = Encoding.UTF8.GetBytes(reply.Body);
                context.Response.StatusCode = reply.Status;
                context.Response.ContentType = reply.ContentType;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        internal sealed class Received
        {
            public string Method { get; set; }

            public string Path { get; set; }

            public string Query { get; set; }

            public string Body { get; set; }

            public Dictionary<string, string> Headers { get; set; }
        }

        private sealed class Reply
        {
            public string Body { get; set; }

            public int Status { get; set; }

            public string ContentType { get; set; }
        }
    }
}
