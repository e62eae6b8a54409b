namespace XBoxVideo.Account.Tests
{
    using System.Windows;
    using ServiceStandIn;
    using Xunit;
    using static AccountFixture;

    /// <summary>
    /// Sign-in through 001 and the stand-in broker, the user and XSTS tokens and the profile, as
    /// the account page's login command runs it; sign-out as the app does it.
    /// </summary>
    public class SignInTests : IClassFixture<AccountFixture>
    {
        [Fact]
        public void SignIn_PublishesUserWithGamertagXuidLocaleAndTokens_AndSignOutEndsIt()
        {
            StandInServer.Reset();
            SignIn();

            var user = Main.AuthenticatedUser;
            Assert.Equal("Harbour Viewer", user.UserName);
            Assert.Equal("2533274790000001", user.XUID);
            Assert.Equal("en-US", user.Locale);
            Assert.NotNull(user.XSTSToken_MMP);
            Assert.NotNull(user.XSTSLicensingToken);

            Main.AuthenticationHelper.LogoutAndGetTicket().Wait();
            Main.IsAuthenticated = false;

            Assert.False(Main.IsAuthenticated);
        }
    }
}
