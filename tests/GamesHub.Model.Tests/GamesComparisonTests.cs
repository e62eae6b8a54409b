/*
 * Checks that GameCompare refuses construction with both sides null by throwing ArgumentException.
 */
namespace GamesHub.Model.Tests
{
    using System;
    using GamesHub.Contracts;
    using Xunit;

    public class GamesComparisonTests
    {
        [Fact]
        public void GameCompareNeedsAtLeastOneSide()
        {
            Assert.Throws<ArgumentException>(() => new GameCompare(null, null));
        }
    }
}
