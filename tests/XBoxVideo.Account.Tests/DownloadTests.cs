namespace XBoxVideo.Account.Tests
{
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.BTService;
    using XBoxVideo.ViewModel.Enums;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Downloads as the details page starts them: its download button asks for the title's
    /// offline licence first, which the licensing stand-in refuses, and the page reopened cancels
    /// its running download, which another account's page does not offer; and the active downloads
    /// page from the home page's menu.
    /// </summary>
    [Collection("app")]
    public class DownloadTests
    {
        [Fact]
        public void Download_FromTheDetailsPage_EndsAtTheRefusedLicence_AndCancelOnTheReopenedPageEndsARunningOne()
        {
            var episode = OwnLowWater();
            Assert.True(episode.IsDownloadable);
            var page = Open(() => Main.AddServiceAndNavigate(Main.ServiceFactory.GetService(string.Format(ServiceRequestIds.EpisodeDetailsRequest, LowWater))));
            Assert.IsType<EpisodeDetailsView>(page.View);
            // Owned and free (in both formats): neither buy nor the quality switch is offered.
            Wait(() => OnUI(() => ((Button)page.View.FindName("BuyButton")).Visibility == Visibility.Collapsed && ((ToggleButton)page.View.FindName("ToggleQuality")).Visibility == Visibility.Collapsed));

            ApplicationBarIconButton download = BarButton(page, Main.GetStringResource("WP8_VIDEO_DownloadText"));
            Main.Dispatcher.BeginInvoke(() => download.PerformClick());

            ShownMessage(Main.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
            Assert.Empty(Main.AppSettings.DownloadItems);
            Assert.Equal(DownloadStatus.None, episode.DownloadData.Status);

            // The phone's part: the page's download runs, as the page starts it once the licence is had (the licence
            // stand-in refuses it), held by the transfer stand-in after a chunk, as a slow network holds it.
            var service = (BlueBTService)MainViewModel.BackgroundDownload;
            var running = episode.DownloadData;
            running.PopulateBasicDetails(episode);
            OnUI(() => running.StartDownloadCommand.Execute(null));
            Wait(() =>
            {
                var transfer = service.GetDownloadInstance(running.Guid);
                transfer?.Pause();
                return transfer != null;
            });
            Assert.True(System.IO.File.Exists(running.ExternalFilePath));

            // Another account on the phone, signing in and out on the home page: Fresh Newcomer owns the episode too, and its
            // page, on the details the app kept from his (not her order's fresh ones), offers her Download, not his Cancel.
            BackHome();
            var details = Main.ServiceFactory.GetService(string.Format(ServiceRequestIds.EpisodeDetailsRequest, LowWater));
            AsNewcomer(() =>
            {
                OwnLowWater();
                page = Open(() => Main.AddServiceAndNavigate(details));
                BarButton(page, Main.GetStringResource("WP8_VIDEO_PinText"));
                var bar = OnUI(() => page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().Select(b => b.Text).ToList());
                Assert.Contains(Main.GetStringResource("WP8_VIDEO_DownloadText"), bar);
                Assert.DoesNotContain(Main.GetStringResource("WP8_VIDEO_CancelText"), bar);
                BackHome();
            });

            // Back as Harbour Viewer and reopened from the collection (its series, then the episode) right after her, the
            // page holds his download: its Cancel ends the transfer, unlists the download and deletes the partial file.
            HomePage home = BackHome();
            var collection = Open(() => Tap(home, "CollectionButton"));
            LongListSelector list = null;
            Wait(() => (list = OnUI(() => Find<LongListSelector>(collection.View).FirstOrDefault(l => l.Items.Cast<Video>().Any(v => v.Name == "Harbour Patrol")))) != null);
            var series = Open(() => list.SelectedItem = list.Items.Cast<Video>().First(v => v.Name == "Harbour Patrol"));
            var episodes = (LongListSelector)series.View.FindName("EpisodesList");
            Wait(() => OnUI(() => episodes.Items.Cast<Episode>().Any(e => e.EpisodeName == "Low Water")));
            page = Open(() => episodes.SelectedItem = episodes.Items.Cast<Episode>().First(e => e.EpisodeName == "Low Water"));
            ApplicationBarIconButton cancel = BarButton(page, Main.GetStringResource("WP8_VIDEO_CancelText"));
            OnUI(() => cancel.PerformClick());
            Wait(() => service.ActiveDownloads == 0);
            Assert.DoesNotContain(running, Main.AppSettings.DownloadItems);
            Assert.False(System.IO.File.Exists(running.ExternalFilePath));
            PinAndUnpin(page);

            // Opened first in a run (a new request, its details held on their way), the owned episode's bar shows Pin once they come.
            string id = string.Format(ServiceRequestIds.EpisodeDetailsRequest, LowWater);
            Main.ServiceFactory.AddService(new EpisodeDetailsRequest(id, null) { MediaId = LowWater });
            var slow = new System.Threading.Tasks.TaskCompletionSource<bool>();
            StandInServer.Hold("/eds.xboxlive.com", slow.Task);
            try
            {
                page = Open(() => Main.AddServiceAndNavigate(Main.ServiceFactory.GetService(id)));
            }
            finally
            {
                slow.SetResult(true);
            }

            BarButton(page, Main.GetStringResource("WP8_VIDEO_PinText"));
        }

        [Fact]
        public void ActiveDownloads_OpenFromTheHomeMenu_ShowTheWaitingDownload_AndCancelAllEndsIt()
        {
            // The phone's part: downloads of the owned episode, one queued until Wi-Fi and one waiting, are among
            // the app's stored downloads (the refused licence keeps a details page from starting one here).
            var waiting = new DownloadModel { DownloadProgress = 40 };
            waiting.PopulateBasicDetails(OwnLowWater());
            waiting.Status = DownloadStatus.WaitingForWiFi;
            Main.AppSettings.DownloadItems.Add(waiting);
            var queued = new DownloadModel();
            queued.PopulateBasicDetails(OwnLowWater());
            queued.Status = DownloadStatus.Waiting;
            Main.AppSettings.DownloadItems.Add(queued);
            var page = Menu(FirstPage(), Main.GetStringResource("WP8_VIDEO_DownloadsText"));

            Assert.IsType<DownloadsPage>(page.View);
            Assert.IsType<DownloadsCollection>(page.View.DataContext);
            var list = (FrameworkElement)page.View.FindName("DownloadsLongListSelector");
            var cancelBar = (FrameworkElement)page.View.FindName("CancelDownloadsGrid");
            Wait(() => OnUI(() => Texts(list).Count) > 0);
            Assert.Equal(new[] { "S1: Ep. 1 - Low Water", "WaitingForWiFi", "S1: Ep. 1 - Low Water", "Waiting" }, OnUI(() => Texts(list)));
            Assert.Equal(40, OnUI(() => Find<ProgressBar>(list).First().Value));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_CancelAllText") }, OnUI(() => Texts(cancelBar)));

            // A long press on the waiting row opens its menu; its one item cancels that download alone.
            var menu = OnUI(() =>
            {
                var row = Find<Grid>(list).Single(g => g.DataContext == queued);
                row.PerformHold();
                return ContextMenuService.GetContextMenu(row);
            });
            Assert.True(OnUI(() => menu.IsOpen));
            var cancel = Assert.IsType<MenuItem>(Assert.Single(menu.Items));
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_CancelDownloadText"), OnUI(() => cancel.Header));
            OnUI(() => cancel.PerformClick());
            Wait(() => OnUI(() => Texts(list)).Contains("Cancelled"));
            Assert.Equal(new[] { "S1: Ep. 1 - Low Water", "WaitingForWiFi", "S1: Ep. 1 - Low Water", "Cancelled" }, OnUI(() => Texts(list)));
            Assert.DoesNotContain(queued, Main.AppSettings.DownloadItems);
            Assert.Contains(waiting, Main.AppSettings.DownloadItems);

            OnUI(() => Find<Button>(cancelBar).Single().PerformClick());
            Wait(() => OnUI(() => cancelBar.Visibility) == Visibility.Collapsed);
            Assert.Empty(OnUI(() => Texts(list)));
            Assert.DoesNotContain(waiting, Main.AppSettings.DownloadItems);

            // Another account's Cancel all: Harbour Viewer's download runs (paused), he signs out and Fresh Newcomer
            // signs in, whose downloads page neither lists nor counts it, and whose Cancel all leaves it alone.
            var service = (BlueBTService)MainViewModel.BackgroundDownload;
            var running = new DownloadModel();
            running.PopulateBasicDetails(OwnLowWater());
            OnUI(() => running.StartDownloadCommand.Execute(null));
            // Paused on the UI thread as soon as it runs there, before the short file completes.
            Wait(() => OnUI(() =>
            {
                if (running.Status == DownloadStatus.Downloading)
                {
                    running.PauseDownloadCommand.Execute(null);
                }

                return running.Status == DownloadStatus.Paused;
            }));
            AsNewcomer(() =>
            {
                page = Menu(FirstPage(), Main.GetStringResource("WP8_VIDEO_DownloadsText"));
                list = (FrameworkElement)page.View.FindName("DownloadsLongListSelector");
                cancelBar = (FrameworkElement)page.View.FindName("CancelDownloadsGrid");
                Assert.Empty(OnUI(() => Texts(list)));
                Assert.Equal(0, service.ActiveDownloads);
                OnUI(() => Find<Button>(cancelBar).Single().PerformClick());
                Wait(() => OnUI(() => cancelBar.Visibility) == Visibility.Collapsed);
                Assert.Contains(running, Main.AppSettings.DownloadItems);
            });

            // Back as Harbour Viewer, his download is still his; he cancels it.
            Assert.Equal(1, service.ActiveDownloads);
            OnUI(() => running.CancelDownloadCommand.Execute(null));
            Wait(() => service.ActiveDownloads == 0);
            Assert.DoesNotContain(running, Main.AppSettings.DownloadItems);
        }
    }
}
