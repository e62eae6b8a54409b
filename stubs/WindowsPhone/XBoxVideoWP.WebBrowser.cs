// Stands in for the Windows Phone WebBrowser's posted navigations and scripts, as XBoxVideo's
// browser-hosted pages (terms, purchase) use them. A navigation with post data sends the POST (to
// <SERVICE_ROOT>/<host>/<path> when SERVICE_ROOT is set) and shows the page it answers, or fails
// the navigation. Scripts run in a JavaScript engine (Jint), one per document, whose window has
// onmessage, postMessage and external.notify (ScriptNotify, raised on the UI thread). Nothing is
// rendered; the page's own script is the one the stand-in server's pages declare: the message in
// <script type="application/json" id="postMessage"> is posted to the window once the page has
// loaded, and a message posted to the window for the page's origin is POSTed as JSON to
// <origin>/message, whose answer is posted to the window.
namespace Microsoft.Phone.Controls
{
    using System;
    using System.Net.Http;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Navigation;
    using System.Windows.Threading;
    using Windows.Networking.BackgroundTransfer;
    using Jint;

    public class NotifyEventArgs : EventArgs
    {
        public NotifyEventArgs(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }
    }

    public partial class WebBrowser
    {
        private static readonly HttpClient Client = new HttpClient();

        private readonly object scripts = new object();

        private Engine window;

        private Uri windowDocument;

        public event EventHandler<NotifyEventArgs> ScriptNotify;

        /// <summary>Calls the named global function of the document's script (eval runs a script).</summary>
        public object InvokeScript(string scriptName, params string[] args)
        {
            if (!this.IsScriptEnabled)
            {
                throw new InvalidOperationException("Scripts are not enabled on this browser.");
            }

            lock (this.scripts)
            {
                return this.Window().Invoke(scriptName, args).ToObject();
            }
        }

        /// <summary>Navigates with a POST of <paramref name="postData"/>; headers are "Name: value;" pairs.</summary>
        public void Navigate(Uri uri, byte[] postData, string additionalHeaders)
        {
            Dispatcher dispatcher = Deployment.Current.Dispatcher;
            Task.Run(async () =>
            {
                string page = null;
                Exception failure = null;
                try
                {
                    var content = new ByteArrayContent(postData ?? new byte[0]);
                    foreach (Match header in Regex.Matches(additionalHeaders ?? string.Empty, @"([^:;\r\n]+):\s*([^;\r\n]+)"))
                    {
                        content.Headers.TryAddWithoutValidation(header.Groups[1].Value.Trim(), header.Groups[2].Value.Trim());
                    }

                    using (HttpResponseMessage response = await Client.PostAsync(DownloadOperation.Route(uri), content))
                    {
                        page = await response.Content.ReadAsStringAsync();
                        response.EnsureSuccessStatusCode();
                    }
                }
                catch (Exception e)
                {
                    failure = e;
                }

                dispatcher.BeginInvoke(() => this.Show(uri, page, failure));
            });
        }

        private void Show(Uri uri, string page, Exception failure)
        {
            if (failure != null)
            {
                if (this.NavigationFailed != null)
                {
                    this.NavigationFailed(this, new NavigationFailedEventArgs(uri, failure));
                }

                return;
            }

            this.Navigate(uri);
            Match first = Regex.Match(page, "<script type=\"application/json\" id=\"postMessage\">(.*?)</script>", RegexOptions.Singleline);
            if (first.Success && this.Source == uri)
            {
                this.Deliver(uri, first.Groups[1].Value);
            }
        }

        /// <summary>The current document's script context; a new document starts a new one.</summary>
        private Engine Window()
        {
            if (this.window == null || this.windowDocument != this.Source)
            {
                Dispatcher dispatcher = Deployment.Current.Dispatcher;
                Uri document = this.Source;
                this.windowDocument = document;
                this.window = new Engine();
                this.window.SetValue("__notify", new Action<string>(value => dispatcher.BeginInvoke(() =>
                {
                    if (this.ScriptNotify != null)
                    {
                        this.ScriptNotify(this, new NotifyEventArgs(value));
                    }
                })));
                this.window.SetValue("__post", new Action<string, string>((data, origin) => this.PostToPage(document, data, origin)));
                this.window.Execute("var window = this; var external = { notify: function (v) { __notify(String(v)); } };"
                    + "function postMessage(data, origin) { __post(String(data), String(origin)); }");
            }

            return this.window;
        }

        /// <summary>The window's message event, if the document is still shown.</summary>
        private void Deliver(Uri document, string data)
        {
            lock (this.scripts)
            {
                if (this.Source != document)
                {
                    return;
                }

                this.Window().SetValue("__data", data);
                this.Window().Execute("if (typeof window.onmessage === 'function') { window.onmessage({ data: __data, origin: '" + document.GetLeftPart(UriPartial.Authority) + "' }); }");
            }
        }

        /// <summary>A message for the page's origin: the page sends it to its message endpoint and posts the answer.</summary>
        private void PostToPage(Uri document, string data, string origin)
        {
            string pageOrigin = document == null ? null : document.GetLeftPart(UriPartial.Authority);
            if (pageOrigin == null || (origin != "*" && !string.Equals(origin.TrimEnd('/'), pageOrigin, StringComparison.OrdinalIgnoreCase)))
            {
                return;
            }

            Dispatcher dispatcher = Deployment.Current.Dispatcher;
            Task.Run(async () =>
            {
                using (HttpResponseMessage response = await Client.PostAsync(DownloadOperation.Route(new Uri(pageOrigin + "/message")), new StringContent(data, Encoding.UTF8, "application/json")))
                {
                    string answer = await response.Content.ReadAsStringAsync();
                    dispatcher.BeginInvoke(() => this.Deliver(document, answer));
                }
            });
        }
    }
}
