namespace GamesHub.Services.Tests
{
    using System.Linq;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Xunit;

    /// <summary>
    /// Played games (paged), the comparison with a friend and achievements, against the stand-in server.
    /// </summary>
    public class GamesTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        private const uint HarbourRacer = 1297287000;

        public GamesTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public void MyGamesComeInPagesThatAreMerged()
        {
            GameDataManager games = this.Models.GameDataManager;

            Assert.True(OnUi(() => games.RefreshData(Me, 0, true)));
            Assert.Equal(20, OnUi(() => games.GetCurrentData(Me)).UserGamesCollection[0].GameList.Count);
            Assert.True(OnUi(() => games.RefreshData(Me, 1, true)));

            Games all = OnUi(() => games.GetCurrentData(Me));
            Assert.Equal(23, all.UserGamesCollection[0].GameList.Select(g => g.Id).Distinct().Count());
            Assert.Equal(23u, all.TotalUniqueGames);
            Assert.Equal(1u, all.LastLoadedPage);
        }

        [Fact]
        public void GamesAreComparedWithAFriend()
        {
            Assert.True(OnUi(() => this.Models.ProfileManager.RefreshGamer(true)));
            CompareGamesDataManager compare = this.Models.CompareGamesDataManager;

            Assert.True(OnUi(() => compare.RefreshData("Coral Queen", 0, true)));
            Assert.True(OnUi(() => compare.RefreshData("Coral Queen", 1, true)));

            GamesComparison comparison = OnUi(() => compare.GetCurrentData("Coral Queen"));
            Assert.Equal(23u, comparison.TotalUniqueGames);
            Assert.Equal(23, comparison.Count);
            Assert.Equal(7, comparison.Count(c => c.GamerOneState != null && c.GamerTwoState != null));
            GameCompare harbour = comparison.Single(c => c.GamerTwoState.Id == HarbourRacer);
            Assert.Equal(15u, harbour.GamerOneState.Gamerscore);
            Assert.Equal(50u, harbour.GamerTwoState.Gamerscore);
        }

        [Fact]
        public void AchievementsOfAGameAreLoadedForEachGamer()
        {
            AchievementDataManager achievements = this.Models.AchievementDataManager;

            Assert.True(OnUi(() => achievements.RefreshData(Me, HarbourRacer, true, "Harbour Racer")));
            Assert.True(OnUi(() => achievements.RefreshData("Coral Queen", HarbourRacer, true, "Harbour Racer")));

            UserAchievements mine = OnUi(() => achievements.GetCurrentData(Me, HarbourRacer)).UserAchievementsCollection.Single();
            UserAchievements coral = OnUi(() => achievements.GetCurrentData("Coral Queen", HarbourRacer)).UserAchievementsCollection.Single();
            Assert.Equal(4, mine.AchievementList.Count(a => a.IsEarned));
            Assert.Equal(new[] { "1", "2" }, coral.AchievementList.Where(a => a.IsEarned).Select(a => a.Key));
            Assert.Equal(15u, coral.Gamerscore);
        }
    }
}
