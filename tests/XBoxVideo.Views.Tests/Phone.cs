namespace XBoxVideo.Views.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP;
    using Xunit;

    /// <summary>
    /// The phone's part: the stand-in server (SERVICE_ROOT), a fresh data folder, App constructed,
    /// Launching raised and the frame sent to the app's first page. Exceptions the UI thread does
    /// not handle are kept.
    /// </summary>
    internal static class Phone
    {
        private static readonly SemaphoreSlim Navigations = new SemaphoreSlim(0);

        private static readonly ConcurrentQueue<BasePage> Pages = new ConcurrentQueue<BasePage>();

        public static App App { get; private set; }

        public static List<Exception> UIErrors { get; } = new List<Exception>();

        public static async Task<BasePage> Start()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "XBoxVideoViewTests_" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("SERVICE_ROOT", StandInServer.Start(0));
            Dispatcher.UnhandledException += (sender, e) => UIErrors.Add(e.ExceptionObject);
            App = new App();
            App.RootFrame.Navigated += (sender, e) =>
            {
                Pages.Enqueue((BasePage)e.Content);
                Navigations.Release();
            };
            PhoneApplicationService.Current.RaiseLaunching();
            var main = MainViewModel.Instance;
            var until = DateTime.UtcNow.AddSeconds(20);
            while (main.IsAppBusy || main.HomeViewModel.Recommendations.Collection.Count == 0 || main.AppSettings.HashEdsDetailsValue == null)
            {
                Assert.True(DateTime.UtcNow < until, "The app did not start.");
                await Task.Delay(20);
            }

            return await Open(() => App.RootFrame.Navigate(new Uri("/BasePage.xaml", UriKind.Relative)));
        }

        /// <summary>Runs a navigation on the UI thread and waits until the frame shows its page, loaded.</summary>
        public static async Task<BasePage> Open(Action navigate)
        {
            await OnUI(navigate);
            return await Next();
        }

        /// <summary>Waits for the frame's next page, loaded.</summary>
        public static async Task<BasePage> Next()
        {
            Assert.True(await Navigations.WaitAsync(20000), "The frame did not navigate. " + string.Join("\n", UIErrors));
            await OnUI(() => { });
            await OnUI(() => { });
            BasePage page;
            Assert.True(Pages.TryDequeue(out page));
            return page;
        }

        public static Task OnUI(Action action)
        {
            var done = new TaskCompletionSource<bool>();
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    action();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }
    }
}
