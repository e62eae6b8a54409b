namespace XBoxVideo.Account.Tests
{
    using System.IO;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Enums;
    using Xunit;
    using static AccountFixture;

    /// <summary>
    /// Downloading an owned movie as its details page does once the licence step is past: the
    /// details view model's DownloadModel through the background download service into the
    /// user's download folder.
    /// </summary>
    [Collection("app")]
    public class DownloadTests
    {
        [Fact]
        public void Download_StartCancelThenDownloadAndRemove_WritesAndDeletesTheFile()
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
            Wait(() => download.Status == DownloadStatus.Downloaded);
            Assert.Equal(1 << 20, new FileInfo(download.ExternalFilePath).Length);
            Assert.Contains(download.OwnerId, download.ExternalFilePath);

            download.RemoveDownloadCommand.Execute(null);
            Assert.False(File.Exists(download.ExternalFilePath));
            Assert.DoesNotContain(download, Main.AppSettings.DownloadItems);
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
