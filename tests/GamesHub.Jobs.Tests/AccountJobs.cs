namespace GamesHub.Jobs.Tests
{
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Xna.Framework.GamerServices;
    using Xunit;

    /// <summary>
    /// Setting up and linking an Xbox account from the hub (MainViewModel.AccountSetupCommand,
    /// AccountLinkingCommand) and accepting new terms of use (TOUPageViewModel).
    /// </summary>
    public class AccountJobs
    {
        [Fact]
        public async Task AnAccountWithoutXboxIsSetUpAndLinkedFromTheHub()
        {
            MainViewModel main = await Phone.Start("0x80153F40");
            await Phone.OnUI(() => Assert.False(main.SocialViewModel.ShowSocial));

            // Without an Xbox account the hub shows the games and the social pane, with its set-up
            // button, but no notifications and no spotlight.
            PageBase page = await Phone.OnUI(() => Assert.IsType<MainPage>(App.RootFrame.Content));
            await Phone.Until(() => main.SpotlightViewModel.IsActive && HubJobs.Shown(page) == "CollectionsPane SocialPane", "the hub shows the games and the social pane");
            Guide.Answer = 0;
            await Phone.OnUI(() => ((Button)page.FindName("AccountSetupButton")).PerformClick());
            await Phone.Until(() => Guide.Shown.Contains(Resource.ErrorMessage_NoXboxAccount), "the hub offers to join Xbox");

            // The set-up screens switch away from the app and back; the hub reloads on its return.
            Assert.Same(main, await Phone.Next<MainViewModel>());
            await Phone.Until(() => Filled(main), "the hub fills with the new gamer");
            await Phone.Until(() => HubJobs.Shown(page) == "CollectionsPane SocialPane NotificationsPane SpotlightPane", "the hub shows all its panes");

            await Phone.OnUI(() => ((Button)page.FindName("AccountLinkingButton")).PerformClick());
            await Phone.Until(() => Windows.System.Launcher.LaunchedUris.Contains(new System.Uri("https://windowsphone.xbox.com/Mobile/AccountLinking")), "the account linking page opens");
        }

        [Fact]
        public async Task NewTermsOfUseAreOfferedAndAccepted()
        {
            MainViewModel main = await Phone.Start("0x80153F41");
            // The hub's Refresh meets the account's state and opens the terms.
            await Phone.OnUI(() => main.Refresh(null, null));
            TOUPageViewModel terms = await Phone.Next<TOUPageViewModel>();

            // The page shows the terms and its links and buttons labelled; the user accepts.
            await Phone.OnUI(() =>
            {
                var page = Assert.IsType<TOUPage>(App.RootFrame.Content);
                Assert.Same(terms, page.DataContext);
                Assert.Equal(new[] { Resource.Account_TOUText1, Resource.Account_TOUAcceptText }, Phone.Texts(page, "TOUText", "AcceptText"));
                Assert.Equal(
                    new object[] { Resource.Account_TermsOfUse, Resource.Account_PrivacyStatement, Resource.Account_TOUAcceptButton, Resource.Account_TOUCancelButton },
                    ProfileJobs.Contents(page, "TermsOfUseButton", "PrivacyStatementButton", "AcceptButton", "CancelButton"));
                ((Button)page.FindName("AcceptButton")).PerformClick();
            });
            await Phone.Until(() => App.RootFrame.Content is GamesHub.View.MainPage, "the hub is shown again");
            await Phone.Until(() => Filled(main), "the hub fills without a second Refresh");
        }

        /// <summary>The hub, shown again, shows the gamer, the spotlight and the notifications.</summary>
        private static bool Filled(MainViewModel main)
        {
            return main.SocialViewModel.IsActive && main.SpotlightViewModel.IsActive && main.NotificationsViewModel.IsActive
                && main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer" && main.SpotlightViewModel.SpotlightGameTiles.Count > 0 && main.NotificationsViewModel.NotificationTiles.Count > 0;
        }
    }
}
