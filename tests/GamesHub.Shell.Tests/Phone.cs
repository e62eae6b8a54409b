using Xunit;

// The tests share Container.Instance, the phone's statics and the stand-ins' settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GamesHub.Shell.Tests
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
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The host's part: a fresh data folder, the app's container wiring of the shell services over
    /// the real toolkit and model classes, the first page, and a way to run code on the UI thread.
    /// </summary>
    internal static class Phone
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

        public static Task OnUI(Action action)
        {
            return OnUI(() =>
            {
                action();
                return Task.FromResult(true);
            });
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
            Assert.Same(task, await Task.WhenAny(task, Task.Delay(10000)));
            await task;
        }

        public static async Task<T> Within<T>(Task<T> task)
        {
            await Within((Task)task);
            return await task;
        }

        /// <summary>
        /// Waits until a message box with this text has been shown.
        /// </summary>
        public static async Task ShownBox(string text)
        {
            for (int i = 0; i < 200 && !Guide.Shown.Contains(text); i++)
            {
                await Task.Delay(50);
            }

            Assert.Contains(text, Guide.Shown);
        }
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

        public async Task<string> Next(int count)
        {
            for (int i = 0; i < 200; i++)
            {
                lock (this.launches)
                {
                    if (this.launches.Count >= count)
                    {
                        return this.launches[count - 1];
                    }
                }

                await Task.Delay(50);
            }

            throw new TimeoutException("No package was launched.");
        }

        public int Count
        {
            get
            {
                lock (this.launches)
                {
                    return this.launches.Count;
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

    internal class TestApplication : Application, IApplication
    {
        public event EventHandler<ActivationCommandArgs> ActivationCommand;

        public PhoneApplicationFrame RootFrame { get; set; }
    }
}
