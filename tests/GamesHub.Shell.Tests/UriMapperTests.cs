/*
 * Checks how UriMapper maps addresses. A plain page address comes back as the same Uri instance.
 * /Protocol links carrying an encoded launch URI go to a page chosen by scheme and host. A session
 * link launches the installed game and closes the app. Under the Alternate application profile,
 * every address maps to the Kids Corner error page.
 */
namespace GamesHub.Shell.Tests
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.ViewModel;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    public class UriMapperTests
    {
        /// <summary>
        /// The invite link's productId in braces; the session link's launch is expected to name
        /// this app.
        /// </summary>
        private const string InstalledApp = "{2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02}";

        [Fact]
        public async Task LinksWithoutAGamertagOrGameAndOtherAddressesOpenTheirPage()
        {
            await Phone.Install();
            var mapper = new UriMapper();
            var plain = new Uri("/GamesHub.View;component/Pages/SettingsPage.xaml", UriKind.Relative);

            await Phone.OnUI(() =>
            {
                // Same instance, not just an equal Uri, for addresses the mapper does not handle.
                Assert.Same(plain, mapper.MapUri(plain));
                // A /Protocol query without encodedLaunchUri falls back to the main page.
                Assert.Equal(PageUri.Main, mapper.MapUri(new Uri("/Protocol?other=1", UriKind.Relative)));
                // An unhandled scheme such as mailto also goes to the main page.
                Assert.Equal(PageUri.Main, mapper.MapUri(Link("mailto:/messages")));

                Assert.Equal(PageUri.Profile, mapper.MapUri(Link("xboxgames://gamercard")));
                // Mapping a gamercard link also leaves a ProfilePageViewModel on the conductor for
                // the page.
                Assert.IsType<ProfilePageViewModel>(Container.Instance.Conductor().MappedUriDataContext);

                // An invite with gameId=0 maps to the main page.
                Assert.Equal(PageUri.Main, mapper.MapUri(Link("xboxgames://invite?sessionId=s1&gameId=0&productId=2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")));
            });
        }

        [Fact]
        public async Task ASessionLinkLaunchesTheGameInItsSessionAndClosesTheApp()
        {
            await Phone.Install();
            // The launch count is taken first, so the check below looks at the launch this link
            // causes.
            int launched = Phone.Launches.Count;
            Assert.Equal(PageUri.Main, await Phone.OnUI(() => Task.FromResult(new UriMapper().MapUri(Link("xbls://session?titleId=1297287201&sessionId=abc")))));
            // The launch names the app and passes the session id as "sessionId=abc".
            Assert.Equal(InstalledApp + " sessionId=abc", await Phone.Launches.Next(launched + 1));
            // The app closes after MapUri returns, so closure is polled.
            await Phone.Until(() => System.Windows.Application.Current.IsTerminated, "the app closes");
        }

        [Fact]
        public async Task InKidsCornerEveryLinkLeadsToTheKidsCornerPage()
        {
            await Phone.Install();
            // Set before the mapper is created, and cleared in finally so later tests run under
            // the normal profile.
            Environment.SetEnvironmentVariable("WP_APPLICATION_PROFILE", "Alternate");
            var mapper = new UriMapper();

            try
            {
                Assert.Equal(PageUri.KidsCornerError, mapper.MapUri(Link("xboxgames://messages")));
                // Even an ordinary page address such as Settings is redirected.
                Assert.Equal(PageUri.KidsCornerError, mapper.MapUri(PageUri.Settings));
            }
            finally
            {
                Environment.SetEnvironmentVariable("WP_APPLICATION_PROFILE", null);
            }
        }

        private static Uri Link(string launchUri)
        {
            return new Uri("/Protocol?encodedLaunchUri=" + Uri.EscapeDataString(launchUri), UriKind.Relative);
        }
    }
}
