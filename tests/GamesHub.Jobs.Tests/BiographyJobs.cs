namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Shell;
    using Microsoft.Phone.Tasks;
    using Toolkit.Common;
    using Xunit;

    /// <summary>
    /// Reading and editing a biography (BiographyPageViewModel, EditBiographyPageViewModel) and the
    /// settings page (SettingsPageViewModel).
    /// </summary>
    public class BiographyJobs
    {
        [Fact]
        public async Task ABiographyShowsTheGamersOwnWords()
        {
            await Phone.Start();
            ProfilePageViewModel profile = await Phone.Open<ProfilePageViewModel>(c => c.NavigateToProfile());
            await Phone.Until(() => profile.CurrentGamer?.GamerTag == "GamesHubPlayer", "the profile is loaded");

            PageBase own = await Phone.Open(() => profile.NavigateToBiography.Execute(null));
            await Phone.Until(() => Phone.Texts(own, "MottoSectionContent")[0] == "Always one more level", "the own motto is shown");
            await Phone.OnUI(() =>
            {
                Assert.Equal(new[] { "GamesHubPlayer", "Racing games by day, puzzles by night." }, Phone.Texts(own, "BiographyPageGamerTag", "BioSectionContent"));
                Assert.Equal(new[] { Resource.BioPage_BioPageTitle, Resource.BioPage_NameSectionTitle, Resource.BioPage_MottoSectionTitle, Resource.BioPage_LocationSectionTitle, Resource.BioPage_BioSectionTitle }, Phone.Texts(own, "BioPageTitle", "NameSectionTitle", "MottoSectionTitle", "LocationSectionTitle", "BioSectionTitle"));
            });

            await Phone.Open(() => Phone.Conductor.GoBack());
            PageBase friend = await Phone.Open(() => Phone.Conductor.NavigateToBiographyDetails("Coral Queen"));
            await Phone.Until(() => Phone.Texts(friend, "BioSectionContent")[0] == "Collector of rare achievements.", "the friend's biography is shown");
            await Phone.OnUI(() => Assert.Equal("Lisbon", Phone.Texts(friend, "LocationSectionContent")[0]));
        }

        [Fact]
        public async Task AnEditedProfileIsSavedAndShown()
        {
            await Phone.Start();
            BiographyPageViewModel biography = await Phone.Open<BiographyPageViewModel>(c => c.NavigateToBiographyDetails("GamesHubPlayer"));
            // The edit page takes the signed-in gamer as it is when opened, so the hub's profile load comes first.
            await Phone.Until(() => biography.Location == "Seattle" && EditBiographyPageViewModel.Gamer.Location == "Seattle", "the biography and the signed-in gamer are loaded");

            PageBase page = await Phone.Open(() => BiographyPageViewModel.NavigateToEditBiographyPage());
            EditBiographyPageViewModel edit = await Phone.OnUI(() => Assert.IsType<EditBiographyPageViewModel>(page.DataContext));
            // As a user does, the edit starts once the page has loaded, its own profile refresh included: the page, once it shows the
            // profile, has started that refresh (or found the profile fresh), which RefreshGamer(false) joins (or returns at once).
            await Phone.Until(() => edit.IsActive && edit.CurrentState == ViewModelState.ValidContentState && edit.Location == "Seattle", "the profile is shown");
            await Phone.OnUI(() => Container.Instance.ModelManagerService().ProfileManager.RefreshGamer(false));
            await Phone.OnUI(() =>
            {
                // The page shows whose profile it edits, and its Microsoft account text opens that page when tapped.
                Assert.Equal("GamesHubPlayer", Phone.Texts(page, "EditBiographyPageGamerTag")[0]);
                ((Button)((TextBlock)page.FindName("MicrosoftAccountSectionDescription")).Parent).PerformClick();
                Assert.Contains(new Uri("https://windowsphone.xbox.com/mobile/accountlinking?Gamertag=GamesHubPlayer"), WebBrowserTask.Opened);

                // A 22-character name typed in the page's box is counted against the app's limit.
                ((TextBox)page.FindName("NameSectionContent")).Text = "Harbour Lights Captain";
                Assert.Equal("22/129", Phone.Texts(page, "NameSectionCharacterCount")[0]);
                // A 22-character motto typed in its box stops at the profile's 21, which Save (the page's button) saves.
                var motto = (TextBox)page.FindName("MottoSectionContent");
                motto.Text = string.Empty;
                motto.PerformTyping("Pier track champion!!!");
                Assert.Equal("Pier track champion!!", motto.Text);
                edit.Location = "Tacoma";
                page.ApplicationBar.Buttons.Cast<ApplicationBarMenuItem>().Single(b => b.Text == Resource.AppBar_SaveIconText).PerformClick();
            });

            // Saving goes back to the biography, which shows what the service now holds.
            await Phone.Until(() => App.RootFrame.Content is GamesHub.View.BiographyPage, "the page goes back");
            await Phone.Until(() => biography.Motto == "Pier track champion!!" && biography.Location == "Tacoma", "the saved profile is shown");
            await Phone.OnUI(() => Assert.Equal("Harbour Lights Captain", Phone.Texts((PageBase)App.RootFrame.Content, "NameSectionContent")[0]));
            Assert.Contains("Tacoma", await Phone.AskServer("/uds-part.xboxlive.com/Profile.svc/profile?sectionFlags=5&friendsSectionFlags=0&gamerTag=GamesHubPlayer"));
        }

        [Fact]
        public async Task AParentallyControlledChildCannotEditPrivacySettings()
        {
            PageBase hub = await Phone.StartAt(GamesHub.Shell.PageUri.Main, gamertag: "Little Comet");
            MainViewModel main = await Phone.OnUI(() => Assert.IsType<MainViewModel>(hub.DataContext));
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "Little Comet" && EditBiographyPageViewModel.Gamer.IsParentallyControlled, "the signed-in child is loaded");
            await Phone.Open<BiographyPageViewModel>(c => c.NavigateToBiographyDetails("Little Comet"));

            PageBase page = await Phone.Open(() => BiographyPageViewModel.NavigateToEditBiographyPage());
            EditBiographyPageViewModel edit = await Phone.OnUI(() => Assert.IsType<EditBiographyPageViewModel>(page.DataContext));
            await Phone.Until(() => edit.IsActive && edit.CurrentState == ViewModelState.ValidContentState, "the profile is shown");
            await Phone.OnUI(() => Assert.False(((Button)((TextBlock)page.FindName("PrivacySettingsSectionDescription")).Parent).IsEnabled));
        }

        [Fact]
        public async Task SettingsShowTheAppVersion()
        {
            await Phone.Start();
            SettingsPageViewModel settings = await Phone.Open<SettingsPageViewModel>(c => MainViewModel.LaunchSettings(null, null));
            string version = typeof(App).Assembly.GetName().Version.ToString();
            await Phone.OnUI(() => Assert.Equal(string.Format(GamesHub.Resource.Resource.SettingsPage_VersionNumber, version), settings.VersionString));

            // The page shows the app's title and its own above the version.
            await Phone.OnUI(() => Assert.Equal(
                new[] { Resource.SettingsPage_GamesTitle, Resource.SettingsPage_Title, settings.VersionString },
                ((Panel)((PageBase)App.RootFrame.Content).FindName("LayoutRoot")).Children.OfType<TextBlock>().Select(t => t.Text)));
        }
    }
}
