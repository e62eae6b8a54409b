/*
 * Two tests check the message box texts, recorded in Guide.Shown, that a refresh and a profile
 * save give: one with the network turned off through DeviceNetworkInformation, one with the
 * profile service failing through StandInServer.FailNext. In both, the edit page stays open after
 * the failed save.
 */
namespace GamesHub.Jobs.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Resource;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Net.NetworkInformation;
    using Microsoft.Xna.Framework.GamerServices;
    using ServiceStandIn;
    using Xunit;

    /// <summary>
    /// What the view models tell the user when the phone has no network or a service fails: a
    /// refresh (GamesHubViewModelBase.ManualRefreshCommand) and a profile save
    /// (EditBiographyPageViewModel.SaveChanges).
    /// </summary>
    public class ErrorJobs
    {
        [Fact]
        public async Task WithoutANetworkARefreshAndASaveSaySoAndTheEditStays()
        {
            MainViewModel main = await Phone.Start();
            await Phone.Until(() => main.SocialViewModel.CurrentGamer?.GamerTag == "GamesHubPlayer", "the gamer is loaded");
            EditBiographyPageViewModel edit = await Phone.Open<EditBiographyPageViewModel>(c => c.NavigateToEditBiography());
            await Phone.Until(() => edit.Location == "Seattle", "the profile is ready to edit");
            // The network goes off only after the profile is loaded, so the edit has data to
            // change.
            DeviceNetworkInformation.SetNetworkAvailable(false);

            await Phone.OnUI(() =>
            {
                edit.Location = "Tacoma";
                edit.SaveChanges();
            });
            // The save is expected to report the missing network instead of going back to the
            // biography.
            await Phone.Until(() => Guide.Shown.Contains(Resource.NetworkUnavailableNotification), "the save says there is no network");

            // Refresh is tapped once that box is closed.
            await Phone.Until(
                () =>
                {
                    // Until polls: the refresh runs only while no box is shown, and is retried on
                    // each poll until a second network message appears, one from the save and one
                    // from the refresh.
                    if (!Guide.IsVisible)
                    {
                        edit.ManualRefreshCommand.Execute(null);
                    }

                    return Guide.Shown.Count(text => text == Resource.NetworkUnavailableNotification) == 2;
                },
                "the refresh says so too");
            await Phone.OnUI(() => Assert.IsType<EditBiographyPage>(App.RootFrame.Content));
            // Asking the server directly shows the failed save left the stored location unchanged.
            Assert.Contains("Seattle", await Phone.AskServer("/uds-part.xboxlive.com/Profile.svc/profile?sectionFlags=5&friendsSectionFlags=0&gamerTag=GamesHubPlayer"));
        }

        [Fact]
        public async Task AFailingServiceIsReportedOnRefreshAndOnSave()
        {
            await Phone.Start();
            ProfilePageViewModel profile = await Phone.Open<ProfilePageViewModel>(c => c.NavigateToProfile());
            await Phone.Until(() => profile.CurrentGamer?.GamerTag == "GamesHubPlayer", "the profile is loaded");
            // Set before the refresh; the test expects both the refresh and the later save to meet
            // the failure.
            StandInServer.FailNext("/uds-part.xboxlive.com/profile.svc", 100);

            await Phone.OnUI(() => profile.ManualRefreshCommand.Execute(null));
            await Phone.Until(() => Guide.Shown.Contains(Resource.Error_Refresh_Generic), "the refresh failure is reported");

            EditBiographyPageViewModel edit = await Phone.Open<EditBiographyPageViewModel>(c => profile.NavigateToEditProfile.Execute(null));
            await Phone.Until(() => edit.Location == "Seattle", "the profile is ready to edit");
            await Phone.OnUI(() =>
            {
                edit.Location = "Tacoma";
                edit.SaveChanges();
            });
            await Phone.Until(() => Guide.Shown.Contains(Resource.EditBiographyPage_UpdateFailedMsgDesc), "the save failure is reported");
            // A failed save keeps the user on the edit page.
            await Phone.OnUI(() => Assert.IsType<EditBiographyPage>(App.RootFrame.Content));
        }
    }
}
