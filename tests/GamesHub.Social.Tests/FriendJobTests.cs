/*
 * Checks finding gamers, opening their profiles and changing friendships. Each test starts the app
 * through Hub at a page, then acts on view models or controls on the UI thread via Phone.OnUI.
 * Because loading is asynchronous, state is awaited with Phone.Until, which Shows wraps for a
 * profile reaching a given friendship. FriendActions and ShownTexts read what the page visibly
 * offers, and the Actions table maps each friendship to the button names FriendActions should
 * return, in its fixed order. Some tests restart the app as another gamer with keepServer to see
 * the server's side of a change.
 */
namespace GamesHub.Social.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Media.Imaging;
    using GamesHub.Contracts;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit.Common;
    using Xunit;
    using Resource = GamesHub.Resource.Resource;

    /// <summary>
    /// Finding gamers, their profiles and the friendship between them. The seed gamer
    /// GamesHubPlayer is friends with Coral Queen and Turbo Otter, has a request from Quiet Fox and
    /// has sent one to Little Comet; Quiet Fox and Turbo Otter do not know each other, and
    /// GamesHubPlayer is Turbo Otter's only friend.
    /// </summary>
    public class FriendJobTests
    {
        /// <summary>The friend actions a profile offers in each friendship.</summary>
        private static readonly Dictionary<FriendState, string[]> Actions = new Dictionary<FriendState, string[]>
        {
            { FriendState.None, new[] { "AddFriendButton" } },
            { FriendState.PendingReceive, new[] { "AcceptRequestButton", "DeclineRequestButton" } },
            { FriendState.PendingSend, new[] { "CancelRequestButton" } },
            { FriendState.Friend, new[] { "RemoveFriendButton" } },
        };

        [Fact]
        public async Task FindAGamerOpensTheirProfile()
        {
            await Hub.StartAt<FindAFriendPageViewModel>(c => c.NavigateToFindAFriend());
            FindAFriendPage page = await Hub.Shown<FindAFriendPage>();
            // The gamertag field is a control wrapping a TextBox named ContentTextBox; it is
            // disabled until the page is ready, hence the wait.
            var gamerTagBox = await Phone.OnUI(() => (Control)page.FindName("GamerTagBox"));
            await Phone.Until(() => gamerTagBox.IsEnabled, "the page takes a gamertag");
            await Phone.OnUI(() =>
            {
                Assert.Equal(new[] { Resource.FindAFriendPage_Title, Resource.FindAFriendPage_DirectionsText }, Phone.Texts(page, "PageTitle", "Instructions"));
                var box = (TextBox)gamerTagBox.FindName("ContentTextBox");
                box.Text = "Quiet Fox";
                // The search is started by the Enter key in the box.
                box.PerformKeyDown(Key.Enter);

                // The box takes nothing more while the search runs.
                Assert.False(gamerTagBox.IsEnabled);
            });

            // Next waits for the view model of the page the search navigates to, the found gamer's
            // profile.
            var profile = await Phone.Next<YouProfilePageViewModel>();
            await Hub.Loaded(profile);
            Assert.Equal("Quiet Fox", await Phone.OnUI(() => profile.YouGamer.GamerTag));
        }

        [Fact]
        public async Task AnotherGamersProfileShowsTheirDetailsAndFriendship()
        {
            var profile = await Hub.StartAt<YouProfilePageViewModel>(c => c.NavigateToYouProfilePage("Coral Queen"));
            await Shows(profile, FriendState.Friend);

            await Phone.OnUI(() =>
            {
                Assert.Equal("Coral Queen", profile.YouGamer.GamerTag);
                // To a friend the profile shows its motto, the extended profile and recent games.
                Assert.False(string.IsNullOrEmpty(profile.YouGamer.Motto));
                Assert.True(profile.ShowExtendedProfile);
                Assert.NotEmpty(profile.YouGamer.RecentGames);
                var page = (YouProfilePage)App.RootFrame.Content;

                // The page shows its three pivot items under their headers and, to a friend, the
                // remove action only.
                Assert.Equal(new object[] { Resource.YouProfilePage_ProfileTitle, Resource.YouProfilePage_RecentGames, Resource.YouProfilePage_CompareTitle }, ((Pivot)page.FindName("ProfilePivot")).Items.Cast<PivotItem>().Where(i => i.Visibility == Visibility.Visible).Select(i => i.Header));
                // The biography and send-message buttons show their resource captions.
                Assert.Equal(new object[] { Resource.YouProfilePage_BiographyButton, Resource.YouProfilePage_SendMessageButton }, new[] { "BiographyButton", "SendMessageButton" }.Select(b => ((Button)page.FindName(b)).Content));
                Assert.Equal(new object[] { Resource.YouProfilePage_RemoveFriendButton }, FriendActions(page).Select(b => b.Content));
            });
        }

        /// <summary>
        /// A null me starts as the seed gamer. Row one: Quiet Fox views Turbo Otter, who do not
        /// know each other, so AddFriend turns None into PendingSend, and Turbo Otter's
        /// friends-only profile hides recent games and compare (false). Row four: the seed gamer
        /// cancels his request to Little Comet, so PendingSend becomes None, again without sharing.
        /// </summary>
        [Theory]
        [InlineData("Quiet Fox", "Turbo Otter", "AddFriend", FriendState.None, FriendState.PendingSend, false)]
        [InlineData(null, "Quiet Fox", "AcceptRequest", FriendState.PendingReceive, FriendState.Friend, true)]
        [InlineData(null, "Quiet Fox", "DeclineRequest", FriendState.PendingReceive, FriendState.None, true)]
        [InlineData(null, "Little Comet", "CancelRequest", FriendState.PendingSend, FriendState.None, false)]
        [InlineData(null, "Coral Queen", "RemoveFriend", FriendState.Friend, FriendState.None, true)]
        public async Task AFriendshipCommandChangesItOnTheServerAndOnThePage(string me, string other, string command, FriendState before, FriendState after, bool sharedWithMe)
        {
            // me is passed as the gamertag the app starts as.
            var profile = await Hub.StartAt<YouProfilePageViewModel>(c => c.NavigateToYouProfilePage(other), me);
            YouProfilePage page = await Hub.Shown<YouProfilePage>();

            await Shows(profile, before);

            // The page offers the actions of this friendship, and its recent games and compare
            // list only where the profile is shared with this gamer (Turbo Otter and Little Comet
            // share theirs with friends only).
            await Phone.OnUI(() =>
            {
                // Compared in order: each Actions entry must list its names in the order
                // FriendActions searches them, so Accept comes before Decline.
                Assert.Equal(Actions[before], FriendActions(page).Select(b => b.Name));
                Assert.Equal(sharedWithMe, ((PivotItem)page.FindName("RecentGamesPivotItem")).Visibility == Visibility.Visible);
                Assert.Equal(sharedWithMe, ((PivotItem)page.FindName("ComparePivotItem")).Visibility == Visibility.Visible);
                ((Button)page.FindName(command + "Button")).PerformClick();
            });

            // The page reads the state back from the server's friend list after the command.
            await Phone.Until(() => profile.FriendshipStatus == after, command + " shows " + after);
            // Once the state has changed, the buttons offered must be those of the new state.
            await Phone.OnUI(() => Assert.Equal(Actions[after], FriendActions(page).Select(b => b.Name)));

            // A page made anew over this view model (the app tombstoned and switched back to) shows
            // the same, though the view model raises no change.
            page = (YouProfilePage)await Phone.Open(() =>
            {
                // Leaving and coming back tombstoned rebuilds the page; Open returns the new page
                // over the same view model.
                App.RootFrame.SwitchAway();
                App.RootFrame.SwitchBackTombstoned();
            });
            // Polled, since the new page binds after it is shown; without sharing, the recent
            // games item must read Collapsed.
            await Phone.Until(() => FriendActions(page).Select(b => b.Name).SequenceEqual(Actions[after]) && ((PivotItem)page.FindName("RecentGamesPivotItem")).Visibility == (sharedWithMe ? Visibility.Visible : Visibility.Collapsed), "the page made anew shows " + after);

            // A cancelled request's message goes with it: Little Comet's phone tells of no messages.
            if (command == "CancelRequest")
            {
                // Started as the other gamer with keepServer, so the summary reads the server
                // after the cancel.
                await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryMessages(), other, keepServer: true);
                FriendsSummaryPage summary = await Hub.Shown<FriendsSummaryPage>();
                await Phone.Until(() => ((UIElement)summary.FindName("NoMessagesText")).Visibility == Visibility.Visible, other + "'s phone tells of no messages");
            }
        }

        [Fact]
        public async Task TheFriendsListShowsFriendsAndRequestsAndOpensAFriend()
        {
            var summary = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryFriendList());
            var friends = summary.FriendsViewModel;
            await Hub.Loaded(friends);

            await Phone.OnUI(() =>
            {
                // Online and offline split the friends by presence, so both are joined and sorted,
                // and the check holds whoever is online.
                Assert.Equal(new[] { "Coral Queen", "Turbo Otter" }, friends.OnlineFriendProfiles.Concat(friends.OfflineFriendProfiles).Select(f => f.ProfileEx.GamerTag).OrderBy(t => t));
                // Requested holds the gamer who sent the seed gamer a request, pending the one he
                // asked.
                Assert.Equal("Quiet Fox", Assert.Single(friends.RequestedFriendProfiles).ProfileEx.GamerTag);
                Assert.Equal("Little Comet", Assert.Single(friends.PendingFriendProfiles).ProfileEx.GamerTag);
            });

            FriendsSummaryPage page = await Hub.Shown<FriendsSummaryPage>();
            await Phone.OnUI(() =>
            {
                // The pivot shows messages first, then friends. Below, titles and counts share one
                // panel, alternating; the online and offline counts come from the view model since
                // presence varies, while the one pending and one request come from the seed.
                Assert.Equal(new object[] { Resource.FriendsSummaryPage_MessagesTitle, Resource.FriendsSummaryPage_FriendsTitle }, ((Pivot)page.FindName("FriendsSummaryPivot")).Items.Cast<PivotItem>().Select(i => i.Header));

                // Each count under its section's title.
                Assert.Equal(
                    new[]
                    {
                        Resource.FriendsSummaryPage_OnlineSectionTitle, friends.OnlineFriendProfiles.Count.ToString(),
                        Resource.FriendsSummaryPage_OfflineSectionTitle, friends.OfflineFriendProfiles.Count.ToString(),
                        Resource.FriendsSummaryPage_PendingSectionTitle, "1",
                        Resource.FriendsSummaryPage_RequestsSectionTitle, "1",
                    },
                    ShownTexts((Panel)((FrameworkElement)page.FindName("OnlineSectionTitle")).Parent));
            });

            // Turbo Otter is looked up in both lists since his presence is not fixed; TapItem taps
            // his item in LayoutRoot, which opens his profile.
            var profile = await Phone.Open<YouProfilePageViewModel>(c => Phone.TapItem(page, "LayoutRoot", friends.OfflineFriendProfiles.Concat(friends.OnlineFriendProfiles).First(f => f.ProfileEx.GamerTag == "Turbo Otter")));
            Assert.Equal("Turbo Otter", profile.YouGamerTag);
        }

        [Fact]
        public async Task RemovingTheLastFriendEmptiesTheFriendsList()
        {
            // Started as Turbo Otter, so removing his one friend leaves every list empty.
            var summary = await Hub.StartAt<FriendsSummaryPageViewModel>(c => c.NavigateToFriendsSummaryFriendList(), "Turbo Otter");
            var friends = summary.FriendsViewModel;
            await Hub.Loaded(friends);
            FriendsSummaryPage page = await Hub.Shown<FriendsSummaryPage>();
            // Single over both lists proves exactly one friend before the removal.
            var profile = await Phone.Open<YouProfilePageViewModel>(c => Phone.TapItem(page, "LayoutRoot", Assert.Single(friends.OnlineFriendProfiles.Concat(friends.OfflineFriendProfiles))));
            await Shows(profile, FriendState.Friend);

            await Phone.OnUI(() => profile.RemoveFriend.Execute(null));
            await Phone.Until(() => profile.FriendshipStatus == FriendState.None, "GamesHubPlayer is no friend");
            // Same: going back returns the summary's existing view model, so the list must update
            // in place rather than through a new page.
            Assert.Same(summary, await Phone.Open<FriendsSummaryPageViewModel>(c => c.GoBack()));
            // All four lists, requests included, must reach zero.
            await Phone.Until(() => friends.OnlineFriendProfiles.Count + friends.OfflineFriendProfiles.Count + friends.PendingFriendProfiles.Count + friends.RequestedFriendProfiles.Count == 0, "the list is empty");
            await Phone.Until(() => ((UIElement)page.FindName("NoFriendsText")).Visibility == Visibility.Visible, "the page tells of no friends");
            Assert.Equal(Resource.FriendsSummaryPage_NoFriends, await Phone.OnUI(() => Phone.Texts(page, "NoFriendsText").Single()));

            // Turbo Otter has no messages either.
            await Phone.Until(() => ((UIElement)page.FindName("NoMessagesText")).Visibility == Visibility.Visible, "the page tells of no messages");
            Assert.Equal(Resource.FriendsSummaryPage_NoMessages, await Phone.OnUI(() => Phone.Texts(page, "NoMessagesText").Single()));

            // A refresh reads the empty list again (new lists) and tells of no failure.
            var shown = await Phone.OnUI(() => friends.OfflineFriendProfiles);
            // Refresh is the app bar menu item found by its text.
            await Phone.OnUI(() => page.ApplicationBar.MenuItems.Cast<ApplicationBarMenuItem>().Single(i => i.Text == Resource.AppBar_RefreshMenuItem).PerformClick());
            // Compared by reference: a new list object shows the list was read again, even though
            // it is still empty.
            await Phone.Until(() => friends.OfflineFriendProfiles != shown, "the list is read again");
            // Guide.Shown holds the texts of boxes shown; no refresh error may be among them.
            Assert.DoesNotContain(Resource.Error_Refresh_Generic, Guide.Shown);
        }

        [Fact]
        public async Task ComparingGamesWithAFriendListsBothScoresAndOpensTheAchievementComparison()
        {
            var profile = await Hub.StartAt<YouProfilePageViewModel>(c => c.NavigateToYouProfilePage("Coral Queen"));
            var compare = profile.CompareAchievementsViewModel;
            // Polled, since the compare list fills after the profile loads.
            await Phone.Until(() => compare.CompareGameInfoList.Any(g => g.GameTitle == "Neon Drift"), "the games compare");

            CompareGameInfoViewModel drift = await Phone.OnUI(() => compare.CompareGameInfoList.First(g => g.GameTitle == "Neon Drift"));
            await Phone.OnUI(() =>
            {
                // A game both played carries both gamers' info.
                Assert.NotNull(drift.CurrentGamerGameInfo);
                Assert.NotNull(drift.FriendGameInfo);
            });

            // A game only GamesHubPlayer played shows his score and none (no "-1") for Coral Queen.
            YouProfilePage profilePage = await Hub.Shown<YouProfilePage>();
            // Each row is a button whose text blocks are joined with spaces; title, score and an
            // empty text read "Sky Foundry 25 ", the trailing space standing for the friend's
            // empty score.
            string[] rows = await Phone.OnUI(() => Phone.Elements<Button>((DependencyObject)profilePage.FindName("ComparePivotItem")).Select(b => string.Join(" ", Phone.Elements<TextBlock>(b).Select(t => t.Text))).ToArray());
            Assert.Contains("Sky Foundry 25 ", rows);
            Assert.DoesNotContain(rows, r => r.Contains("-1"));

            // The command takes the game's GameInfo, not its compare view model.
            var achievements = await Phone.Open<CompareGameAchievementsPageViewModel>(c => compare.NavigateToCompareAchievementsPage.Execute(drift.GameInfo));
            await Hub.Loaded(achievements);
            await Phone.OnUI(() =>
            {
                Assert.Equal("Neon Drift", achievements.GameTitle);
                Assert.NotEmpty(achievements.CompareGameAchievementsInfoList);
                Assert.All(achievements.CompareGameAchievementsInfoList, a => Assert.NotNull(a.FriendAchievementInfo));
                // At least one achievement is earned by the friend, so the friend's scores are
                // exercised.
                Assert.Contains(achievements.CompareGameAchievementsInfoList, a => a.FriendAchievementInfo.IsEarned);
            });

            // The page lists each achievement with both scores (the friend's where earned), under
            // the game and the gamerscore it offers (110; GamesHubPlayer has earned 80); an
            // achievement tapped opens its details.
            CompareGameAchievementsPage page = await Hub.Shown<CompareGameAchievementsPage>();
            await Phone.OnUI(() =>
            {
                // Texts reads the named elements in the order given; the 5 total achievements
                // matches the five rows below.
                Assert.Equal(new[] { Resource.YouProfilePage_CompareTitle, "Neon Drift", "110", "5" }, Phone.Texts(page, "CompareGameAchievementsPageTitle", "GameTitle", "TotalPossibleGamerscore", "TotalAchievements"));
                // The game image must be the game's image URL, compared as the bitmap's original
                // string.
                Assert.Equal(drift.GameInfo.ImageUrl, ((BitmapImage)((Image)page.FindName("RecentGameImage")).Source).UriSource.OriginalString);
                // Rows join a title and two scores with spaces, so an empty score leaves a double
                // space: Rookie and Explorer carry 30 and 50 twice, Veteran only a 5, Master and
                // Legend none.
                Assert.Equal(
                    new[] { "Neon Drift Rookie 30 30", "Neon Drift Explorer 50 50", "Neon Drift Veteran  5", "Neon Drift Master  ", "Neon Drift Legend  " },
                    Phone.Elements<Button>((DependencyObject)page.FindName("CompareGameAchievementsLLS")).Select(b => string.Join(" ", Phone.Elements<TextBlock>(b).Select(t => t.Text))));
            });

            CompareAchievementViewModel veteran = await Phone.OnUI(() => achievements.CompareGameAchievementsInfoList.Single(a => a.AchievementTitle == "Neon Drift Veteran"));
            // Tapping the Veteran row in the long list opens its achievement details.
            var detail = await Phone.Open<ExtendedGameAchievementsViewModel>(c => Phone.TapItem(page, "CompareGameAchievementsLLS", veteran));
            Assert.Equal("Neon Drift Veteran", await Phone.OnUI(() => detail.Name));
        }

        [Fact]
        public async Task AGameOnAFriendsProfileLaunchesWhenInstalledAndOpensItsStorePageWhenNot()
        {
            var profile = await Hub.StartAt<YouProfilePageViewModel>(c => c.NavigateToYouProfilePage("Coral Queen"));
            await Hub.Loaded(profile);
            // Harbour Racer is among the phone's installed games, read from the installed-packages
            // file Hub names at start; Mystery Manor is not.
            GameInfo harbour = await Phone.OnUI(() => profile.YouGamer.RecentGames.First(g => g.Name == "Harbour Racer"));
            GameInfo manor = await Phone.OnUI(() => profile.YouGamer.RecentGames.First(g => g.Name == "Mystery Manor"));

            // An installed game is launched as a package; the record is its app id, a space and
            // its parameters, here none.
            Assert.Equal("{2e3d5b46-faff-5019-bb70-042c58677c22} ", await Hub.Launch(() => profile.NavigateToGameDetails.Execute(harbour)));
            await Phone.OnUI(() => profile.NavigateToGameDetails.Execute(manor));
            // A game that is not installed opens its store page instead, seen in the launcher's
            // record of URIs.
            await Phone.Until(() => Windows.System.Launcher.LaunchedUris.Contains(new System.Uri("ms-windows-store://navigate/?appid=1824959b-72dc-5b82-8822-c9712d1cc366")), "the game's store page opens");
        }

        /// <summary>The friend action buttons the profile page shows (on the UI thread).</summary>
        private static Button[] FriendActions(YouProfilePage page)
        {
            // Every name must exist on the page, since each is cast to Button; the fixed order is
            // the one Actions follows.
            return new[] { "AddFriendButton", "AcceptRequestButton", "DeclineRequestButton", "CancelRequestButton", "RemoveFriendButton" }.Select(n => (Button)page.FindName(n)).Where(b => b.Visibility == Visibility.Visible).ToArray();
        }

        /// <summary>
        /// Waits until the page shows the gamer and this friendship (it may show a profile read
        /// before the friend list first).
        /// </summary>
        private static Task Shows(YouProfilePageViewModel profile, FriendState state)
        {
            // Checking activity, content state and YouGamer as well keeps a status read off a page
            // still loading from passing.
            return Phone.Until(() => profile.IsActive && profile.CurrentState == ViewModelState.ValidContentState && profile.YouGamer != null && profile.FriendshipStatus == state, "the page shows " + state);
        }

        /// <summary>The texts a panel shows directly (its visible text blocks).</summary>
        private static string[] ShownTexts(Panel panel)
        {
            // Only direct children count, in child order; text blocks nested deeper are skipped.
            return panel.Children.OfType<TextBlock>().Where(t => t.Visibility == Visibility.Visible).Select(t => t.Text).ToArray();
        }
    }
}
