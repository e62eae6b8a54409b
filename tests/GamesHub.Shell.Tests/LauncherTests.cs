/*
 * Checks Launcher's visible outcomes: a title id with no app shows the could-not-get-guid box, an
 * account setup run while signed out shows the setup-incomplete box, and accepting the terms of
 * use moves TokenManager's status from TermsOfUseRequired to Active.
 */
namespace GamesHub.Shell.Tests
{
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHubNative;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    public class LauncherTests
    {
        [Fact]
        public async Task ATitleIdWithNoAppIsReported()
        {
            await Phone.Install();
            var launcher = new Launcher();

            // Title id 1 with an empty second argument; the only expected result is the message
            // box.
            await Phone.OnUI(async () => { await launcher.LaunchApp(1u, string.Empty); return true; });
            await Phone.ShownBox(Resource.Launcher_CouldNotGetGuidFromTitleId);
        }

        [Fact]
        public async Task AnAccountSetupLeftUnfinishedOffersARetry()
        {
            await Phone.Start();
            Phone.SetSignInState("SignedOut");
            Guide.Answer = 1;
            new Launcher().LaunchAccountSetup(() => { }, () => { });
            await Phone.ShownBox(Resource.AccountSetup_MSASetupIncomplete_Msg);
        }

        [Fact]
        public async Task AcceptingTheTermsOfUseClearsTheTermsNeededState()
        {
            // The terms-needed status is written as an eight-digit hex sign-in state; a status of
            // 1 would read "0x00000001".
            await Phone.Install("0x" + WindowsPhoneInterop.TermsOfUseNeededStatus.ToString("X8"));
            var tokens = new TokenManager();
            Assert.Equal(XboxAccountStatus.TermsOfUseRequired, tokens.AccountStatus);

            new Launcher().LaunchAcceptTOU();

            // The status change comes later than LaunchAcceptTOU's return, so it is polled until
            // it reads Active.
            await Phone.Until(() => tokens.AccountStatus == XboxAccountStatus.Active, "the terms are accepted");
        }
    }
}
