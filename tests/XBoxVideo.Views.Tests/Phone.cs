namespace XBoxVideo.Views.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Threading;
    using XBoxVideo.Tests;
    using XBoxVideo.WP;
    using Xunit;

    /// <summary>
    /// The phone's part: the app started (VideoApp) and the frame sent to its first page.
    /// Exceptions the UI thread does not handle are kept.
    /// </summary>
    internal static class Phone
    {
        private static readonly SemaphoreSlim Navigations = new SemaphoreSlim(0);

        private static readonly ConcurrentQueue<BasePage> Pages = new ConcurrentQueue<BasePage>();

        public static List<Exception> UIErrors { get; } = new List<Exception>();

        public static async Task<BasePage> Start()
        {
            Dispatcher.UnhandledException += (sender, e) => UIErrors.Add(e.ExceptionObject);
            new VideoApp();
            var frame = ((App)Application.Current).RootFrame;
            frame.Navigated += (sender, e) =>
            {
                Pages.Enqueue((BasePage)e.Content);
                Navigations.Release();
            };
            return await Open(() => frame.Navigate(new Uri("/BasePage.xaml", UriKind.Relative)));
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
