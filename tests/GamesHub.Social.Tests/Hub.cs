namespace GamesHub.Social.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Shell;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Toolkit.Common;
    using Xunit;

    /// <summary>
    /// What the social jobs add to the app's start (Phone, shared with GamesHub.Jobs.Tests): a
    /// phone with two of the service's games installed, a start that waits until the hub shows
    /// its panes (as the user does before tapping), pages opened from that start.
    /// </summary>
    internal static class Hub
    {
        static Hub()
        {
            Environment.SetEnvironmentVariable("GAMESHUB_INSTALLED_PACKAGES", Path.Combine(AppContext.BaseDirectory, "installed-packages.json"));
        }

        public static MainViewModel Main { get; private set; }

        /// <summary>Starts the app at the hub and waits until it shows the gamer and the notifications.</summary>
        public static async Task Start(string gamertag = null, bool keepServer = false)
        {
            PageBase page = await Phone.StartAt(PageUri.Main, gamertag: gamertag, keepServer: keepServer);
            MainViewModel main = await Phone.OnUI(() => Assert.IsType<MainViewModel>(page.DataContext));
            Main = main;
            await Loaded(main.SocialViewModel);
            await Phone.Until(() => main.NotificationsViewModel.IsActive && (main.NotificationsViewModel.CurrentState == ViewModelState.ValidContentState || main.NotificationsViewModel.CurrentState == ViewModelState.NoContentState), "the notifications have loaded");
        }

        /// <summary>Starts the app on this phone with a link (a /Protocol deep link) as its first navigation; returns its page.</summary>
        public static Task<PageBase> StartAt(Uri link)
        {
            return Phone.StartAt(link);
        }

        /// <summary>Starts the app at the hub, then opens a page through the Conductor; returns its view model.</summary>
        public static async Task<T> StartAt<T>(Action<IConductor> navigate, string gamertag = null, bool keepServer = false)
        {
            await Start(gamertag, keepServer);
            return await Phone.Open<T>(navigate);
        }

        /// <summary>The page the frame shows, once the UI thread has run what is queued.</summary>
        public static Task<T> Shown<T>() where T : class
        {
            return Phone.OnUI(() => Assert.IsAssignableFrom<T>(App.RootFrame.Content));
        }

        /// <summary>Waits until the view model, activated, shows its content; a failure says the state it is in.</summary>
        public static async Task Loaded(ViewModelBase viewModel)
        {
            string what = viewModel.GetType().Name + " has loaded";
            try
            {
                await Phone.Until(() => viewModel.IsActive && viewModel.CurrentState == ViewModelState.ValidContentState, what);
            }
            catch (Xunit.Sdk.FailException)
            {
                Assert.Fail("Never happened: " + what + " (it is in " + await Phone.OnUI(() => viewModel.CurrentState) + ")");
            }
        }

        /// <summary>Runs the action on the UI thread and returns the package launch it caused ("app id parameters").</summary>
        public static async Task<string> Launch(Action action)
        {
            int before = Phone.Launches.All.Length;
            await Phone.OnUI(action);
            await Phone.Until(() => Phone.Launches.All.Length > before, "a game was launched");
            return Phone.Launches.All.Skip(before).Single();
        }
    }
}
