/*
 * FromRefreshResponse takes the refresh token already held plus the JSON body of a refresh reply.
 * It uses the body's refresh_token when present and otherwise keeps the old one, while the access
 * token always comes from the body.
 */
namespace Toolkit.Common.Tests
{
    using Xunit;

    public class OAuthResultTests
    {
        [Fact]
        public void RefreshResponseKeepsTheOldRefreshTokenWhenNoneIsIssued()
        {
            var renewed = OAuthResult.FromRefreshResponse("old", "{\"access_token\":\"a2\",\"refresh_token\":\"r2\",\"expires_in\":3600}");
            Assert.Equal("a2", renewed.AccessToken);
            Assert.Equal("r2", renewed.RefreshToken);

            var kept = OAuthResult.FromRefreshResponse("old", "{\"access_token\":\"a3\",\"token_type\":\"bearer\"}");
            Assert.Equal("a3", kept.AccessToken);
            Assert.Equal("old", kept.RefreshToken);
        }
    }
}
