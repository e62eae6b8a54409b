// The tests share MainViewModel.Instance, the phone's statics and SERVICE_ROOT.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XBoxVideo.Tests
{
    using System;
    using System.Collections.Concurrent;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Media;
    using System.Windows.Threading;
    using BrataLio.ViewModel;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.UI.Helper;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP;
    using XBoxVideo.WP.Views;
    using Xunit;

    /// <summary>
    /// XBoxVideo started as the example starts it, once for all tests of a project: the stand-in
    /// server in-process (SERVICE_ROOT), a fresh data folder, App constructed, Launching raised
    /// and the frame sent to its first page; ready once the home page has loaded and the field
    /// hashes are in. The pages the frame shows are kept, and so are exceptions the UI thread
    /// did not handle.
    /// </summary>
    public sealed partial class VideoApp : IDisposable
    {
        private static readonly SemaphoreSlim Navigations = new SemaphoreSlim(0);

        private static readonly ConcurrentQueue<BasePage> Pages = new ConcurrentQueue<BasePage>();

        public VideoApp()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "XBoxVideoTests_" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("SERVICE_ROOT", StandInServer.Start(0));
            Dispatcher.UnhandledException += (sender, e) => UIErrors.Add(e.ExceptionObject);
            var app = new App();
            PhoneApplicationService.Current.RaiseLaunching();
            app.RootFrame.Navigated += (sender, e) =>
            {
                Pages.Enqueue((BasePage)e.Content);
                Navigations.Release();
            };
            Home = FirstPage();
            // The first start runs while the rest of the solution may still be building: a longer limit.
            Wait(
                () => !Main.IsAppBusy && Main.HomeViewModel.Recommendations.Collection.Count > 0
                    && Main.AppSettings.HashEdsDetailsValue != null && Main.AppSettings.HashEdsBrowseValue != null
                    && Main.AppSettings.HashPurchaseHistoryValue != null,
                seconds: 90);
        }

        public static MainViewModel Main
        {
            get { return MainViewModel.Instance; }
        }

        /// <summary>The app's first page, showing home.</summary>
        public static BasePage Home { get; private set; }

        public static List<Exception> UIErrors { get; } = new List<Exception>();

        /// <summary>Runs a user's action on the UI thread and waits until the frame shows the page it opens, loaded
        /// (the pages and message boxes shown before are forgotten).</summary>
        public static BasePage Open(Action navigate)
        {
            lock (MessageBox.Shown)
            {
                MessageBox.Shown.Clear();
            }

            while (Navigations.Wait(0))
            {
                Pages.TryDequeue(out _);
            }

            OnUI(navigate);
            return Next();
        }

        /// <summary>Waits for the frame's next page, loaded.</summary>
        public static BasePage Next()
        {
            Assert.True(Navigations.Wait(20000), "The frame did not navigate. " + string.Join("\n", UIErrors));
            Drain();
            BasePage page;
            Assert.True(Pages.TryDequeue(out page));
            return page;
        }

        /// <summary>Runs an action on the UI thread and waits for it (its exception is thrown here).</summary>
        public static void OnUI(Action action)
        {
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Deployment.Current.Dispatcher.BeginInvoke(() =>
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }

                    done.Set();
                });
                Assert.True(done.Wait(TimeSpan.FromSeconds(20)), "the UI thread is stuck");
            }

            if (error != null)
            {
                throw new AggregateException(error);
            }
        }

        public static T OnUI<T>(Func<T> read)
        {
            T value = default(T);
            OnUI(() => { value = read(); });
            return value;
        }

        /// <summary>Goes back, as the back key does, until the frame shows home again.</summary>
        public static HomePage BackHome()
        {
            var frame = ((App)Application.Current).RootFrame;
            BasePage page = Home;
            while (OnUI(() => frame.CanGoBack))
            {
                page = Open(() => frame.GoBack());
            }

            return (HomePage)page.View;
        }

        /// <summary>Taps the named button of a page (on the UI thread).</summary>
        public static void Tap(FrameworkElement page, string button)
        {
            ((ButtonBase)page.FindName(button)).PerformClick();
        }

        /// <summary>Taps the button that shows the video with that name (on the UI thread).</summary>
        public static void TapVideo(FrameworkElement page, string name)
        {
            Find<Button>(page).First(b => b.Content as string == name).PerformClick();
        }

        /// <summary>The texts of the buttons and text blocks under an element.</summary>
        public static List<string> Texts(object root)
        {
            return Find<FrameworkElement>((DependencyObject)root).Select(e => e is Button ? ((Button)e).Content as string : e is TextBlock ? ((TextBlock)e).Text : null).Where(t => !string.IsNullOrEmpty(t)).ToList();
        }

        /// <summary>The names of what the lists under an element show: videos, genres, studios.</summary>
        public static List<string> Shown(object root)
        {
            var element = (DependencyObject)root;
            return Find<ItemsControl>(element).Concat(element is ItemsControl ? new[] { (ItemsControl)element } : new ItemsControl[0])
                .SelectMany(l => l.Items.Cast<object>()).Select(i => (i as Video)?.Name ?? (i as Genre)?.Name ?? (i as Studio)?.Name).Where(n => n != null).ToList();
        }

        /// <summary>The elements of type T under <paramref name="root"/>, as the page holds them.</summary>
        public static List<T> Find<T>(DependencyObject root)
            where T : DependencyObject
        {
            var found = new List<T>();
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(root); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(root, i);
                if (child is T)
                {
                    found.Add((T)child);
                }

                found.AddRange(Find<T>(child));
            }

            return found;
        }

        /// <summary>Polls until the condition holds (fails after 20 s, or the seconds given), then lets the UI thread catch up.</summary>
        public static void Wait(Func<bool> condition, int seconds = 20)
        {
            var until = DateTime.UtcNow.AddSeconds(seconds);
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

        /// <summary>The phone's part: starts the app on its first page, with the query given.</summary>
        public static BasePage FirstPage(string query = "")
        {
            return Open(() => ((App)Application.Current).RootFrame.Navigate(new Uri("/BasePage.xaml" + query, UriKind.Relative)));
        }

        /// <summary>Signs in (when signed out) through the app's sign-in helper with the configured account (data/accounts.json KeyboardLogin) and waits for the purchase history the sign-in loads.</summary>
        public static void SignIn()
        {
            if (!Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => Main.IsAuthenticated && !Main.IsSigningIn && PurchaseHistoryHelper.IsDownloadCompleted);
            }
        }

        /// <summary>Waits for a running sign-in to end, then signs out (when signed in).</summary>
        public static void SignOut()
        {
            Wait(() => !Main.IsSigningIn);
            if (Main.IsAuthenticated)
            {
                Main.LoginCommand.Execute(null);
                Wait(() => !Main.IsAuthenticated);
            }
        }

        /// <summary>Orders a free offer as the details page does (its end is the page's UIHelper.FreeVideoOrdered) and waits until the service has taken it and the overlay is closed.</summary>
        public static void OrderFree(string offerId, string signedOffer)
        {
            var ordered = new TaskCompletionSource<bool>();
            PurchaseHelper.PurchaseFreeVideo(offerId, signedOffer, (ok, answer) => { UIHelper.FreeVideoOrdered(ok, answer); ordered.SetResult(ok); });
            Assert.True(ordered.Task.Wait(TimeSpan.FromSeconds(20)) && ordered.Task.Result);
            Wait(() => !Main.IsOverlayOpen);
        }

        /// <summary>Waits until a message box has shown the text.</summary>
        public static void ShownMessage(string text)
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
