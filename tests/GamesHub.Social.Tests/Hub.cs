// The tests share Container.Instance, the phone's statics, the stand-in server and SERVICE_ROOT.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GamesHub.Social.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Net.NetworkInformation;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using ServiceStandIn;
    using WindowsPhone;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The phone's part: the stand-in server in-process (seeded afresh), a new App (its constructor
    /// runs the BootStrapper), Launching raised, the main page as the first page; then pages opened
    /// through the Conductor, each page activating the view model the Conductor handed it.
    /// </summary>
    internal static class Hub
    {
        private static readonly SemaphoreSlim Navigations = new SemaphoreSlim(0);

        static Hub()
        {
            Environment.SetEnvironmentVariable("GAMESHUB_INSTALLED_PACKAGES", Path.Combine(AppContext.BaseDirectory, "installed-packages.json"));
            Trace.Listeners.Add(Launches);
        }

        /// <summary>The packages the phone launched ("app id parameters"), as its package stand-in traces them.</summary>
        public static LaunchListener Launches { get; } = new LaunchListener();

        public static string Root { get; private set; }

        public static MainViewModel Main { get; private set; }

        /// <summary>Starts the app signed in (as the seed gamer GamesHubPlayer unless named) with the network on.</summary>
        public static async Task Start(string gamertag = null)
        {
            Root = StandInServer.Start(0);
            StandInServer.Reset();
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, Root);
            Environment.SetEnvironmentVariable("GAMESHUB_SIGNIN_STATE", "SignedIn");
            Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", gamertag);
            DeviceNetworkInformation.SetNetworkAvailable(true);
            Guide.Answer = null;
            Launches.Clear();
            lock (Guide.Shown)
            {
                Guide.Shown.Clear();
            }

            // A fresh install: nothing cached by an earlier start.
            foreach (string entry in Directory.GetFileSystemEntries(DataFolder.LocalFolder))
            {
                if (Directory.Exists(entry))
                {
                    Directory.Delete(entry, true);
                }
                else
                {
                    File.Delete(entry);
                }
            }

            Container.Instance.UnregisterAll();
            while (Navigations.CurrentCount > 0)
            {
                Navigations.Wait();
            }

            await OnUI(() =>
            {
                new App();
                App.RootFrame.Navigated += (sender, e) => Navigations.Release();

                // TEMPORARY until h/ghstart's BootStrapper registers it (002 over 006).
                if (!Container.Instance.CanResolve<IUiInterruptService>())
                {
                    var interrupts = new UiInterruptService();
                    Container.Instance.Register<IUiInterruptService>(() => interrupts);
                }
            });
            PhoneApplicationService.Current.RaiseLaunching();
            PageBase main = await Open(() => App.RootFrame.Navigate(PageUri.Main));
            Main = await OnUI(() => (MainViewModel)main.DataContext);
            await Within(Container.Instance.InitializationManager().GameFoundationReady);

            // The user acts once the hub shows its panes.
            await Loaded(Main.SocialViewModel);
            await Loaded(Main.NotificationsViewModel);
        }

        /// <summary>Starts the app and opens a page through the Conductor; returns the view model the page shows.</summary>
        public static async Task<T> StartAt<T>(Action<IConductor> navigate, string gamertag = null) where T : class
        {
            await Start(gamertag);
            return await Open<T>(navigate);
        }

        /// <summary>Opens a page through the Conductor; returns the view model the page shows.</summary>
        public static async Task<T> Open<T>(Action<IConductor> navigate) where T : class
        {
            PageBase page = await Open(() => navigate(Container.Instance.Conductor()));
            return await OnUI(() => Assert.IsType<T>(page.DataContext));
        }

        /// <summary>Runs a navigation on the UI thread and waits until the frame shows its page.</summary>
        public static async Task<PageBase> Open(Action navigate)
        {
            await OnUI(navigate);
            await Navigated();
            return await Shown<PageBase>();
        }

        /// <summary>The page the frame shows, once the UI thread has run what is queued.</summary>
        public static Task<T> Shown<T>() where T : class
        {
            return OnUI(() => Assert.IsAssignableFrom<T>(App.RootFrame.Content));
        }

        /// <summary>Waits until the frame has navigated again (e.g. a view model moved on).</summary>
        public static async Task Navigated()
        {
            Assert.True(await Navigations.WaitAsync(10000), "The frame did not navigate.");
        }

        /// <summary>Waits until the condition, read on the UI thread, holds.</summary>
        public static async Task Until(Func<bool> condition, string what)
        {
            for (int i = 0; i < 200; i++)
            {
                if (await OnUI(condition))
                {
                    return;
                }

                await Task.Delay(50);
            }

            Assert.Fail("Timed out waiting until " + what);
        }

        /// <summary>Waits until the view model shows its content.</summary>
        public static Task Loaded(ViewModelBase viewModel)
        {
            return Until(() => viewModel.CurrentState == ViewModelState.ValidContentState, viewModel.GetType().Name + " has loaded");
        }

        /// <summary>Waits until a message box with this text has been shown.</summary>
        public static Task ShownBox(string text)
        {
            return Until(() => { lock (Guide.Shown) { return Guide.Shown.Contains(text); } }, "a box said: " + text);
        }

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
            var done = new TaskCompletionSource<T>();
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    done.SetResult(work());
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
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(10000)));
            await task;
        }
    }

    /// <summary>
    /// Keeps the package launches the installed-packages stand-in writes to the trace.
    /// </summary>
    internal sealed class LaunchListener : TraceListener
    {
        private readonly List<string> launches = new List<string>();

        public IReadOnlyList<string> Launched
        {
            get
            {
                lock (this.launches)
                {
                    return this.launches.ToList();
                }
            }
        }

        public void Clear()
        {
            lock (this.launches)
            {
                this.launches.Clear();
            }
        }

        public override void Write(string message)
        {
        }

        public override void WriteLine(string message)
        {
            if (message != null && message.StartsWith("Package.Launch ", StringComparison.Ordinal))
            {
                lock (this.launches)
                {
                    this.launches.Add(message.Substring("Package.Launch ".Length));
                }
            }
        }
    }
}
