using Xunit;

// The tests share Container.Instance, the phone's statics, the stand-ins' settings and the server.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestHost
{
    using System;
    using System.IO;
    using System.IO.IsolatedStorage;
    using System.Net.Http;
    using System.Threading.Tasks;
    using GamesHub;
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
    internal static partial class Phone
    {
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
        /// first navigation; returns the page the frame shows. Signed in as the seed gamer unless
        /// <paramref name="gamertag"/> names another; the server is seeded afresh unless
        /// <paramref name="keepServer"/> (another gamer's phone then sees what the last one did).
        /// </summary>
        public static async Task<PageBase> StartAt(Uri link, string signInState = "SignedIn", string gamertag = null, bool keepServer = false)
        {
            await Install(signInState, gamertag, keepServer);
            PhoneApplicationService.Current.RaiseLaunching();
            PageBase first = await Open(() => App.RootFrame.Navigate(link));
            await Within(Container.Instance.InitializationManager().GameFoundationReady);
            return first;
        }

        /// <summary>
        /// A fresh install and App constructed, as the phone does before Launching (no page yet); the
        /// options are StartAt's.
        /// </summary>
        public static async Task Install(string signInState = "SignedIn", string gamertag = null, bool keepServer = false)
        {
            // A fresh install: nothing kept from an earlier start.
            await Until(() => Uninstall(), "the app's data is removed");
            IsolatedStorageSettings.Reset();
            Environment.SetEnvironmentVariable(SignInState, signInState);
            Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", gamertag);
            Microsoft.Phone.Net.NetworkInformation.DeviceNetworkInformation.SetNetworkAvailable(true);
            if (!keepServer)
            {
                StandInServer.Reset();
            }

            Guide.Answer = null;
            Guide.Shown.Clear();

            await OnUI(() =>
            {
                new App();
                Watch(App.RootFrame);
            });
        }

        /// <summary>Waits for the next navigation and returns the view model of the page it opens.</summary>
        public static async Task<T> Next<T>()
        {
            object page = await Navigated();
            return await OnUI(() => Assert.IsType<T>(((PageBase)page).DataContext));
        }

        /// <summary>Runs a navigation on the UI thread and returns the view model of the page it opens.</summary>
        public static async Task<T> Open<T>(Action<IConductor> navigate)
        {
            PageBase page = await Open(() => navigate(Conductor));
            return await OnUI(() => Assert.IsType<T>(page.DataContext));
        }

        public static async Task<PageBase> Open(Action navigate)
        {
            return Assert.IsAssignableFrom<PageBase>(await Navigate(navigate));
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

        /// <summary>Starts the stand-in server the requests go to.</summary>
        private static void StartServer()
        {
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, StandInServer.Start(0));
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
    }
}
