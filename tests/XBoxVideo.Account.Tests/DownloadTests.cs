namespace XBoxVideo.Account.Tests
{
    using System.IO;
    using System.Threading;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Enums;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Downloading an owned movie as its details page does once the licence step is past: the
    /// details view model's DownloadModel through the background download service into the
    /// user's download folder.
    /// </summary>
    [Collection("app")]
    public class DownloadTests
    {
        [Fact]
        public void Download_StartCancelThenPauseResumeAndRemove_WritesAndDeletesTheFile()
        {
            SignIn();
            var request = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "81269b36-1b18-53b5-8ca8-abaae0ecc993"), null) { VideoId = "81269b36-1b18-53b5-8ca8-abaae0ecc993" };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var details = (MovieDetailsViewModel)request.Result;
            details.UpdatePurchaseHistoryUIState();
            Assert.True(details.IsDownloadable);

            var cancelled = Start(details);
            Wait(() => cancelled.DownloadProgress > 0);
            cancelled.CancelDownloadCommand.Execute(null);
            Assert.Equal(DownloadStatus.Cancelled, cancelled.Status);
            Assert.False(File.Exists(cancelled.ExternalFilePath));
            Assert.DoesNotContain(cancelled, Main.AppSettings.DownloadItems);

            details.DownloadData = null;
            var download = Start(details);
            Wait(() => download.DownloadProgress > 0);
            bool stopped = false;
            download.ItemDownloadCompleted += (sender, e) => stopped = true;
            download.PauseDownloadCommand.Execute(null);
            Thread.Sleep(2000);
            Assert.True(stopped);
            Assert.Equal(DownloadStatus.Paused, download.Status);
            download.ResumeDownloadCommand.Execute(null);
            Wait(() => download.Status == DownloadStatus.Downloaded);
            Assert.Equal(1 << 20, new FileInfo(download.ExternalFilePath).Length);
            Assert.Contains(download.OwnerId, download.ExternalFilePath);

            download.RemoveDownloadCommand.Execute(null);
            Assert.False(File.Exists(download.ExternalFilePath));
            Assert.DoesNotContain(download, Main.AppSettings.DownloadItems);
        }

        [Fact]
        public void RemoveFromCollection_HidesTheOwnedMovie()
        {
            SignIn();
            var request = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "81269b36-1b18-53b5-8ca8-abaae0ecc993"), null) { VideoId = "81269b36-1b18-53b5-8ca8-abaae0ecc993" };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var details = (MovieDetailsViewModel)request.Result;
            Assert.True(details.IsActiveInCollection);

            details.DownloadData.PopulateBasicDetails(details);
            details.DownloadData.RemoveFromCollectionCommand.Execute(null);
            Assert.False(details.IsActiveInCollection);
            SignOut();
        }

        private static DownloadModel Start(MovieDetailsViewModel details)
        {
            var download = details.DownloadData;
            download.PopulateBasicDetails(details);
            download.StartDownloadCommand.Execute(null);
            Wait(() => Main.AppSettings.DownloadItems.Contains(download));
            return download;
        }
    }
}
