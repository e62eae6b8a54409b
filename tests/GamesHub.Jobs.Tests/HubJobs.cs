/*
 * Each test starts the app, waits with Phone.Until for the main page's panes to load, and reads
 * the page on the UI thread through Panes and Shown, which AccountJobs also uses. The region test
 * sets GAMESHUB_DEVICE_REGION before Phone.Start and clears it in a finally block, so the tests
 * after it start in the default region.
 */
namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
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

            // Waits for the gamer, spotlight and notifications together before looking at the
            // games.
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer" && main.SpotlightViewModel.SpotlightGameTiles.Count > 0 && main.NotificationsViewModel.NotificationTiles.Count > 0, "the hub's panes are loaded");
            await Phone.OnUI(() => Assert.Contains(main.CollectionsViewModel.XboxCollection, i => i.Name == "Rally Sprint"));

            // The page shows the four panes under their headers, the other games under theirs
            // and a label on each button.
            PageBase page = await Phone.OnUI(() => Assert.IsType<MainPage>(App.RootFrame.Content));
            // Shown must list exactly these four names in this order, and the other games must
            // also be listed.
            await Phone.Until(() => Shown(page) == "CollectionsPane SocialPane NotificationsPane SpotlightPane" && main.CollectionsViewModel.GameCollection.Count > 0, "the four panes and the other games are shown");
            await Phone.OnUI(() =>
            {
                // Headers in pane order; in the default region the first is the Xbox games
                // subtitle.
                Assert.Equal(new object[] { Resource.Collections_XboxGamesSubtitle, Resource.MainPage_SocialTitle, Resource.MainPage_NotificationsTitle, Resource.MainPage_SpotlightTitle }, Panes(page).Select(p => p.Header));
                Assert.Equal(new[] { Resource.Collections_NonXboxGamesSubtitle }, Phone.Texts(page, "NonXboxGamesTitle"));
                Assert.Equal(Visibility.Visible, ((TextBlock)page.FindName("NonXboxGamesTitle")).Visibility);
                // ProfileJobs.Contents gives the named buttons' contents in the order of the
                // names.
                Assert.Equal(
                    new object[] { Resource.Collections_GamesStore, Resource.ProfilePage_ProfileTitle, Resource.ProfilePage_AchievementsTitle, Resource.FriendsSummaryPage_FriendsTitle, Resource.FriendsSummaryPage_MessagesTitle, Resource.ProfilePage_AvatarButton, Resource.Account_SetUpAccountTitle, Resource.MainPage_XboxAccountLinking },
                    ProfileJobs.Contents(page, "GamesStoreButton", "ProfileButton", "AchievementsButton", "FriendsButton", "MessagesButton", "AvatarEditorButton", "AccountSetupButton", "AccountLinkingButton"));
                ((Button)page.FindName("GamesStoreButton")).PerformClick();
            });
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://navigate/?games")), "the games store is opened");
        }

        [Fact]
        public async Task AHubInARegionWithoutXboxLiveShowsOnlyTheGames()
        {
            // Set before Phone.Start so the app starts in that region.
            Environment.SetEnvironmentVariable("GAMESHUB_DEVICE_REGION", "th-TH");
            try
            {
                MainViewModel main = await Phone.Start();
                PageBase page = await Phone.OnUI(() => Assert.IsType<MainPage>(App.RootFrame.Content));

                // Once the region's settings are in and the other panes are started, only the
                // games show, under the title for a region without Xbox Live.
                await Phone.Until(() => main.SpotlightViewModel.IsActive && Equals(Panes(page)[0].Header, Resource.MainPage_CollapsedCollectionTitle), "the hub knows its region");
                Assert.Equal("CollectionsPane", await Phone.OnUI(() => Shown(page)));
            }
            finally
            {
                // Cleared even when an assertion fails, so later tests do not run in this region.
                Environment.SetEnvironmentVariable("GAMESHUB_DEVICE_REGION", null);
            }
        }

        [Fact]
        public async Task SpotlightTilesOpenTheirGameOrPage()
        {
            MainViewModel main = await Phone.Start();
            SpotlightViewModel spotlight = main.SpotlightViewModel;
            // The default region is expected to give exactly three tiles.
            await Phone.Until(() => spotlight.SpotlightGameTiles.Count == 3, "the region's spotlight tiles are shown");

            await Phone.OnUI(() =>
            {
                // Every tile is pressed within one UI call, before anything is checked.
                foreach (var tile in spotlight.SpotlightGameTiles)
                {
                    spotlight.SpotlightTilePressed.Execute(tile);
                }
            });

            // One tile opens a store page and another a web page; both must be among the recorded
            // launches.
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://navigate/?appid=eb425a5b-03e2-58b1-b206-ac15cf6b0c8f")), "the game's store page is opened");
            Assert.Contains(new Uri("https://windowsphone.xbox.com/en-US/Games/1297287481"), WebBrowserTask.Opened);
        }

        /// <summary>The hub's panes, in their order (on the UI thread).</summary>
        internal static PanoramaItem[] Panes(PageBase page)
        {
            // The cast fails if any item of the panorama is not a PanoramaItem.
            return ((Panorama)page.FindName("MainPagePanorama")).Items.Cast<PanoramaItem>().ToArray();
        }

        /// <summary>The names of the hub's panes shown, in their order (on the UI thread).</summary>
        internal static string Shown(PageBase page)
        {
            // Collapsed panes are left out: with only Collections and Social visible it gives
            // "CollectionsPane SocialPane", so callers compare the whole string.
            return string.Join(" ", Panes(page).Where(p => p.Visibility == Visibility.Visible).Select(p => p.Name));
        }
    }
}
