namespace TestHost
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
    using GamesHub.View;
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
    internal static partial class Phone
    {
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
                shell.RootFrame.Navigated += (sender, e) => app.RootVisual = shell.RootFrame;
                Watch(shell.RootFrame);
                Frame = shell.RootFrame;
                Conductor = conductor;
                AccelerometerManager.Initialize();
                models.ProfileManager.Initialize();
                initialization.InitializeSystems();
            });
            await Navigate(() => Frame.Navigate(PageUri.Main));
            await Within(initialization.GameFoundationReady);
        }

        /// <summary>
        /// Runs a navigation on the UI thread and returns the page it opened, once that page has
        /// loaded what it could (and so has done what it does when it finds nothing, such as a
        /// message page going back).
        /// </summary>
        public static async Task<PageBase> Open(Action navigate)
        {
            PageBase page = Assert.IsAssignableFrom<PageBase>(await Navigate(navigate));
            await Until(() => !(page.DataContext is ViewModelBase model) || !model.IsActive || model.CurrentState != ViewModelState.LoadingState, page.GetType().Name + " has loaded");
            return page;
        }
    }
}
