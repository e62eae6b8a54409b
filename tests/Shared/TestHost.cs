// The host's part every phone test project (Toolkit and GamesHub) shares: work run on the phone's
// UI thread, waits with a time limit, the frame's navigations and the application object.
global using TestHost;

namespace TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Navigation;
    using Microsoft.Phone.Controls;
    using Toolkit;
    using Toolkit.Common;
    using Xunit;

    /// <summary>
    /// The phone's part of a test: each test project adds its own start in its Phone.cs.
    /// </summary>
    internal static partial class Phone
    {
        private static readonly TimeSpan Limit = TimeSpan.FromSeconds(20);

        private static List<NavigationEventArgs> navigations = new List<NavigationEventArgs>();

        private static int taken;

        public static Task OnUI(Action action)
        {
            return OnUI(() =>
            {
                action();
                return true;
            });
        }

        public static Task<T> OnUI<T>(Func<T> work)
        {
            return OnUI(() => Task.FromResult(work()));
        }

        public static Task<T> OnUI<T>(Func<Task<T>> work)
        {
            var done = new TaskCompletionSource<T>();
            Deployment.Current.Dispatcher.BeginInvoke(async () =>
            {
                try
                {
                    done.SetResult(await work());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task;
        }

        public static async Task Within(Task task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(Limit)));
            await task;
        }

        public static async Task<T> Within<T>(Task<T> task)
        {
            await Within((Task)task);
            return await task;
        }

        /// <summary>Waits (up to the limit) until the condition, read on the UI thread, holds.</summary>
        public static async Task Until(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            while (clock.Elapsed < Limit)
            {
                if (await OnUI(condition))
                {
                    return;
                }

                await Task.Delay(20);
            }

            Assert.Fail("Never happened: " + what);
        }

        /// <summary>Keeps the frame's navigations from now on (run on the UI thread before the first).</summary>
        public static void Watch(PhoneApplicationFrame frame)
        {
            var kept = navigations = new List<NavigationEventArgs>();
            taken = 0;
            frame.Navigated += (sender, e) => kept.Add(e);
        }

        /// <summary>
        /// Runs a navigation on the UI thread and returns the page it opened (from its own Navigated
        /// event, whatever the app navigates to after).
        /// </summary>
        public static async Task<object> Navigate(Action navigate)
        {
            await OnUI(() =>
            {
                taken = navigations.Count;
                navigate();
            });
            return await Navigated();
        }

        /// <summary>Returns the page of the frame's next navigation not yet seen.</summary>
        public static async Task<object> Navigated()
        {
            object page = null;
            await Until(() => taken < navigations.Count && (page = navigations[taken++].Content) != null, "the frame navigated");
            return page;
        }
    }

    internal class TestApplication : Application, IApplication
    {
        public event EventHandler<ActivationCommandArgs> ActivationCommand;

        public PhoneApplicationFrame RootFrame { get; set; }
    }
}
