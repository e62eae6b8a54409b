/*
 * Each test starts the app at a /Protocol address built by Link and checks the page, view model or
 * launch that link leads to.
 */
namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Xunit;

    /// <summary>
    /// Links the phone opens the app with (UriMapper, set on App's frame): a gamercard (also one
    /// naming its gamertag twice), the messages, and an xbls: game launch.
    /// </summary>
    public class DeepLinkJobs
    {
        /// <summary>
        /// The second link repeats its gamertag; both must open the same profile.
        /// </summary>
        [Theory]
        [InlineData("xboxgames://gamercard?gamertag=Coral%20Queen")]
        [InlineData("xboxgames://gamercard?gamertag=Coral%20Queen&gamertag=Coral%20Queen")]
        public async Task AGamercardLinkOpensThatGamersProfile(string launchUri)
        {
            PageBase loading = await Phone.StartAt(Link(launchUri));
            // The first page is the loading page; the profile view model comes with the next
            // navigation.
            Assert.IsType<ProfileLoadPageViewModel>(loading.DataContext);

            YouProfilePageViewModel profile = await Phone.Next<YouProfilePageViewModel>();
            await Phone.Until(() => profile.YouGamer != null && profile.YouGamer.GamerTag == "Coral Queen", "Coral Queen's profile is shown");
        }

        [Fact]
        public async Task AMessagesLinkOpensTheMessageList()
        {
            PageBase page = await Phone.StartAt(Link("xboxgames://messages"));
            var summary = Assert.IsType<FriendsSummaryPageViewModel>(page.DataContext);
            await Phone.Until(() => summary.MessagesViewModel.MessageSummaryList.Any(), "the messages are listed");
        }

        [Fact]
        public async Task AGameLinkLaunchesTheGameAndClosesTheApp()
        {
            // The titleId link is expected to launch the same app id that the installed-game test
            // in CollectionJobs launches.
            await Phone.StartAt(Link("xbls://game?titleId=1297287201"));
            await Phone.Until(() => Phone.Launches.All.Any(l => l.Contains("2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")), "the game is launched");
            // The app must both launch the game and close itself.
            await Phone.Until(() => System.Windows.Application.Current.IsTerminated, "the app closes");
        }

        private static Uri Link(string launchUri)
        {
            return new Uri("/Protocol?encodedLaunchUri=" + Uri.EscapeDataString(launchUri), UriKind.Relative);
        }
    }
}
