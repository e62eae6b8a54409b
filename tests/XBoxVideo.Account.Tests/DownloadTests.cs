namespace XBoxVideo.Account.Tests
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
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
            // Owned and free (in both formats): neither buy nor the quality switch is offered.
            Wait(() => OnUI(() => ((Button)page.View.FindName("BuyButton")).Visibility == Visibility.Collapsed && ((ToggleButton)page.View.FindName("ToggleQuality")).Visibility == Visibility.Collapsed));

            ApplicationBarIconButton download = null;
            Wait(() => (download = page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == Main.GetStringResource("WP8_VIDEO_DownloadText"))) != null);
            Main.Dispatcher.BeginInvoke(() => download.PerformClick());

            ShownMessage(Main.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
            Assert.Empty(Main.AppSettings.DownloadItems);
            Assert.Equal(DownloadStatus.None, episode.DownloadData.Status);
        }

        [Fact]
        public void ActiveDownloads_OpenFromTheHomeMenu_ShowTheWaitingDownload_AndCancelAllEndsIt()
        {
            // The phone's part: a download of the owned episode, queued until Wi-Fi, is among the app's
            // stored downloads (the refused licence keeps a details page from starting one here).
            var waiting = new DownloadModel { DownloadProgress = 40 };
            waiting.PopulateBasicDetails(OwnLowWater());
            waiting.Status = DownloadStatus.WaitingForWiFi;
            Main.AppSettings.DownloadItems.Add(waiting);
            var page = Menu(FirstPage(), Main.GetStringResource("WP8_VIDEO_DownloadsText"));

            Assert.IsType<DownloadsPage>(page.View);
            Assert.IsType<DownloadsCollection>(page.View.DataContext);
            var list = (FrameworkElement)page.View.FindName("DownloadsLongListSelector");
            var cancelBar = (FrameworkElement)page.View.FindName("CancelDownloadsGrid");
            Wait(() => OnUI(() => Texts(list).Count) > 0);
            Assert.Equal(new[] { "S1: Ep. 1 - Low Water", "WaitingForWiFi" }, OnUI(() => Texts(list)));
            Assert.Equal(40, OnUI(() => Find<ProgressBar>(list).Single().Value));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_CancelAllText") }, OnUI(() => Texts(cancelBar)));

            OnUI(() => Find<Button>(cancelBar).Single().PerformClick());
            Wait(() => OnUI(() => cancelBar.Visibility) == Visibility.Collapsed);
            Assert.Empty(OnUI(() => Texts(list)));
            Assert.DoesNotContain(waiting, Main.AppSettings.DownloadItems);
        }
    }
}
