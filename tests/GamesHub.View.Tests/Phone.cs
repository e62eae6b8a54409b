namespace GamesHub.View.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Toolkit;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The host's part: the app's services in the container over the real toolkit, model, shell and
    /// view classes, the shell's frame, and the main page as the first page. Requests go to a closed
    /// port on this machine, so no page gets data.
    /// </summary>
    internal static class Phone
    {
        private static readonly SemaphoreSlim Navigations = new SemaphoreSlim(0);

        public static PhoneApplicationFrame Frame { get; private set; }

        public static IConductor Conductor { get; private set; }

        public static async Task Start()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "ViewTests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("GAMESHUB_SIGNIN_STATE", "SignedIn");
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();

            IContainer container = Container.Instance;
            container.UnregisterAll();
            var threads = new ThreadManager();
            var models = new ModelManagerService();
            var tokens = new TokenManager();
            var launcher = new Launcher();
            var boxes = new MessageBoxManager();
            var accounts = new AccountStatusManager();
            var network = new NetworkConnectionUtility();
            var invoker = new ServiceInvoker();
            var services = new XboxLiveServiceManager();
            var initialization = new InitializationManager();
            var localization = new LocalizationService();
            container.Register<IThreadManager>(() => threads);
            container.Register<IIsolatedStorageManager>(() => new IsolatedStorageManager());
            container.Register<ICacheManager>(() => new StubCacheManager());
            container.Register<IModelManagerService>(() => models);
            container.Register<ICurrentGamer>(() => models.ProfileManager);
            container.Register<ITokenManager>(() => tokens);
            container.Register<ILauncher>(() => launcher);
            container.Register<IMessageBoxManager>(() => boxes);
            container.Register<IAccountStatusManager>(() => accounts);
            container.Register<INetworkConnectionUtility>(() => network);
            container.Register<IServiceInvoker>(() => invoker);
            container.Register<IXboxLiveServiceManager>(() => services);
            container.Register<IInitializationManager>(() => initialization);
            container.Register<ILocalizationService>(() => localization);
            container.Register<IAppInfo>(() => new AppInfoDouble());

            await OnUI(() =>
            {
                var app = new TestApplication();
                new PhoneApplicationService();
                var shell = new Toolkit.Shell(new ShellComponents(), app);
                var navigation = new NavigationManager(shell.RootFrame, new PagePersistenceManager(new Type[0]), false);
                var conductor = new GamesHub.Shell.Conductor(navigation);
                var indicator = new NetworkStatusIndicatorManager();
                var interrupts = new UiInterruptService();
                container.Register<IShell>(() => shell);
                container.Register<IShellCommon>(() => shell);
                container.Register<INavigationManager>(() => navigation);
                container.Register<IConductor>(() => conductor);
                container.Register<INetworkStatusIndicator>(() => indicator);
                container.Register<IUiInterruptService>(() => interrupts);
                shell.RootFrame.Navigated += (sender, e) =>
                {
                    app.RootVisual = shell.RootFrame;
                    Navigations.Release();
                };
                Frame = shell.RootFrame;
                Conductor = conductor;
                AccelerometerManager.Initialize();
                models.ProfileManager.Initialize();
                initialization.InitializeSystems();
                Frame.Navigate(PageUri.Main);
            });
            await Navigated();
            await Within(initialization.GameFoundationReady);
        }

        /// <summary>Runs a navigation on the UI thread and waits until the frame shows its page.</summary>
        public static async Task<PageBase> Open(Action navigate)
        {
            await OnUI(navigate);
            await Navigated();
            PageBase page = null;
            await OnUI(() => page = Assert.IsAssignableFrom<PageBase>(Frame.Content));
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

        public static async Task Within(Task task)
        {
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(10000)));
            await task;
        }

        private static async Task Navigated()
        {
            Assert.True(await Navigations.WaitAsync(10000), "The frame did not navigate.");
        }
    }

    internal sealed class AppInfoDouble : IAppInfo
    {
        public bool InKidsCorner => false;

        public string VersionText => "1.0";

        public void ExitApplication()
        {
        }
    }

    internal class TestApplication : Application, IApplication
    {
        public event EventHandler<ActivationCommandArgs> ActivationCommand;

        public PhoneApplicationFrame RootFrame { get; set; }
    }
}
