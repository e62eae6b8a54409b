namespace TestHost
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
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
        public static PhoneApplicationFrame Frame => Shell.RootFrame;

        public static IConductor Conductor => Container.Instance.Resolve<IConductor>();

        public static async Task Start()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "ViewTests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable(SignInState, "SignedIn");
            var closed = new TcpListener(IPAddress.Loopback, 0);
            closed.Start();
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port);
            closed.Stop();

            IContainer container = Container.Instance;
            container.UnregisterAll();
            var network = new NetworkConnectionUtility();
            var invoker = new ServiceInvoker();
            var services = new XboxLiveServiceManager();
            var localization = new LocalizationService();
            container.Register<INetworkConnectionUtility>(() => network);
            container.Register<IServiceInvoker>(() => invoker);
            container.Register<IXboxLiveServiceManager>(() => services);
            container.Register<ILocalizationService>(() => localization);
            await RegisterShell(container);

            await OnUI(() =>
            {
                var shell = Shell;
                var interrupts = new UiInterruptService();
                container.Register<IShellCommon>(() => shell);
                container.Register<IUiInterruptService>(() => interrupts);
                Watch(shell.RootFrame);
                AccelerometerManager.Initialize();
                container.Resolve<IModelManagerService>().ProfileManager.Initialize();
                Initialization.InitializeSystems();
            });
            await Navigate(() => Frame.Navigate(PageUri.Main));
            await Within(Initialization.GameFoundationReady);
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
