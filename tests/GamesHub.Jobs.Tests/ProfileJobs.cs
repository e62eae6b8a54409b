namespace GamesHub.Jobs.Tests
{
    using System.Linq;
    using System.Numerics;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Imaging;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using GamesHubNative;
    using Microsoft.Devices.Sensors;
    using Microsoft.Phone.Controls;
    using Xunit;

    /// <summary>
    /// The own profile: the social pane of the main page (SocialViewModel), ProfilePageViewModel
    /// with its recent games (GameAchievementsViewModel), one game's achievements
    /// (GameAchievementsPageViewModel) and an achievement's details (ExtendedGameAchievementsViewModel).
    /// </summary>
    public class ProfileJobs
    {
        /// <summary>The game achievements page's texts for its view model's error, no-data and loading states.</summary>
        private static readonly string[] StateTexts = { "ErrorText", "NoDataText", "LoadingText" };

        [Fact]
        public async Task AGameWhoseAchievementsTheServiceFailsToSendSaysSo()
        {
            MainViewModel main = await Phone.Start();
            // Until polls this predicate; the null-conditional keeps it false while CurrentGamer
            // is still unset instead of throwing.
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");
            // The conductor argument goes unused; the social pane's command does the navigation,
            // so this route to the profile page is the one covered.
            ProfilePageViewModel profile = await Phone.Open<ProfilePageViewModel>(c => main.SocialViewModel.NavigateToAchievements.Execute(null));
            GameAchievementsViewModel games = profile.GameAchievementsViewModel;
            await Phone.Until(() => games.Games.Count > 0, "the games are shown");
            // Any game serves here, since only the failure of its achievements request matters.
            ExtendedGameInfoViewModel game = await Phone.OnUI(() => games.Games.First());

            // Registered before the navigation, so the achievements request made when the page's
            // view model opens meets the failure.
            ServiceStandIn.StandInServer.FailNext("/uds-part.xboxlive.com/gamedata.svc/achievements", 100);
            PageBase achievements = await Phone.Open(() => games.NavigateToGameAchievements.Execute(game.GameInfo));
            await Phone.Until(() => ((TextBlock)achievements.FindName("ErrorText")).Visibility == Visibility.Visible, "the page tells of the error");
            // The error state must not also show the no-achievements text, so a failure is not
            // mistaken for a game with none.
            Assert.Equal(Visibility.Collapsed, ((TextBlock)achievements.FindName("NoAchievementsText")).Visibility);
        }

        [Fact]
        public async Task TheOwnProfileShowsTheGamerAndTheAvatar()
        {
            MainViewModel main = await Phone.Start();
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");

            // Opens the profile through the main page's button rather than a command, so the
            // button's click wiring is covered too.
            ProfilePageViewModel profile = await Phone.Open<ProfilePageViewModel>(c => Tap("ProfileButton"));
            // The avatar overlay hands the view model its renderer's scene, as on the page.
            var scene = new GamesHubSceneSource();
            // The scene is handed over before the profile is known to be loaded; the later wait
            // checks that the avatar still reaches it.
            await Phone.OnUI(() => profile.SetupAvatar(scene));
            await Phone.Until(() => profile.CurrentGamer?.GamerTag == "GamesHubPlayer", "the profile is loaded");
            await Phone.OnUI(() =>
            {
                Assert.Equal(875, profile.CurrentGamer.GamerScore);
                Assert.Equal("Always one more level", profile.CurrentGamer.Motto);
            });
            await Phone.Until(() => scene.LoadedScene == "Profile", "the avatar is shown");

            // The page's pivot items and buttons are labelled.
            await Phone.OnUI(() =>
            {
                var page = Assert.IsType<ProfilePage>(App.RootFrame.Content);
                // Headers are compared in pivot order, achievements first, so reordering the pivot
                // items fails this check.
                Assert.Equal(new object[] { GamesHub.Resource.Resource.ProfilePage_AchievementsTitle, GamesHub.Resource.Resource.ProfilePage_ProfileTitle }, ((Pivot)page.FindName("AchievementsPivot")).Items.Cast<PivotItem>().Select(i => i.Header));
                Assert.Equal(
                    new object[] { GamesHub.Resource.Resource.ProfilePage_BioButton, GamesHub.Resource.Resource.AppBar_EditIconText, GamesHub.Resource.Resource.ProfilePage_AvatarButton, GamesHub.Resource.Resource.ProfilePage_UpgradeButton },
                    Contents(page, "BioButton", "EditProfileButton", "AvatarButton", "UpgradeButton"));
            });
        }

        [Fact]
        public async Task TheAvatarPlaysWhenTappedAndShakenAndOpensItsEditor()
        {
            MainViewModel main = await Phone.Start();
            // The avatar overlay hands the view model its renderer's scene, as on the page.
            var scene = new GamesHubSceneSource();
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");
            // The main view model gets its own scene; the gamer it needs was awaited just above.
            await Phone.OnUI(() => main.SetupAvatar(scene));
            await Phone.Until(() => scene.LoadedScene == "Profile", "the avatar is shown");

            await Phone.OnUI(() => main.SocialViewModel.TapAvatar.Execute(null));

            // Four alternating moves of 2 and -2 on x make the shake; the wait below demands
            // exactly Tap then one Shake, so a repeated shake reaction would fail it.
            foreach (float x in new[] { 2f, -2f, 2f, -2f })
            {
                Accelerometer.Move(new Vector3(x, 0, 0));
            }

            await Phone.Until(() => scene.Reactions.SequenceEqual(new[] { "Tap", "Shake" }), "the avatar answers a shake");

            // The avatar editor is not installed here, so its store page opens.
            await Phone.OnUI(() => main.SocialViewModel.LaunchAvatarEditor.Execute(null));
            // The check is membership only, so other launched URIs do not affect it.
            await Phone.Until(() => Windows.System.Launcher.LaunchedUris.Contains(new System.Uri("ms-windows-store://navigate/?appid=31e9b772-1d92-e011-986b-78e7d1fa76f8")), "the avatar editor is offered");
        }

        [Fact]
        public async Task RecentGamesArePagedAndAGameShowsItsAchievementsAndTheirDetails()
        {
            MainViewModel main = await Phone.Start();
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");
            ProfilePageViewModel profile = await Phone.Open<ProfilePageViewModel>(c => Tap("AchievementsButton"));
            GameAchievementsViewModel games = profile.GameAchievementsViewModel;
            // 20 is the first page's size; the second page brings the remaining 4 to reach 24.
            await Phone.Until(() => games.Games.Count == 20, "the first page of games is shown");
            await Phone.OnUI(() => Assert.IsType<ProfilePage>(App.RootFrame.Content));

            // The list asks for more each time it is scrolled to its end.
            await Phone.Until(
                () =>
                {
                    // ShowMoreData runs on every poll, like repeated scrolls to the list's end,
                    // until the count reaches 24.
                    games.ShowMoreData();
                    return games.Games.Count == 24;
                },
                "the second page of games is shown");

            ExtendedGameInfoViewModel game = await Phone.OnUI(() => games.Games.First(g => g.GameTitle == "Sky Foundry"));
            PageBase achievements = await Phone.Open(() => games.NavigateToGameAchievements.Execute(game.GameInfo));
            var page = await Phone.OnUI(() => Assert.IsType<GameAchievementsPageViewModel>(achievements.DataContext));
            await Phone.Until(() => page.Achievements.Count == 5, "the game's achievements are shown");
            // Page title, game name, the gamerscore earned of the possible, and the unlocked
            // achievements of the total are read from the named text blocks in that order; the
            // numbers come from the seed data.
            await Phone.OnUI(() => Assert.Equal(new[] { GamesHub.Resource.Resource.GameAchievementsPage_PageTitle, "Sky Foundry", "25 of 100", "2 of 5" }, Phone.Texts(achievements, "GameAchievementsPageTitle", "GameTitle", "GamerScoreRatio", "AchievementsRatio")));
            await Phone.OnUI(() =>
            {
                // The game image is bound as a BitmapImage, and its UriSource must be the game's
                // ImageUrl unchanged.
                Assert.Equal(game.GameInfo.ImageUrl, ((BitmapImage)((Image)achievements.FindName("RecentGameImage")).Source).UriSource.OriginalString);
                // StateTexts names the error, no-data and loading blocks in the same order as
                // these resource strings.
                Assert.Equal(new[] { Resource.SwitchPanel_Error, Resource.SwitchPanel_GameAchievements_NoData, Resource.SwitchPanel_Loading }, Phone.Texts(achievements, StateTexts));
            });
            ExtendedGameAchievementsViewModel rookie = await Phone.OnUI(() => page.Achievements.Single(a => a.Name == "Sky Foundry Rookie"));

            // TapItem picks the rookie entry in the list as a tap would, which opens the detail
            // page.
            PageBase detail = await Phone.Open(() => Phone.TapItem(achievements, "GameAchievementList", rookie));
            // The expected text uses the same resource format and the current culture's short
            // date, so the check does not depend on the culture.
            string unlocked = string.Format(GamesHub.Resource.Resource.AchievementDetail_UnlockDate, new System.DateTime(2013, 9, 16).ToShortDateString());
            await Phone.OnUI(() => Assert.Equal(new[] { "Sky Foundry", "Sky Foundry Rookie", unlocked, "10", "Collect stage 1 in Sky Foundry." }, Phone.Texts(detail, "GameTitle", "AchievementName", "UnlockedDate", "GamerScoreEarned", "Description")));

            // A game with no achievements tells so, also on a page made anew (the app tombstoned and
            // switched back to).
            await Phone.Open(() => Phone.Conductor.GoBack());
            // The two GoBacks leave the detail page and then the achievements page, returning to
            // the profile whose games list is still held in games.
            await Phone.Open(() => Phone.Conductor.GoBack());
            ExtendedGameInfoViewModel kites = await Phone.OnUI(() => games.Games.Single(g => g.GameTitle == "Paper Kites"));
            achievements = await Phone.Open(() => games.NavigateToGameAchievements.Execute(kites.GameInfo));
            await Phone.Until(() => ((TextBlock)achievements.FindName("NoAchievementsText")).Visibility == Visibility.Visible, "the page tells there are none");
            // SwitchAway and SwitchBackTombstoned run in one Open; coming back yields a new page
            // instance, which replaces the old reference.
            achievements = await Phone.Open(() =>
            {
                App.RootFrame.SwitchAway();
                App.RootFrame.SwitchBackTombstoned();
            });
            await Phone.Until(() => ((TextBlock)achievements.FindName("NoAchievementsText")).Visibility == Visibility.Visible, "the page made anew tells there are none");
            // Checks the text itself, not only its visibility, against the no-achievements
            // resource.
            await Phone.OnUI(() => Assert.Equal(Resource.AchievementsList_NoAchievements, Phone.Texts(achievements, "NoAchievementsText").Single()));
        }

        [Fact]
        public async Task RecentGamesFetchedBeforeAreAllShownAgainOnTheProfileOpenedAnew()
        {
            MainViewModel main = await Phone.Start();
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");
            GameAchievementsViewModel games = (await Phone.Open<ProfilePageViewModel>(c => Tap("AchievementsButton"))).GameAchievementsViewModel;
            await Phone.Until(() => games.Games.Count == 20, "the first page of games is shown");
            await Phone.Until(() => { games.ShowMoreData(); return games.Games.Count == 24; }, "the second page of games is shown");

            // Back on the hub and in again: both pages are kept, the list shows the first and the
            // second at its end.
            await Phone.Open(() => Phone.Conductor.GoBack());
            // games is reassigned to the new profile's view model, so the counts below test that
            // instance, not the one from the first visit.
            games = (await Phone.Open<ProfilePageViewModel>(c => Tap("AchievementsButton"))).GameAchievementsViewModel;
            await Phone.Until(() => games.Games.Count == 20, "the first page of games is shown again");
            await Phone.Until(() => { games.ShowMoreData(); return games.Games.Count == 24; }, "the second page of games is shown again");
        }

        /// <summary>Taps the button of the page shown (on the UI thread).</summary>
        internal static void Tap(string button)
        {
            ((Button)((PageBase)App.RootFrame.Content).FindName(button)).PerformClick();
        }

        /// <summary>What the page's named buttons (or other content controls) show (on the UI thread).</summary>
        internal static object[] Contents(PageBase page, params string[] names)
        {
            // Each name is cast to ContentControl and its Content is returned in the names' order,
            // so callers compare positionally; a missing name or a control of another type throws.
            return names.Select(n => ((ContentControl)page.FindName(n)).Content).ToArray();
        }
    }
}
