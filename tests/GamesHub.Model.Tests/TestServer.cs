/*
 * A loopback HTTP server for tests. Tests register fixed replies through Answer. The Respond
 * override records each incoming request in Requests, then looks up its reply by method plus path.
 * Both collections are concurrent, so tests may register and read while requests are handled on
 * another thread. Respond sets the status and content type on the response and returns the body as
 * a string.
 */
namespace GamesHub.Model.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;

    /// <summary>
    /// A loopback HTTP server answering "METHOD host/path" (query left out) with a fixed reply, and
    /// keeping the requests it received, so the model's requests can be checked.
    /// </summary>
    internal sealed class TestServer : LoopbackServer
    {
        /// <summary>
        /// Keyed "METHOD host/path"; a later Answer for the same key replaces the earlier reply.
        /// </summary>
        private readonly ConcurrentDictionary<string, Reply> replies = new ConcurrentDictionary<string, Reply>();

        public ConcurrentQueue<Received> Requests { get; } = new ConcurrentQueue<Received>();

        public void Answer(string method, string hostAndPath, string body, int status = 200, string contentType = "application/xml")
        {
            // Indexer assignment overwrites any reply already registered under this key.
            this.replies[method + " " + hostAndPath] = new Reply { Body = body, Status = status, ContentType = contentType };
        }

        protected override string Respond(HttpListenerRequest request, HttpListenerResponse response)
        {
            string body = new StreamReader(request.InputStream).ReadToEnd();
            // AbsolutePath excludes the query, and trimming the leading slash gives the key form:
            // "/uds-part.xboxlive.com/Profile.svc/profile" becomes
            // "uds-part.xboxlive.com/Profile.svc/profile".
            string path = request.Url.AbsolutePath.TrimStart('/');
            // Header names are matched without regard to case, so assertions can use any casing.
            var received = new Received { Method = request.HttpMethod, Path = path, Query = request.Url.Query, Body = body, Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) };
            foreach (string name in request.Headers.AllKeys)
            {
                received.Headers[name] = request.Headers[name];
            }

            // The request is queued before the lookup, so requests with no registered reply are
            // still recorded.
            this.Requests.Enqueue(received);

            Reply reply;
            // Built the same way as in Answer: GET
            // "/uds-part.xboxlive.com/Profile.svc/profile?x=1" looks up "GET
            // uds-part.xboxlive.com/Profile.svc/profile".
            if (!this.replies.TryGetValue(received.Method + " " + path, out reply))
            {
                // An unregistered route gets an empty plain-text 404.
                reply = new Reply { Status = 404, Body = string.Empty, ContentType = "text/plain" };
            }

            response.StatusCode = reply.Status;
            response.ContentType = reply.ContentType;
            return reply.Body;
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
