namespace GamesHub.Start.Tests
{
    using System;
    using System.IO;
    using GamesHub.Example;
    using GamesHub.ViewModel;
    using Xunit;

    public class StartTests
    {
        [Fact]
        public void TheHubShowsTheSeededGamersGamesProfileMessagesAndNotifications()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "GamesHubStartTests-" + Guid.NewGuid().ToString("N")));
            Environment.SetEnvironmentVariable("SERVICE_ROOT", ServiceStandIn.StandInServer.Start(0));

            MainViewModel main = Program.Start(TimeSpan.FromSeconds(30));
            string[] shown = Program.Describe(main).Split(Environment.NewLine);

            Assert.Equal("Xbox games: Rally Sprint", shown[0]);
            Assert.Equal("Try now: Puzzle Harbor | Castle Defenders | Word Orbit", shown[1]);
            Assert.Contains("App Sky Foundry", shown[3]);
            Assert.Equal("Profile: GamesHubPlayer, 875 G, Gold, \"Always one more level\"", shown[4]);
            Assert.StartsWith("Unread messages: Coral Queen: Race you in Harbour Racer tonight?", shown[5]);
            Assert.Contains("Game invite from Coral Queen", shown[6]);
            Assert.True(main.SocialViewModel.ShowSocial && main.NotificationsViewModel.ShowNotifications && main.SpotlightViewModel.ShowSpotlight);
        }
    }
}
