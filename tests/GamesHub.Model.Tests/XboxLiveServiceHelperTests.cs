/*
 * Checks which headers XboxLiveServiceHelper puts on a request. The token type chooses
 * X-Authorization or X-PartnerAuthorization, the token is sent as "XBL1.0 x=<token>", and a null
 * locale leaves out X-Locale.
 */
namespace GamesHub.Model.Tests
{
    using GamesHub.Contracts;
    using Xunit;

    public class XboxLiveServiceHelperTests
    {
        [Fact]
        public void TokenGoesInTheHeaderOfItsTokenType()
        {
            var json = XboxLiveServiceHelper.CreateRequest(MethodType.Get, "https://pdlc.xboxlive.com/x", TokenType.JSON).GetHeaders("abc", "en-US");
            var legacy = XboxLiveServiceHelper.CreateGetRequest("https://uds-part.xboxlive.com/x").GetHeaders("abc", null);
            var noToken = XboxLiveServiceHelper.CreateGetRequest("https://uds-part.xboxlive.com/x").GetHeaders(null, "en-US");

            Assert.Equal("XBL1.0 x=abc", json["X-Authorization"]);
            Assert.False(json.ContainsKey("X-PartnerAuthorization"));
            Assert.Equal("en-US", json["X-Locale"]);
            Assert.Equal("XBL1.0 x=abc", legacy["X-PartnerAuthorization"]);
            Assert.False(legacy.ContainsKey("X-Authorization"));
            Assert.False(legacy.ContainsKey("X-Locale"));
            // With a null token, neither authorization header is added.
            Assert.False(noToken.ContainsKey("X-Authorization") || noToken.ContainsKey("X-PartnerAuthorization"));
        }
    }
}
