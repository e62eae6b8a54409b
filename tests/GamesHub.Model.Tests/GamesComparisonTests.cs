namespace GamesHub.Model.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GamesHub.Contracts;
    using Xunit;

    public class GamesComparisonTests
    {
        [Fact]
        public void PairsSharedGamesAfterMyOrderThenAddsFriendOnlyGames()
        {
            var mine = new UserGames { GameList = new List<GameInfo> { Game(1), Game(2) } };
            var friends = new UserGames { GameList = new List<GameInfo> { Game(2), Game(3) } };

            var comparison = new GamesComparison(3, friends, mine);

            Assert.Equal(3u, comparison.TotalUniqueGames);
            Assert.Equal(
                new[] { "-/1", "2/2", "3/-" },
                comparison.Select(c => Id(c.GamerOneState) + "/" + Id(c.GamerTwoState)));
        }

        [Fact]
        public void GameCompareNeedsAtLeastOneSide()
        {
            Assert.Throws<ArgumentException>(() => new GameCompare(null, null));
        }

        private static GameInfo Game(uint id) => new GameInfo { Id = id, Name = "Game " + id };

        private static string Id(GameInfo game) => game == null ? "-" : game.Id.ToString();
    }
}
