// What the GamesHub test projects' phones share beyond TestHost.cs: a fresh data folder, the shell
// services' wiring, a tap on a list's item, the app's information and the package launches the
// installed-packages stand-in reports.
namespace TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit;
    using Toolkit.Common;

    internal static partial class Phone
    {
        public const string SignInState = "GAMESHUB_SIGNIN_STATE";

        static Phone()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), typeof(Phone).Assembly.GetName().Name + "-" + Guid.NewGuid().ToString("N")));
            StartServer();
            Trace.Listeners.Add(Launches);
        }

        /// <summary>Gets the package launches the installed-packages stand-in writes to the trace.</summary>
        public static LaunchListener Launches { get; } = new LaunchListener();

        public static AppInfoDouble AppInfo { get; private set; }

        public static InitializationManager Initialization { get; private set; }

        public static Toolkit.Shell Shell { get; private set; }

        /// <summary>
        /// Registers the services in the (emptied) container as the app's start-up does, over the real
        /// toolkit, model and shell classes, and then the shell with its frame and conductor on the UI
        /// thread; the first page is not loaded yet.
        /// </summary>
        public static async Task RegisterShell(IContainer container)
        {
            var threads = new ThreadManager();
            var storage = new IsolatedStorageManager();
            var models = new ModelManagerService();
            var tokens = new TokenManager();
            var launcher = new Launcher();
            var boxes = new MessageBoxManager();
            var accounts = new AccountStatusManager();
            var indicator = new NetworkStatusIndicatorManager();
            var initialization = new InitializationManager();
            var appInfo = new AppInfoDouble();
            container.Register<IThreadManager>(() => threads);
            container.Register<IIsolatedStorageManager>(() => storage);
            container.Register<ICacheManager>(() => new StubCacheManager());
            container.Register<IModelManagerService>(() => models);
            container.Register<ICurrentGamer>(() => models.ProfileManager);
            container.Register<ITokenManager>(() => tokens);
            container.Register<ILauncher>(() => launcher);
            container.Register<IMessageBoxManager>(() => boxes);
            container.Register<IAccountStatusManager>(() => accounts);
            container.Register<INetworkStatusIndicator>(() => indicator);
            container.Register<IInitializationManager>(() => initialization);
            container.Register<IAppInfo>(() => appInfo);
            AppInfo = appInfo;
            Initialization = initialization;

            await OnUI(() =>
            {
                var app = new TestApplication();
                new PhoneApplicationService();
                var shell = new Toolkit.Shell(new ShellComponents(), app);
                var navigation = new NavigationManager(shell.RootFrame, new PagePersistenceManager(new Type[0]), false);
                var conductor = new GamesHub.Shell.Conductor(navigation);
                container.Register<IShell>(() => shell);
                container.Register<INavigationManager>(() => navigation);
                container.Register<IConductor>(() => conductor);
                shell.RootFrame.Navigated += (sender, e) => app.RootVisual = shell.RootFrame;
                Shell = shell;
            });
        }

        /// <summary>Waits until a message box with this text has been shown.</summary>
        public static Task ShownBox(string text)
        {
            return Until(() => Guide.Shown.Contains(text), "a box said: " + text);
        }

        /// <summary>Taps, as the user does, the button the page's named list shows for this item (on the UI thread).</summary>
        public static void TapItem(FrameworkElement page, string list, object item)
        {
            Buttons((DependencyObject)page.FindName(list)).Single(b => b.DataContext == item).PerformClick();
        }

        private static IEnumerable<Button> Buttons(DependencyObject parent)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parent, i);
                foreach (Button button in Buttons(child).Prepend(child as Button).Where(b => b != null))
                {
                    yield return button;
                }
            }
        }

        /// <summary>Starts the stand-in server the requests go to, where the project has one (GamesHub.Jobs.Tests).</summary>
        static partial void StartServer();
    }

    /// <summary>
    /// The app's information (App implements it in 002): not in Kids Corner unless set; an exit is
    /// kept.
    /// </summary>
    internal sealed class AppInfoDouble : IAppInfo
    {
        public TaskCompletionSource<bool> Exited { get; } = new TaskCompletionSource<bool>();

        public bool InKidsCorner { get; set; }

        public string VersionText => "1.0";

        public void ExitApplication() => this.Exited.TrySetResult(true);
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

        public int Count => this.All.Length;

        /// <summary>Waits for the launch numbered <paramref name="count"/> (from 1) and returns it.</summary>
        public async Task<string> Next(int count)
        {
            for (int i = 0; i < 400; i++)
            {
                string[] all = this.All;
                if (all.Length >= count)
                {
                    return all[count - 1];
                }

                await Task.Delay(50);
            }

            throw new TimeoutException("No package was launched.");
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
