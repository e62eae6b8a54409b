/*
 * Tests the model managers against ModelTestHost's loopback server. Each test registers XML
 * answers, then drives a manager's RefreshData and GetCurrentData on the UI thread through
 * Phone.OnUI. It checks both the data the manager keeps and the requests the server recorded.
 * Disposing the host at the end of each test resets the shared container and service root.
 * GamesXml and UserGamesXml build the games documents that the games and compare managers parse.
 */
namespace GamesHub.Model.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Xunit;

    /// <summary>
    /// Cache lifetime, paging, merging and sanitizing of the model managers, with the data the
    /// loopback server sends.
    /// </summary>
    public class ModelManagerTests
    {
        /// <summary>
        /// Relative to the server root; answers registered for it serve both the games manager's
        /// and the compare manager's requests.
        /// </summary>
        private const string GamesPath = "uds-part.xboxlive.com/GameData.svc/games";

        [Fact]
        public async Task DataIsRefreshedOnlyWhenItsLifetimeIsOverOrItWasInvalidated()
        {
            using (var host = new ModelTestHost())
            {
                // A one-tile feed whose app URL type is Identified, which is enough to check the
                // parsed type at the end.
                host.Server.Answer("GET", "windowsphone.xbox.com/en-US/Spotlight/HubFeed",
                    "<SpotlightFeed><SpotlightGames><SpotlightTile><AppUrl><Type>Identified</Type><Target>http://example.invalid/</Target></AppUrl></SpotlightTile></SpotlightGames></SpotlightFeed>");
                SpotlightManager spotlight = host.Models.SpotlightManager;

                // The first refresh has no data yet, so it fetches and returns true; the second,
                // within the data's lifetime, returns false.
                bool first = await Phone.OnUI(() => spotlight.RefreshData());
                bool second = await Phone.OnUI(() => spotlight.RefreshData());
                // Invalidate marks the data stale, so the third refresh fetches again even within
                // the lifetime.
                spotlight.Invalidate();
                bool third = await Phone.OnUI(() => spotlight.RefreshData());

                Assert.Equal(new[] { true, false, true }, new[] { first, second, third });
                // Two requests rather than three show that the second refresh sent nothing.
                Assert.Equal(2, host.Server.Requests.Count(r => r.Path.EndsWith("HubFeed")));
                SpotlightFeed feed = await Phone.OnUI(() => spotlight.GetCurrentData());
                Assert.Equal(SpotlightUrlType.Identified, feed.SpotlightGames.Single().AppUrl.Type);
            }
        }

        [Fact]
        public async Task NoRefreshWithoutASignedInAccount()
        {
            using (var host = new ModelTestHost(signedIn: false))
            {
                // Even forced refreshes, the true arguments, return false when no account is
                // signed in.
                Assert.False(await Phone.OnUI(() => host.Models.SpotlightManager.RefreshData(true)));
                Assert.False(await Phone.OnUI(() => host.Models.GameDataManager.RefreshData("me", 0, true)));
                // No request reaches the server at all, not even the context request the host
                // answers by default.
                Assert.Empty(host.Server.Requests);
            }
        }

        [Fact]
        public async Task LaterPagesAreMergedIntoTheFirstAndPageZeroReplacesThem()
        {
            using (var host = new ModelTestHost())
            {
                GameDataManager games = host.Models.GameDataManager;

                // Page 0 holds games 1 and 2, and page 1 holds only game 3, which is merged after
                // them.
                host.Server.Answer("GET", GamesPath, GamesXml(1, 2));
                await Phone.OnUI(() => games.RefreshData("me", 0, true));
                host.Server.Answer("GET", GamesPath, GamesXml(3));
                await Phone.OnUI(() => games.RefreshData("me", 1, true));
                Games merged = await Phone.OnUI(() => games.GetCurrentData("me"));

                Assert.Equal(new uint[] { 1, 2, 3 }, merged.UserGamesCollection[0].GameList.Select(g => g.Id));
                // LastLoadedPage follows the page just merged, here 1.
                Assert.Equal(1u, merged.LastLoadedPage);
                Assert.EndsWith("gamertags=me&pageStart=1&pageCount=20", host.Server.Requests.Last().Query);

                // The server still answers with game 3 alone; a page-0 refresh discards the merged
                // list instead of adding to it, which leaves just 3.
                await Phone.OnUI(() => games.RefreshData("me", 0, true));
                Games replaced = await Phone.OnUI(() => games.GetCurrentData("me"));
                Assert.Equal(new uint[] { 3 }, replaced.UserGamesCollection[0].GameList.Select(g => g.Id));
            }
        }

        [Fact]
        public async Task AComparedPageCannotBeMergedTwice()
        {
            using (var host = new ModelTestHost())
            {
                // The compare request names the friend and then this own gamertag, as the query
                // check below shows.
                host.Models.ProfileManager.Gamer.GamerTag = "me";
                // Each answer holds two UserGames, one per gamer in the request, each with one
                // game.
                host.Server.Answer("GET", GamesPath,
                    "<Games><UserGamesCollection>" + UserGamesXml(1) + UserGamesXml(2) + "</UserGamesCollection><TotalUniqueGames>2</TotalUniqueGames></Games>");
                CompareGamesDataManager compare = host.Models.CompareGamesDataManager;

                await Phone.OnUI(() => compare.RefreshData("friend", 0, true));
                await Phone.OnUI(() => compare.RefreshData("friend", 1, true));
                // Repeating page 1 is refused with a ModelException carrying the Unknown code.
                var again = await Assert.ThrowsAsync<ModelException>(() => Phone.OnUI(() => compare.RefreshData("friend", 1, true)));

                Assert.Equal(GamesHubErrorCode.Unknown, again.ErrorCode);
                Assert.EndsWith("gamertags=friend,me&pageStart=1&pageCount=20", host.Server.Requests.Last().Query);
                // Two accepted pages of two entries make four; the refused repeat added none.
                Assert.Equal(4, (await Phone.OnUI(() => compare.GetCurrentData("friend"))).Count);
            }
        }

        [Fact]
        public async Task AchievementsAreKeptPerGamerAndGameAndTakeTheGameName()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("GET", "uds-part.xboxlive.com/GameData.svc/achievements",
                    "<Achievements><UserAchievementsCollection><UserAchievements><Gamerscore>10</Gamerscore><AchievementList>" +
                    "<Achievement><Key>1</Key><Name>First</Name><GameTitle>HALO_INTERNAL</GameTitle></Achievement>" +
                    "</AchievementList></UserAchievements></UserAchievementsCollection></Achievements>");
                AchievementDataManager achievements = host.Models.AchievementDataManager;

                // The last argument is the game's name, surrounded by spaces.
                await Phone.OnUI(() => achievements.RefreshData("me", 42, true, " Halo "));

                Assert.EndsWith("gamertags=me&gameId=42", host.Server.Requests.Last().Query);
                // The passed name, trimmed, replaces the title the server sent.
                Assert.Equal("Halo", (await Phone.OnUI(() => achievements.GetCurrentData("me", 42))).UserAchievementsCollection[0].AchievementList[0].GameTitle);
                // Data is kept per gamer and game id, so game 43 has none.
                Assert.Null(await Phone.OnUI(() => achievements.GetCurrentData("me", 43)));
            }
        }

        [Fact]
        public async Task AnIconLoadAfterAFailedOneCompletesWithNoIcon()
        {
            // An installed game whose thumbnail file is empty: the first load of its icon fails.
            string folder = Path.Combine(Path.GetTempPath(), "ModelTests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllBytes(Path.Combine(folder, "empty-icon.png"), new byte[0]);
            File.WriteAllText(
                Path.Combine(folder, "installed-packages.json"),
                "{ \"CurrentAppId\": \"0c1f7a52-3b9e-4d6a-8f2c-5e4d3c2b1a00\", \"Packages\": [ { \"ProductId\": \"" + Guid.NewGuid() + "\", \"Name\": \"Blank Icon\", \"Thumbnail\": \"empty-icon.png\" } ] }");
            // The old value is saved so the finally can restore it for later tests.
            string packages = Environment.GetEnvironmentVariable("GAMESHUB_INSTALLED_PACKAGES");
            Environment.SetEnvironmentVariable("GAMESHUB_INSTALLED_PACKAGES", Path.Combine(folder, "installed-packages.json"));
            try
            {
                using (var host = new ModelTestHost())
                {
                    // Single works because the package file lists exactly one package.
                    CollectionItem game = (await Phone.OnUI(() => host.Models.CollectionItemManager.GetCurrentData())).Single();
                    // ThrowsAnyAsync accepts any exception type for the failed load of the empty
                    // file.
                    await Assert.ThrowsAnyAsync<Exception>(() => Phone.OnUI(() => game.LoadIcon()));

                    // A later load, as the invitation page or the hub's next read of the icon makes, ends.
                    Assert.False(await Phone.Within(Phone.OnUI(() => game.LoadIcon())));
                    // The failed and the completed loads both leave Icon unset.
                    Assert.Null(game.Icon);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAMESHUB_INSTALLED_PACKAGES", packages);
                Directory.Delete(folder, true);
            }
        }

        /// <summary>
        /// TotalUniqueGames equals the number of ids; for example, GamesXml(1, 2) gives one
        /// UserGames with games 1 and 2 and a total of 2.
        /// </summary>
        private static string GamesXml(params uint[] ids) =>
            "<Games><UserGamesCollection>" + UserGamesXml(ids) + "</UserGamesCollection><TotalUniqueGames>" + ids.Length + "</TotalUniqueGames></Games>";

        /// <summary>
        /// Each id yields a GameInfo whose name is G followed by the id, so 3 becomes G3.
        /// </summary>
        private static string UserGamesXml(params uint[] ids) =>
            "<UserGames><GameList>" + string.Concat(ids.Select(id => "<GameInfo><Id>" + id + "</Id><Name>G" + id + "</Name></GameInfo>")) + "</GameList></UserGames>";
    }
}
