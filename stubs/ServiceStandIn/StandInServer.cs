// Stands in for the game and video services both apps call (the Xbox video catalogue, feeds and
// account services, and the GamesHub game services). Apps reach it through SERVICE_ROOT: a
// request for https://<host>/<path>?<query> arrives here as /<host>/<path>?<query>, and this
// class hands it to the service that stands in for <host>. State lives in memory, seeded from the
// data files embedded from data/.
namespace ServiceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text;
    using System.Threading.Tasks;
    using System.Web;
    using Microsoft.AspNetCore.Builder;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Hosting.Server;
    using Microsoft.AspNetCore.Hosting.Server.Features;
    using Microsoft.AspNetCore.Http;
    using Microsoft.Extensions.DependencyInjection;
    using Microsoft.Extensions.Hosting;
    using Microsoft.Extensions.Logging;

    /// <summary>
    /// Starts and stops the stand-in server; tests start it in-process.
    /// </summary>
    public static class StandInServer
    {
        private static readonly object Gate = new object();
        private static readonly List<KeyValuePair<string, int>> Failures = new List<KeyValuePair<string, int>>();
        private static readonly List<KeyValuePair<string, Task>> Holds = new List<KeyValuePair<string, Task>>();
        private static WebApplication app;
        private static string address;
        private static Dictionary<string, Func<Call, Reply>> routes;

        internal static VideoAccounts Accounts { get; private set; }

        /// <summary>Starts listening on 127.0.0.1 (port 0: any free port); returns the address, e.g. http://127.0.0.1:5123.
        /// When already running, returns the running address.</summary>
        public static string Start(int port)
        {
            lock (Gate)
            {
                if (app != null)
                {
                    return address;
                }

                Seed();
                var builder = WebApplication.CreateSlimBuilder(new WebApplicationOptions { Args = new string[0] });
                builder.Logging.ClearProviders();
                builder.WebHost.UseKestrel(options => options.Listen(IPAddress.Loopback, port));
                app = builder.Build();
                app.Run(Handle);
                app.StartAsync().GetAwaiter().GetResult();
                address = app.Services.GetRequiredService<IServer>().Features.Get<IServerAddressesFeature>().Addresses.First();
                return address;
            }
        }

        /// <summary>Stops the server; its state goes with it.</summary>
        public static void Stop()
        {
            WebApplication running;
            lock (Gate)
            {
                running = app;
                app = null;
                address = null;
            }

            if (running != null)
            {
                running.StopAsync().GetAwaiter().GetResult();
                ((IDisposable)running).Dispose();
            }
        }

        /// <summary>Puts every service back to the state its data files seed.</summary>
        public static void Reset()
        {
            lock (Gate)
            {
                Seed();
            }
        }

        /// <summary>Test hook: the next <paramref name="count"/> requests whose /host/path starts with
        /// <paramref name="prefix"/> get a 500 answer.</summary>
        public static void FailNext(string prefix, int count = 1)
        {
            lock (Gate)
            {
                Failures.Add(new KeyValuePair<string, int>(prefix.ToLowerInvariant(), count));
            }
        }

        /// <summary>Test hook: answers to requests whose /host/path starts with <paramref name="prefix"/> are held,
        /// as on a slow network, until <paramref name="release"/> ends.</summary>
        public static void Hold(string prefix, Task release)
        {
            lock (Gate)
            {
                Holds.Add(new KeyValuePair<string, Task>(prefix.ToLowerInvariant(), release));
            }
        }

        /// <summary>Test hook: the credentials the user types at the sign-in page (null login: nobody types, the page stays open).</summary>
        public static void SetKeyboardLogin(string login, string password)
        {
            lock (Gate)
            {
                Accounts.SetKeyboardLogin(login, password);
            }
        }

        /// <summary>The telemetry and feedback events received so far, one line each.</summary>
        public static IReadOnlyList<string> TelemetryEvents()
        {
            lock (Gate)
            {
                return Accounts.Telemetry.ToList();
            }
        }

        public static void WaitForShutdown()
        {
            WebApplication running;
            lock (Gate)
            {
                running = app;
            }

            if (running != null)
            {
                running.WaitForShutdown();
            }
        }

        internal static string ReadData(string name)
        {
            using (var stream = typeof(StandInServer).Assembly.GetManifestResourceStream("data/" + name))
            using (var reader = new StreamReader(stream))
            {
                return reader.ReadToEnd();
            }
        }

        private static void Seed()
        {
            Failures.Clear();
            Holds.Clear();
            var catalogue = new VideoCatalogue(ReadData("catalogue.json"));
            Accounts = new VideoAccounts(ReadData("accounts.json"), catalogue);
            var games = new GameServices(ReadData("gamers.json"));
            routes = new Dictionary<string, Func<Call, Reply>>(StringComparer.OrdinalIgnoreCase)
            {
                { "mediadiscovery.xboxlive.com", catalogue.Feed },
                { "eds-anon.xboxlive.com", catalogue.Eds },
                { "eds.xboxlive.com", catalogue.Eds },
                { "ssl-api.bing.com", catalogue.Suggestions },
                { "settings-ssl.xboxlive.com", catalogue.Configuration },
                { "images-eds.xboxlive.com", catalogue.Image },
                { "caption.xboxlive.com", catalogue.Caption },
                { "login.live.com", Accounts.Login },
                { "login.live-int.com", Accounts.Login },
                { "user.auth.xboxlive.com", Accounts.UserAuthenticate },
                { "xsts.auth.xboxlive.com", Accounts.XstsAuthorize },
                { "accounts.xboxlive.com", Accounts.Profile },
                { "inventory.xboxlive.com", Accounts.Inventory },
                { "purchase-gw.xboxlive.com", Accounts.Purchase },
                { "start.ui.xboxlive.com", Accounts.WebPages },
                { "commerce.zune.net", Accounts.Billing },
                { "signals-ratings.xboxlive.com", Accounts.Ratings },
                { "data.xboxlive.com", Accounts.Events },
                { "data.vint.xboxlive.com", Accounts.Events },
                { "musicdelivery-ssl.xboxlive.com", Accounts.Delivery },
                { "licensing.xboxlive.com", Accounts.Licensing },
                { "uds-part.xboxlive.com", games.Uds },
                { "notifications.xboxlive.com", games.Notifications },
                { "pdlc.xboxlive.com", games.GamerContext },
                { "avatarread-part.xboxlive.com", games.MyAvatar },
                { "avatarread.xboxlive.com", games.Avatar },
                { "windowsphone.xbox.com", games.Spotlight },
            };
        }

        private static async Task Handle(HttpContext context)
        {
            string body;
            using (var reader = new StreamReader(context.Request.Body, Encoding.UTF8))
            {
                body = await reader.ReadToEndAsync();
            }

            var call = new Call(context.Request, body);
            Reply reply;
            Task hold;
            lock (Gate)
            {
                reply = Route(call);
                var target = ("/" + call.Host + call.Path).ToLowerInvariant();
                hold = Task.WhenAll(Holds.Where(h => target.StartsWith(h.Key, StringComparison.Ordinal)).Select(h => h.Value));
            }

            await hold;

            context.Response.StatusCode = reply.Status;
            foreach (var header in reply.Headers)
            {
                context.Response.Headers[header.Key] = header.Value;
            }

            if (reply.Body != null)
            {
                context.Response.ContentType = reply.ContentType;
                context.Response.ContentLength = reply.Body.Length;
                for (int offset = 0; offset < reply.Body.Length; offset += 65536)
                {
                    await context.Response.Body.WriteAsync(reply.Body, offset, Math.Min(65536, reply.Body.Length - offset));
                    if (reply.ChunkDelayMs > 0)
                    {
                        await context.Response.Body.FlushAsync();
                        await Task.Delay(reply.ChunkDelayMs);
                    }
                }
            }
        }

        private static Reply Route(Call call)
        {
            var target = ("/" + call.Host + call.Path).ToLowerInvariant();
            for (int i = 0; i < Failures.Count; i++)
            {
                if (target.StartsWith(Failures[i].Key, StringComparison.Ordinal))
                {
                    Failures[i] = new KeyValuePair<string, int>(Failures[i].Key, Failures[i].Value - 1);
                    if (Failures[i].Value <= 0)
                    {
                        Failures.RemoveAt(i);
                    }

                    return Reply.Text(500, "text/plain", "stand-in failure requested by a test");
                }
            }

            Func<Call, Reply> service;
            if (!routes.TryGetValue(call.Host, out service))
            {
                return Reply.Text(404, "text/plain", "no stand-in for host " + call.Host);
            }

            try
            {
                return service(call) ?? Reply.Text(404, "text/plain", "not found: " + call.Path);
            }
            catch (Exception ex)
            {
                return Reply.Text(500, "text/plain", ex.ToString());
            }
        }
    }

    /// <summary>One request as the stand-in services see it: host, path below the host, query, headers, body.</summary>
    internal sealed class Call
    {
        public Call(HttpRequest request, string body)
        {
            var full = request.Path.Value ?? "/";
            var slash = full.IndexOf('/', 1);
            var host = slash < 0 ? full.Substring(1) : full.Substring(1, slash - 1);
            var colon = host.IndexOf(':');
            this.Host = (colon < 0 ? host : host.Substring(0, colon)).ToLowerInvariant();
            this.Path = slash < 0 ? "/" : full.Substring(slash);
            this.Method = request.Method.ToUpperInvariant();
            this.Query = HttpUtility.ParseQueryString(request.QueryString.HasValue ? request.QueryString.Value : string.Empty);
            this.Headers = request.Headers.ToDictionary(h => h.Key, h => h.Value.ToString(), StringComparer.OrdinalIgnoreCase);
            this.Body = body;
        }

        public string Method { get; private set; }

        public string Host { get; private set; }

        /// <summary>The path below the host, starting with '/'.</summary>
        public string Path { get; private set; }

        public NameValueCollection Query { get; private set; }

        public Dictionary<string, string> Headers { get; private set; }

        public string Body { get; private set; }

        /// <summary>What an Xbox token ("XBL{version} x={claims}", as a header or a page's auth message) carries after
        /// "x=": the gamertag for GamesHub (1.0), "uhs;token" for XBoxVideo (3.0); null for any other value.</summary>
        public static string XblClaims(string value, string version)
        {
            var prefix = "XBL" + version + " x=";
            return value != null && value.StartsWith(prefix, StringComparison.Ordinal) ? value.Substring(prefix.Length) : null;
        }

        public string Header(string name)
        {
            string value;
            return this.Headers.TryGetValue(name, out value) ? value : null;
        }

        public string Arg(string name)
        {
            return this.Query[name];
        }

        public int IntArg(string name, int fallback)
        {
            int value;
            return int.TryParse(this.Query[name], out value) ? value : fallback;
        }
    }

    /// <summary>An answer: status, content type, body bytes and extra headers.</summary>
    internal sealed class Reply
    {
        public Reply()
        {
            this.Headers = new Dictionary<string, string>();
        }

        public int Status { get; set; }

        public string ContentType { get; set; }

        public byte[] Body { get; set; }

        public Dictionary<string, string> Headers { get; private set; }

        /// <summary>A pause after each 64 KB of the body (0: sent at once), as a slow download is.</summary>
        public int ChunkDelayMs { get; set; }

        public static Reply Text(int status, string contentType, string text)
        {
            return new Reply { Status = status, ContentType = contentType + "; charset=utf-8", Body = Encoding.UTF8.GetBytes(text ?? string.Empty) };
        }

        public static Reply Json(string json, int status = 200)
        {
            return Text(status, "application/json", json);
        }

        public static Reply Xml(string xml, int status = 200)
        {
            return Text(status, "application/xml", xml);
        }

        public static Reply Empty(int status)
        {
            return new Reply { Status = status };
        }
    }
}
