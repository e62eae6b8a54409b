namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Tasks;
    using Xunit;
    using Launcher = Windows.System.Launcher;

    /// <summary>
    /// The jobs of the main page (MainViewModel and its panes).
    /// </summary>
    public class HubJobs
    {
        [Fact]
        public async Task TheHubShowsGamesProfileSpotlightAndNotifications()
        {
            MainViewModel main = await Phone.Start();

            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer" && main.SpotlightViewModel.SpotlightGameTiles.Count > 0 && main.NotificationsViewModel.NotificationTiles.Count > 0, "the hub's panes are loaded");
            await Phone.OnUI(() => Assert.Contains(main.CollectionsViewModel.XboxCollection, i => i.Name == "Rally Sprint"));
        }

        [Fact]
        public async Task SpotlightTilesOpenTheirGameOrPage()
        {
            MainViewModel main = await Phone.Start();
            SpotlightViewModel spotlight = main.SpotlightViewModel;
            await Phone.Until(() => spotlight.SpotlightGameTiles.Count == 3, "the region's spotlight tiles are shown");

            await Phone.OnUI(() =>
            {
                foreach (var tile in spotlight.SpotlightGameTiles)
                {
                    spotlight.SpotlightTilePressed.Execute(tile);
                }
            });

            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://navigate/?appid=eb425a5b-03e2-58b1-b206-ac15cf6b0c8f")), "the game's store page is opened");
            Assert.Contains(new Uri("https://windowsphone.xbox.com/en-US/Games/1297287481"), WebBrowserTask.Opened);
        }
    }
}
