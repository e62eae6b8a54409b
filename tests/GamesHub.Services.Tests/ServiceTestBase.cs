// The tests share Container.Instance, SERVICE_ROOT and the in-process stand-in server, so they run
// one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GamesHub.Services.Tests
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.ViewModel;
    using GamesHub.Shell;
    using ServiceStandIn;
    using Toolkit;
    using Toolkit.Common;
    using Windows.Storage;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// One stand-in server per test class, on loopback; one phone data folder per test run.
    /// </summary>
    public sealed class StandInFixture : IDisposable
    {
        private static readonly string DataFolder = Path.Combine(Path.GetTempPath(), "ServicesTests-" + Guid.NewGuid().ToString("N"));

        public StandInFixture()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", DataFolder);
            this.Root = StandInServer.Start(0);
        }

        public string Root { get; }

        public void Dispose()
        {
            StandInServer.Stop();
        }
    }

    /// <summary>
    /// Wires the model's services into the container as the app's start-up does (one shared
    /// instance each), for the gamer GAMESHUB_GAMERTAG names; model calls run on the UI thread
    /// (Phone.OnUI, tests/Shared/TestHost.cs).
    /// Each test gets a fresh wiring and the server's seeded state.
    /// </summary>
    public abstract class ServiceTestBase : IDisposable
    {
        protected const string Me = "GamesHubPlayer";

        private readonly string root;

        protected ServiceTestBase(StandInFixture server)
        {
            this.root = server.Root;
            StandInServer.Reset();
            this.SignInAs(Me);
        }

        protected ModelManagerService Models { get; private set; }

        protected IXboxLiveServiceManager Service
        {
            get { return Container.Instance.XboxLiveServiceManager(); }
        }

        /// <summary>Wires the services afresh, with no cached data, for a signed-in gamer (the native
        /// stand-in's token is the gamertag).</summary>
        protected void SignInAs(string gamertag)
        {
            string cache = Path.Combine(ApplicationData.Current.LocalFolder.Path, "ModelManager");
            if (Directory.Exists(cache))
            {
                Directory.Delete(cache, true);
            }

            Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", gamertag);
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, this.root);

            IContainer container = Container.Instance;
            container.UnregisterAll();
            var threadManager = new ThreadManager();
            var isolatedStorageManager = new IsolatedStorageManager();
            var cacheManager = new CacheManager(new[] { typeof(GameInfo), typeof(Achievement), typeof(MessageSummary), typeof(InvitationNotification), typeof(ProfileEx) });
            var networkConnectionUtility = new NetworkConnectionUtility();
            var initializationManager = new StartedSystems();
            var tokenManager = new TokenManager();
            var networkStatusIndicator = new NetworkStatusIndicatorManager();
            var serviceInvoker = new ServiceInvoker();
            var xboxLiveServiceManager = new XboxLiveServiceManager();
            var modelManagerService = new ModelManagerService();
            var settingsServiceManager = new SettingsServiceManager();
            container.Register<IThreadManager>(() => threadManager);
            container.Register<IIsolatedStorageManager>(() => isolatedStorageManager);
            container.Register<ICacheManager>(() => cacheManager);
            container.Register<INetworkConnectionUtility>(() => networkConnectionUtility);
            container.Register<IInitializationManager>(() => initializationManager);
            container.Register<ITokenManager>(() => tokenManager);
            container.Register<INetworkStatusIndicator>(() => networkStatusIndicator);
            container.Register<IServiceInvoker>(() => serviceInvoker);
            container.Register<IXboxLiveServiceManager>(() => xboxLiveServiceManager);
            container.Register<IModelManagerService>(() => modelManagerService);
            container.Register<ICurrentGamer>(() => modelManagerService.ProfileManager);
            container.Register<ISettingsServiceManager>(() => settingsServiceManager);
            this.Models = modelManagerService;
        }

        /// <summary>The account locale, as the view models get it before a service call.</summary>
        protected Task<string> Locale()
        {
            return Phone.OnUI(() => GamerContextManager.GetAccountLocale());
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, null);
            Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", null);
            Container.Instance.UnregisterAll();
        }

        /// <summary>
        /// The app's start-up has run (settings, store link and game services ready): the systems
        /// InitializationManager starts after the first page loads, which these tests have no page for.
        /// </summary>
        private sealed class StartedSystems : IInitializationManager
        {
            public Task ZMktReady => Task.CompletedTask;

            public Task SettingsReady => Task.CompletedTask;

            public Task GameFoundationReady => Task.CompletedTask;

            public void InitializeSystems()
            {
            }

            public Task ReAuthenticate() => Task.CompletedTask;
        }
    }
}
