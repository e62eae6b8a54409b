namespace XBoxVideo.Account.Tests
{
    using System.Linq;
    using Microsoft.Phone.Shell;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Enums;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Downloads as the details page starts them: its download button asks for the title's
    /// offline licence first, which the licensing stand-in refuses; and the active downloads page
    /// from the home page's menu.
    /// </summary>
    [Collection("app")]
    public class DownloadTests
    {
        [Fact]
        public void Download_FromTheDetailsPage_EndsAtTheRefusedLicence()
        {
            var episode = OwnLowWater();
            Assert.True(episode.IsDownloadable);
            var page = Open(() => Main.AddServiceAndNavigate(Main.ServiceFactory.GetService(string.Format(ServiceRequestIds.EpisodeDetailsRequest, LowWater))));
            Assert.IsType<EpisodeDetailsView>(page.View);

            ApplicationBarIconButton download = null;
            Wait(() => (download = page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == Main.GetStringResource("WP8_VIDEO_DownloadText"))) != null);
            Main.Dispatcher.BeginInvoke(() => download.PerformClick());

            ShownMessage(Main.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
            Assert.Empty(Main.AppSettings.DownloadItems);
            Assert.Equal(DownloadStatus.None, episode.DownloadData.Status);
        }

        [Fact]
        public void ActiveDownloads_OpenFromTheHomeMenu()
        {
            var page = Menu(FirstPage(), "downloads");

            Assert.IsType<DownloadsPage>(page.View);
            Assert.IsType<DownloadsCollection>(page.View.DataContext);
        }
    }
}
