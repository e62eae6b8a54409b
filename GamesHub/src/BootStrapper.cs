/*
 * Builds the app's shell and services once at startup and registers each in the process-wide
 * container. Every service is constructed first and registered through a lambda that returns that
 * same object, so each Resolve of an interface yields one shared instance. Construction follows
 * dependencies: the shell's root frame feeds the navigation manager, which feeds the conductor,
 * and one known-type list feeds both the cache and page persistence. The Initialize calls run
 * last, once every registration is in place.
 */
namespace GamesHub
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Toolkit;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// Creates the shell and the root frame of the app and registers the services the app resolves
    /// from the container. A service that keeps state is registered with one shared instance.
    /// </summary>
    public class BootStrapper
    {
        /// <summary>
        /// The types the page persistence and the cache serialize besides the declared ones: the
        /// page view models and the contracts they hold.
        /// </summary>
        private static readonly Type[] KnownTypes =
        {
            typeof(MainViewModel), typeof(BiographyPageViewModel), typeof(CompareGameAchievementsPageViewModel),
            typeof(EditBiographyPageViewModel), typeof(FindAFriendPageViewModel), typeof(FriendsSummaryPageViewModel),
            typeof(GameAchievementsPageViewModel), typeof(GameInvitationDetailsPageViewModel), typeof(GameInvitationSendPageViewModel),
            typeof(MessageDetailViewModel), typeof(ProfilePageViewModel), typeof(RecipientListViewModel),
            typeof(SendMessageViewModel), typeof(YouProfilePageViewModel), typeof(GameInfo), typeof(Achievement),
            typeof(MessageSummary), typeof(InvitationNotification), typeof(ProfileEx),
        };

        /// <summary>
        /// Builds the shell, leaves the app's root frame set and registers the services.
        /// </summary>
        /// <param name="app">The application; it also answers as the IAppInfo.</param>
        public void BootStrap(IApplication app)
        {
            // Rejecting a null app here throws before anything is registered, instead of failing
            // at the RootFrame assignment.
            if (app == null)
            {
                throw new ArgumentNullException("app");
            }

            // Container.Instance is the one static container; Register overwrites by type, so a
            // second BootStrap call would replace each registration with freshly built instances.
            IContainer container = Container.Instance;

            var shell = new Toolkit.Shell(new ShellComponents(), app);
            // The app's frame is set from the shell, and the navigation manager below is built on
            // this same frame object.
            app.RootFrame = shell.RootFrame;
            // The same shell object answers both IShell and IShellCommon, so code resolving either
            // interface reaches one shell and one root frame.
            container.Register<IShell>(() => shell);
            container.Register<IShellCommon>(() => shell);

            var threadManager = new ThreadManager();
            var isolatedStorageManager = new IsolatedStorageManager();
            // The cache and page persistence get the same KnownTypes array, so both can serialize
            // the page view models and contracts they hold.
            var cacheManager = new CacheManager(KnownTypes);
            var networkConnectionUtility = new NetworkConnectionUtility();
            container.Register<IThreadManager>(() => threadManager);
            container.Register<IIsolatedStorageManager>(() => isolatedStorageManager);
            container.Register<ICacheManager>(() => cacheManager);
            container.Register<INetworkConnectionUtility>(() => networkConnectionUtility);

            var pagePersistenceManager = new PagePersistenceManager(KnownTypes);
            // Navigation needs the shell's frame and the persistence manager, and the conductor
            // wraps navigation, so these three must be built in this order.
            var navigationManager = new NavigationManager(shell.RootFrame, pagePersistenceManager);
            var conductor = new Conductor(navigationManager);
            container.Register<IConductor>(() => conductor);

            // The cast throws InvalidCastException if the application object does not also
            // implement IAppInfo.
            var appInfo = (IAppInfo)app;
            var tokenManager = new TokenManager();
            var messageBoxManager = new MessageBoxManager();
            var launcher = new Launcher();
            var initializationManager = new InitializationManager();
            var localizationService = new LocalizationService();
            var loggingService = new LoggingService();
            var networkStatusIndicator = new NetworkStatusIndicatorManager();
            var uiInterruptService = new UiInterruptService();
            container.Register<IAppInfo>(() => appInfo);
            container.Register<ITokenManager>(() => tokenManager);
            container.Register<IMessageBoxManager>(() => messageBoxManager);
            container.Register<ILauncher>(() => launcher);
            container.Register<IInitializationManager>(() => initializationManager);
            container.Register<ILocalizationService>(() => localizationService);
            container.Register<ILoggingService>(() => loggingService);
            container.Register<INetworkStatusIndicator>(() => networkStatusIndicator);
            container.Register<IUiInterruptService>(() => uiInterruptService);

            var serviceInvoker = new ServiceInvoker();
            var settingsServiceManager = new SettingsServiceManager();
            var xboxLiveServiceManager = new XboxLiveServiceManager();
            var modelManagerService = new ModelManagerService();
            var accountStatusManager = new AccountStatusManager();
            var xceProvider = new GamesHubXCEProvider();
            container.Register<IServiceInvoker>(() => serviceInvoker);
            container.Register<ISettingsServiceManager>(() => settingsServiceManager);
            container.Register<IXboxLiveServiceManager>(() => xboxLiveServiceManager);
            container.Register<IModelManagerService>(() => modelManagerService);
            // Unlike the other lambdas, this one reads ProfileManager on each Resolve, so
            // ICurrentGamer returns whatever object that property holds at the time of the call.
            container.Register<ICurrentGamer>(() => modelManagerService.ProfileManager);
            container.Register<IAccountStatusManager>(() => accountStatusManager);
            container.Register<IGamesHubXCEProvider>(() => xceProvider);

            // The shell must be registered before these two attach to its suspend and resume.
            pagePersistenceManager.Initialize();
            navigationManager.Initialize();
            tokenManager.Initialize();
            localizationService.Initialize();
            // The profile manager is reached through the same modelManagerService instance the
            // container hands out, so the object initialized here is the one ICurrentGamer
            // resolves to while the property is unchanged.
            modelManagerService.ProfileManager.Initialize();
            // AccelerometerManager is called statically and gets no container registration, so it
            // cannot be resolved like the services above.
            AccelerometerManager.Initialize();
        }
    }
}
