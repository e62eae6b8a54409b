using Xunit;

// The tests share Container.Instance, the phone's statics, the stand-ins' settings and the server.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using ServiceStandIn;
    using Toolkit.Common;

    /// <summary>
    /// The phone's part, as the example does it: a fresh install, the stand-in server, App
    /// constructed (its BootStrapper wires the container), Launching raised, the main page opened.
    /// Pages are opened through the app's Conductor; each page opens its view model when navigated
    /// to, as it does on the phone.
    /// </summary>
    internal static class Phone
    {
        public const string SignInState = "GAMESHUB_SIGNIN_STATE";

        private static SemaphoreSlim navigations;

        static Phone()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "JobsTests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, StandInServer.Start(0));
            Trace.Listeners.Add(Launches);
        }

        /// <summary>Gets the package launches the installed-packages stand-in writes to the trace.</summary>
        public static LaunchListener Launches { get; } = new LaunchListener();

        public static IConductor Conductor => Container.Instance.Conductor();

        /// <summary>
        /// Starts the app as the phone does and returns the main page's view model once the hub is
        /// signed in with the game services.
        /// </summary>
        public static async Task<MainViewModel> Start(string signInState = "SignedIn")
        {
            PageBase main = await StartAt(PageUri.Main, signInState);
            return await OnUI(() => Assert.IsType<MainViewModel>(main.DataContext));
        }

        /// <summary>
        /// Starts the app as the phone does with this link (a page or a /Protocol deep link) as its
        /// first navigation; returns the page the frame shows.
        /// </summary>
        public static async Task<PageBase> StartAt(Uri link, string signInState = "SignedIn")
        {
            // A fresh install: nothing kept from an earlier start.
            await Until(() => Uninstall(), "the app's data is removed");
            IsolatedStorageSettings.Reset();
            Environment.SetEnvironmentVariable(SignInState, signInState);
            Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.SetNetworkAvailable(true);
            StandInServer.Reset();
            Guide.Answer = null;
            Guide.Shown.Clear();

            await OnUI(() =>
            {
                new App();
                var shown = navigations = new SemaphoreSlim(0);
                App.RootFrame.Navigated += (sender, e) => shown.Release();
            });
            PhoneApplicationService.Current.RaiseLaunching();
            PageBase first = await Open(() => App.RootFrame.Navigate(link));
            await Within(Container.Instance.InitializationManager().GameFoundationReady);
            return first;
        }

        /// <summary>Waits for the next navigation and returns the view model of the page it opens.</summary>
        public static async Task<T> Next<T>()
        {
            Assert.True(await navigations.WaitAsync(10000), "The frame did not navigate.");
            return await OnUI(() => Assert.IsType<T>(((PageBase)App.RootFrame.Content).DataContext));
        }

        /// <summary>Runs a navigation on the UI thread and returns the view model of the page it opens.</summary>
        public static async Task<T> Open<T>(Action<IConductor> navigate)
        {
            PageBase page = await Open(() => navigate(Conductor));
            return await OnUI(() => Assert.IsType<T>(page.DataContext));
        }

        public static async Task<PageBase> Open(Action navigate)
        {
            await OnUI(navigate);
            Assert.True(await navigations.WaitAsync(10000), "The frame did not navigate.");
            return await OnUI(() => Assert.IsAssignableFrom<PageBase>(App.RootFrame.Content));
        }

        /// <summary>Removes the app's data; false while the previous start still writes to it.</summary>
        private static bool Uninstall()
        {
            try
            {
                Directory.Delete(WindowsPhone.DataFolder.LocalFolder, true);
                Directory.CreateDirectory(WindowsPhone.DataFolder.LocalFolder);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }

        /// <summary>Asks the stand-in server, as the signed-in gamer, what it now holds at /host/path.</summary>
        public static async Task<string> AskServer(string hostAndPath)
        {
            using (var client = new HttpClient())
            {
                client.DefaultRequestHeaders.Add("X-Authorization", "XBL1.0 x=GamesHubPlayer");
                return await client.GetStringAsync(Environment.GetEnvironmentVariable(ServiceInvoker.ServiceRootVariable) + hostAndPath);
            }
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

        /// <summary>Waits (up to ten seconds) until the condition, read on the UI thread, holds.</summary>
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

            Assert.Fail("Never happened: " + what);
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

        public string[] All
        {
            get
            {
                lock (this.launches)
                {
                    return this.launches.ToArray();
                }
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
