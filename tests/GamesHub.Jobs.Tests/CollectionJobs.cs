namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.ViewModel;
    using Xunit;
    using Launcher = Windows.System.Launcher;

    /// <summary>
    /// The games pane of the main page: CollectionsViewModel with its CollectionItemViewModel and
    /// TryNowItemViewModel items.
    /// </summary>
    public class CollectionJobs
    {
        [Fact]
        public async Task AnInstalledGameIsListedLaunchedAndRated()
        {
            MainViewModel main = await Phone.Start();
            CollectionsViewModel collections = main.CollectionsViewModel;
            // Until the region is known every game is listed as an Xbox game.
            await Phone.Until(() => collections.XboxCollection.Any(i => i.Name == "Rally Sprint") && collections.GameCollection.Count > 0, "the games are listed by kind");

            await Phone.OnUI(() =>
            {
                Assert.Contains(collections.GameCollection, i => i.Name == "Solitaire Tour");
                IAppItemViewModel game = collections.XboxCollection.Single(i => i.Name == "Rally Sprint");
                game.LaunchApp.Execute(null);
                game.ContextualCommand.Command.Execute(null);
            });

            await Phone.Until(() => Phone.Launches.All.Any(l => l.Contains("2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")), "the game is launched");
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://reviewapp/?appid=2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")), "its review page is opened");
        }

        [Fact]
        public async Task ASuggestedGameOpensInTheStoreAndStaysHiddenOnceRemoved()
        {
            MainViewModel main = await Phone.Start();
            CollectionsViewModel collections = main.CollectionsViewModel;
            await Phone.Until(() => collections.XboxCollection.Any(i => i.Name == "Castle Defenders"), "Castle Defenders is suggested");

            await Phone.OnUI(() =>
            {
                TryNowItemViewModel suggestion = collections.XboxCollection.OfType<TryNowItemViewModel>().Single(i => i.Name == "Castle Defenders");
                suggestion.LaunchApp.Execute(null);
                suggestion.ContextualCommand.Command.Execute(suggestion);
                Assert.DoesNotContain(suggestion, collections.XboxCollection);
            });
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://navigate/?appid=9a1e5f37-0b8c-4e2d-a6f4-7c3d2b1e0f03")), "its store page is opened");

            await Phone.OnUI(() => main.Refresh(null, null));
            await Phone.Until(() => collections.XboxCollection.OfType<TryNowItemViewModel>().Any(), "the suggestions are back after the refresh");
            await Phone.OnUI(() => Assert.DoesNotContain(collections.XboxCollection, i => i.Name == "Castle Defenders"));
        }
    }
}
