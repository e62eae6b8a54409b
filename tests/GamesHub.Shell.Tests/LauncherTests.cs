namespace GamesHub.Shell.Tests
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHubNative;
    using Microsoft.Phone.Tasks;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    public class LauncherTests
    {
        private const uint InstalledTitle = 1297287201;
        private const string InstalledApp = "{2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02}";

        [Fact]
        public async Task AGameIsLaunchedByItsTitleIdWithOrWithoutASession()
        {
            await Phone.RegisterServices();
            var launcher = new Launcher();
            int launched = Phone.Launches.Count;

            await Phone.OnUI(async () => { await launcher.LaunchApp(InstalledTitle, string.Empty); return true; });
            Assert.Equal(InstalledApp + " ", await Phone.Launches.Next(launched + 1));

            await Phone.OnUI(async () => { await launcher.LaunchAppWithSessionId(InstalledTitle, "abc"); return true; });
            Assert.Equal(InstalledApp + " ?SessionID=abc", await Phone.Launches.Next(launched + 2));

            await Phone.OnUI(async () => { await launcher.LaunchApp(1u, string.Empty); return true; });
            await Phone.ShownBox(Resource.Launcher_CouldNotGetGuidFromTitleId);
        }

        [Fact]
        public async Task AnAppNotInstalledOpensItsStorePageAndAWebAddressOpensTheBrowser()
        {
            await Phone.RegisterServices();
            var launcher = new Launcher();
            var notInstalled = new Guid("7b6f4e62-1c2a-4d55-9a0e-3c1b5d2e8f01");

            await Phone.OnUI(async () => { await launcher.LaunchApp(notInstalled, string.Empty); return true; });
            Assert.Contains(new Uri("ms-windows-store://navigate/?appid=" + notInstalled), Windows.System.Launcher.LaunchedUris);

            var page = new Uri("https://example.com/privacy");
            launcher.LaunchWebUrl(page);
            Assert.Contains(page, WebBrowserTask.Opened);
        }

        [Fact]
        public async Task AccountSetupReportsASignedInAccountAndOffersARetryWithoutOne()
        {
            await Phone.Start();
            var launcher = new Launcher();
            var changed = new TaskCompletionSource<bool>();
            launcher.LaunchAccountSetup(() => { }, () => changed.TrySetResult(true));
            Assert.True(await Phone.Within(changed.Task));

            Phone.SetSignInState("SignedOut");
            Guide.Answer = 1;
            launcher.LaunchAccountSetup(() => { }, () => changed.TrySetResult(false));
            await Phone.ShownBox(Resource.AccountSetup_MSASetupIncomplete_Msg);
        }

        [Fact]
        public async Task AcceptingTheTermsOfUseClearsTheTermsNeededState()
        {
            await Phone.RegisterServices("0x" + WindowsPhoneInterop.TermsOfUseNeededStatus.ToString("X8"));
            var tokens = new TokenManager();
            Assert.Equal(XboxAccountStatus.TermsOfUseRequired, tokens.AccountStatus);

            new Launcher().LaunchAcceptTOU();

            await Phone.Until(() => tokens.AccountStatus == XboxAccountStatus.Active, "the terms are accepted");
        }
    }
}
