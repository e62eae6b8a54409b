[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XBoxVideo.Account.Tests
{
    using System;
    using System.IO;
    using System.Net.Http;
    using System.Text;
    using System.Threading;
    using BrataLio.ViewModel;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP;
    using Xunit;

    /// <summary>
    /// XBoxVideo started as the phone starts it, once for all tests (as the store tests start it):
    /// the stand-in server in-process (SERVICE_ROOT), a fresh data folder, App constructed and
    /// Launching raised; ready once the home page has loaded. Sign-in and sign-out go through the
    /// app's sign-in helper with the configured account (data/accounts.json KeyboardLogin).
    /// </summary>
    public sealed class AccountFixture : IDisposable
    {
        public AccountFixture()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "XBoxVideoAccountTests_" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("SERVICE_ROOT", StandInServer.Start(0));
            new App();
            PhoneApplicationService.Current.RaiseLaunching();
            Wait(() => !Main.IsAppBusy && Main.HomeViewModel.Recommendations.Collection.Count > 0
                && Main.AppSettings.HashEdsDetailsValue != null && Main.AppSettings.HashPurchaseHistoryValue != null);
        }

        public static MainViewModel Main
        {
            get { return MainViewModel.Instance; }
        }

        /// <summary>Polls until the condition holds (fails after 20 s), then lets the UI thread catch up.</summary>
        public static void Wait(Func<bool> condition)
        {
            var until = DateTime.UtcNow.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.UtcNow < until, "timed out");
                Thread.Sleep(20);
            }

            Drain();
        }

        /// <summary>Runs <paramref name="start"/> and waits for the request's DownloadFinished.</summary>
        public static void Finish(ServiceRequestBase request, Action start)
        {
            using (var done = new ManualResetEventSlim())
            {
                EventHandler handler = (s, e) => done.Set();
                request.DownloadFinished += handler;
                start();
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "request did not finish: " + request.Id);
                request.DownloadFinished -= handler;
            }

            Drain();
        }

        public static void Run(ServiceRequestBase request)
        {
            Finish(request, () => request.Execute(true));
        }

        /// <summary>Waits until the UI thread has run what is queued on it now.</summary>
        public static void Drain()
        {
            for (int i = 0; i < 3; i++)
            {
                using (var done = new ManualResetEventSlim())
                {
                    Main.Dispatcher.BeginInvoke(() => done.Set());
                    done.Wait(TimeSpan.FromSeconds(20));
                }
            }
        }

        /// <summary>Signs in (when signed out) and waits for the purchase history the sign-in loads.</summary>
        public static void SignIn()
        {
            if (!Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => Main.IsAuthenticated && !Main.IsSigningIn && PurchaseHistoryHelper.IsDownloadCompleted);
            }
        }

        public static void SignOut()
        {
            if (Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => !Main.IsAuthenticated);
            }
        }

        /// <summary>
        /// Posts to a web page or its message endpoint as the phone's browser would (through
        /// SERVICE_ROOT) and returns the answer's text.
        /// </summary>
        public static string Post(string url, string body, string type)
        {
            using (var client = new HttpClient())
            {
                var uri = new Uri(url);
                return client.PostAsync(Environment.GetEnvironmentVariable("SERVICE_ROOT") + "/" + uri.Host + uri.PathAndQuery, new StringContent(body, Encoding.UTF8, type)).Result.Content.ReadAsStringAsync().Result;
            }
        }

        public void Dispose()
        {
            StandInServer.Stop();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<AccountFixture>
    {
    }
}
