// The tests share MainViewModel.Instance, the phone's statics and SERVICE_ROOT.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XBoxVideo.Tests
{
    using System;
    using System.IO;
    using System.Threading;
    using System.Windows;
    using BrataLio.ViewModel;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP;
    using Xunit;

    /// <summary>
    /// XBoxVideo started as the phone starts it, once for all tests of a project: the stand-in
    /// server in-process (SERVICE_ROOT), a fresh data folder, App constructed and Launching
    /// raised; ready once the home page has loaded and the field hashes are in.
    /// </summary>
    public sealed partial class VideoApp : IDisposable
    {
        public VideoApp()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "XBoxVideoTests_" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("SERVICE_ROOT", StandInServer.Start(0));
            new App();
            PhoneApplicationService.Current.RaiseLaunching();
            Wait(() => !Main.IsAppBusy && Main.HomeViewModel.Recommendations.Collection.Count > 0
                && Main.AppSettings.HashEdsDetailsValue != null && Main.AppSettings.HashEdsBrowseValue != null
                && Main.AppSettings.HashPurchaseHistoryValue != null);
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

        /// <summary>Runs <paramref name="start"/> and waits for the request's DownloadFinished and
        /// the UI work queued until then.</summary>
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

        /// <summary>Gets the page the app's frame shows.</summary>
        public static BasePage CurrentPage
        {
            get { return ((App)Application.Current).RootFrame.Content as BasePage; }
        }

        /// <summary>Runs a tap (or the phone's navigation) on the UI thread and returns the page the frame shows next, with its view
        /// (the message boxes shown before are forgotten).</summary>
        public static BasePage Open(Action tap)
        {
            lock (MessageBox.Shown)
            {
                MessageBox.Shown.Clear();
            }

            BasePage before = CurrentPage;
            Main.Dispatcher.BeginInvoke(tap);
            Wait(() => CurrentPage != before && CurrentPage.View != null);
            return CurrentPage;
        }

        /// <summary>The phone's part: starts the app on its first page, with the query given.</summary>
        public static BasePage FirstPage(string query = "")
        {
            return Open(() => ((App)Application.Current).RootFrame.Navigate(new Uri("/BasePage.xaml" + query, UriKind.Relative)));
        }

        /// <summary>Waits until a message box has shown the text.</summary>
        public static void Shown(string text)
        {
            Wait(() =>
            {
                lock (MessageBox.Shown)
                {
                    return MessageBox.Shown.Contains(text);
                }
            });
        }

        public void Dispose()
        {
            StandInServer.Stop();
        }
    }

    [CollectionDefinition("app")]
    public class AppCollection : ICollectionFixture<VideoApp>
    {
    }
}
