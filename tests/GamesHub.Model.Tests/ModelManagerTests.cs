namespace GamesHub.Model.Tests
{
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
        private const string GamesPath = "uds-part.xboxlive.com/GameData.svc/games";

        [Fact]
        public async Task DataIsRefreshedOnlyWhenItsLifetimeIsOverOrItWasInvalidated()
        {
            using (var host = new ModelTestHost())
            {
                host.Server.Answer("GET", "windowsphone.xbox.com/en-US/Spotlight/HubFeed",
                    "<SpotlightFeed><SpotlightGames><SpotlightTile><AppUrl><Type>Identified</Type><Target>http://example.invalid/</Target></AppUrl></SpotlightTile></SpotlightGames></SpotlightFeed>");
                SpotlightManager spotlight = host.Models.SpotlightManager;

                bool first = await Phone.OnUI(() => spotlight.RefreshData());
                bool second = await Phone.OnUI(() => spotlight.RefreshData());
                spotlight.Invalidate();
                bool third = await Phone.OnUI(() => spotlight.RefreshData());

                Assert.Equal(new[] { true, false, true }, new[] { first, second, third });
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
                Assert.False(await Phone.OnUI(() => host.Models.SpotlightManager.RefreshData(true)));
                Assert.False(await Phone.OnUI(() => host.Models.GameDataManager.RefreshData("me", 0, true)));
                Assert.Empty(host.Server.Requests);
            }
        }

        [Fact]
        public async Task LaterPagesAreMergedIntoTheFirstAndPageZeroReplacesThem()
        {
            using (var host = new ModelTestHost())
            {
                GameDataManager games = host.Models.GameDataManager;

                host.Server.Answer("GET", GamesPath, GamesXml(1, 2));
                await Phone.OnUI(() => games.RefreshData("me", 0, true));
                host.Server.Answer("GET", GamesPath, GamesXml(3));
                await Phone.OnUI(() => games.RefreshData("me", 1, true));
                Games merged = await Phone.OnUI(() => games.GetCurrentData("me"));

                Assert.Equal(new uint[] { 1, 2, 3 }, merged.UserGamesCollection[0].GameList.Select(g => g.Id));
                Assert.Equal(1u, merged.LastLoadedPage);
                Assert.EndsWith("gamertags=me&pageStart=1&pageCount=20", host.Server.Requests.Last().Query);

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
                host.Models.ProfileManager.Gamer.GamerTag = "me";
                host.Server.Answer("GET", GamesPath,
                    "<Games><UserGamesCollection>" + UserGamesXml(1) + UserGamesXml(2) + "</UserGamesCollection><TotalUniqueGames>2</TotalUniqueGames></Games>");
                CompareGamesDataManager compare = host.Models.CompareGamesDataManager;

                await Phone.OnUI(() => compare.RefreshData("friend", 0, true));
                await Phone.OnUI(() => compare.RefreshData("friend", 1, true));
                var again = await Assert.ThrowsAsync<ModelException>(() => Phone.OnUI(() => compare.RefreshData("friend", 1, true)));

                Assert.Equal(GamesHubErrorCode.Unknown, again.ErrorCode);
                Assert.EndsWith("gamertags=friend,me&pageStart=1&pageCount=20", host.Server.Requests.Last().Query);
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

                await Phone.OnUI(() => achievements.RefreshData("me", 42, true, " Halo "));

                Assert.EndsWith("gamertags=me&gameId=42", host.Server.Requests.Last().Query);
                Assert.Equal("Halo", (await Phone.OnUI(() => achievements.GetCurrentData("me", 42))).UserAchievementsCollection[0].AchievementList[0].GameTitle);
                Assert.Null(await Phone.OnUI(() => achievements.GetCurrentData("me", 43)));
            }
        }

        private static string GamesXml(params uint[] ids) =>
            "<Games><UserGamesCollection>" + UserGamesXml(ids) + "</UserGamesCollection><TotalUniqueGames>" + ids.Length + "</TotalUniqueGames></Games>";

        private static string UserGamesXml(params uint[] ids) =>
            "<UserGames><GameList>" + string.Concat(ids.Select(id => "<GameInfo><Id>" + id + "</Id><Name>G" + id + "</Name></GameInfo>")) + "</GameList></UserGames>";
    }
}
