using Xunit;

// The tests share Container.Instance, the phone's statics and the stand-ins' settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestHost
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.Shell.Tests;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The host's part: a fresh data folder, the app's container wiring of the shell services over
    /// the real toolkit and model classes, and the first page.
    /// </summary>
    internal static partial class Phone
    {
        public const string SignInState = "GAMESHUB_SIGNIN_STATE";

        public static readonly Uri FirstPage = new Uri("/GamesHub.Shell.Tests;component/TestPage.xaml", UriKind.Relative);

        static Phone()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "ShellTests-" + Guid.NewGuid().ToString("N")));
            Trace.Listeners.Add(Launches);
        }

        public static AppInfoDouble AppInfo { get; private set; }

        public static LaunchListener Launches { get; } = new LaunchListener();

        public static Shell Shell { get; private set; }

        public static InitializationManager Initialization { get; private set; }

        /// <summary>
        /// Registers the services as the app's start-up does, and the shell with its frame; the
        /// first page is not loaded yet.
        /// </summary>
        public static async Task RegisterServices(string signInState = "SignedIn")
        {
            Environment.SetEnvironmentVariable(SignInState, signInState);
            Guide.Answer = null;
            IContainer container = Container.Instance;
            container.UnregisterAll();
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
                Shell shell = new Shell(new ShellComponents(), app);
                var navigation = new NavigationManager(shell.RootFrame, new PagePersistenceManager(new Type[0]), false);
                var conductor = new Conductor(navigation);
                container.Register<IShell>(() => shell);
                container.Register<INavigationManager>(() => navigation);
                container.Register<IConductor>(() => conductor);
                shell.RootFrame.Navigated += (sender, e) => app.RootVisual = shell.RootFrame;
                Shell = shell;
            });
        }

        /// <summary>
        /// Registers the services, starts the systems as App does on launch, loads the first page
        /// and waits until the sign-in with the game services has ended.
        /// </summary>
        public static async Task Start(string signInState = "SignedIn")
        {
            await RegisterServices(signInState);
            await OnUI(() =>
            {
                Initialization.InitializeSystems();
                Shell.RootFrame.Navigate(FirstPage);
            });
            await Within(Initialization.GameFoundationReady);
        }

        public static void SetSignInState(string state)
        {
            Environment.SetEnvironmentVariable(SignInState, state);
        }
    }
}

namespace GamesHub.Shell.Tests
{
    using System.Windows;
    using Microsoft.Phone.Controls;
    using Toolkit;
    using Toolkit.Common;

    /// <summary>
    /// The first page: a page that keeps its context, as the app's page base does.
    /// </summary>
    public class TestPage : PhoneApplicationPage, IApplicationPage
    {
        private IApplicationPageContext context = PageContext.Empty;

        public TestPage()
        {
            Application.LoadComponent(this, Phone.FirstPage);
        }

        public bool NeedToSaveViewModel => false;

        public bool AllowMultipleInstances => true;

        public bool Persistent => false;

        public bool RemoveFromNavigationStack => false;

        public IApplicationPageContext Context
        {
            get { return this.context; }
            set { this.context = value; }
        }

        public bool IsAppBarVisible => false;

        public bool IsUtilityBarVisible => true;

        public bool IsNavigateBackButtonVisible => true;

        public bool IsSystemTrayVisible => true;

        public bool IsAppBarMinimizable => false;

        public bool HandleWebViewObscured => false;

        public void PageNavigatedFrom(ShellNavigationEventArgs navigationArgs)
        {
        }

        public void PageNavigatedTo(ShellNavigationEventArgs navigationArgs)
        {
        }
    }
}
