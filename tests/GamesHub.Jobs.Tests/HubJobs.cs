namespace GamesHub.Jobs.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.ViewModel;
    using Xunit;

    /// <summary>
    /// The jobs of the main page (MainViewModel and its panes).
    /// </summary>
    public class HubJobs
    {
        [Fact]
        public async Task TheHubShowsGamesProfileSpotlightAndNotifications()
        {
            MainViewModel main = await Phone.Start();

            await Phone.Until(() => main.SocialViewModel.CurrentGamer != null && main.SpotlightViewModel.SpotlightGameTiles.Count > 0 && main.NotificationsViewModel.NotificationTiles.Count > 0, "the hub's panes are loaded");
            await Phone.OnUI(() =>
            {
                Assert.Equal("GamesHubPlayer", main.SocialViewModel.CurrentGamer.GamerTag);
                Assert.Contains(main.CollectionsViewModel.XboxCollection, i => i.Name == "Rally Sprint");
            });
        }
    }
}
