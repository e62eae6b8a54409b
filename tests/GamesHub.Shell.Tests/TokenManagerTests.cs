/*
 * Checks TokenManager against sign-in states set on the Phone host: how states map to
 * XboxAccountStatus, that one state keeps the last status seen, that tokens come from
 * GAMESHUB_GAMERTAG while signed in and fail with TokenError once signed out, and that the MSA
 * ticket is null when signed out.
 */
namespace GamesHub.Shell.Tests
{
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Xunit;

    public class TokenManagerTests
    {
        [Fact]
        public async Task AccountStatusMapsTheSignInResult()
        {
            await Phone.Install();
            var tokens = new TokenManager();

            // Phone.Install with no state gives an active, signed-in account.
            Assert.Equal(XboxAccountStatus.Active, tokens.AccountStatus);
            Assert.True(tokens.IsXboxAccountSetUpAndSignedIn);

            // The same instance follows each new state, so the status is read again on every
            // access.
            Phone.SetSignInState("SignedOut");
            Assert.Equal(XboxAccountStatus.SignedOut, tokens.AccountStatus);
            Phone.SetSignInState("0x80153F3A");
            Assert.Equal(XboxAccountStatus.AccountSuspended, tokens.AccountStatus);
            // A code with no mapping gives Unknown, and IsXboxAccountSetUpAndSignedIn turns false
            // with it.
            Phone.SetSignInState("0x80004005");
            Assert.Equal(XboxAccountStatus.Unknown, tokens.AccountStatus);
            Assert.False(tokens.IsXboxAccountSetUpAndSignedIn);
        }

        [Fact]
        public async Task AnUnreachableNetworkGivesTheLastStatusSeen()
        {
            await Phone.Install("SignedOut");
            var tokens = new TokenManager();

            // On the UI thread, where the app reads the status too, so no read of the app's
            // stores an older status between these steps.
            await Phone.OnUI(() =>
            {
                Assert.Equal(XboxAccountStatus.SignedOut, tokens.AccountStatus);

                // This code has no status of its own; the SignedOut seen before is kept.
                Phone.SetSignInState("0x800704CF");
                Assert.Equal(XboxAccountStatus.SignedOut, tokens.AccountStatus);

                Phone.SetSignInState("SignedIn");
                Assert.Equal(XboxAccountStatus.Active, tokens.AccountStatus);
                // After SignedIn the same code keeps Active, so it repeats the last status rather
                // than a fixed one.
                Phone.SetSignInState("0x800704CF");
                Assert.Equal(XboxAccountStatus.Active, tokens.AccountStatus);
            });
        }

        [Fact]
        public async Task GetTokenGivesTheSignedInUsersTokenAndATokenErrorWhenSignedOut()
        {
            await Phone.Start();
            var tokens = new TokenManager();
            // The token returned is the gamertag in this variable, set after Phone.Start.
            System.Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", "Shell Tester");

            Assert.Equal("Shell Tester", await tokens.GetToken(TokenType.XboxLiveUserDataToken));
            // Both user token types give the same value.
            Assert.Equal("Shell Tester", await tokens.GetToken(TokenType.XboxLiveUserSecurityTicket));

            Phone.SetSignInState("SignedOut");
            // After sign-out, a token request throws ModelException with TokenError rather than
            // returning null.
            ModelException error = await Assert.ThrowsAsync<ModelException>(() => tokens.GetToken(TokenType.XboxLiveAvatarToken));
            Assert.Equal(GamesHubErrorCode.TokenError, error.ErrorCode);
            System.Environment.SetEnvironmentVariable("GAMESHUB_GAMERTAG", null);
        }

        [Fact]
        public async Task GetMsaTicketGivesATicketForTheSignedInAccountAndNoneWhenSignedOut()
        {
            await Phone.Install();
            var tokens = new TokenManager();

            Assert.False(string.IsNullOrEmpty(await tokens.GetMsaTicket()));

            Phone.SetSignInState("SignedOut");
            // Signed out, GetMsaTicket(true) returns null instead of throwing.
            Assert.Null(await tokens.GetMsaTicket(true));
        }
    }
}
