namespace XBoxVideo.Account.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows.Controls;
    using DaldaVan.ViewModel;
    using Microsoft.PlayerFramework;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Helpers;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Playing (a personal video from the home page; an owned episode from the video hub's
    /// history, whose licence is refused), rating, and feedback from the home page's menu,
    /// through the licensing, ratings and telemetry stand-ins.
    /// </summary>
    [Collection("app")]
    public class PlayAndRateTests
    {
        [Fact]
        public void PersonalVideo_TappedOnTheHomePage_PlaysAndBackLeavesThePlayer()
        {
            // The phone's part: a video the user took is in the phone's videos library.
            string file = Path.Combine(Windows.Storage.KnownFolders.VideosLibrary.Path, "Beach day.mp4");
            File.WriteAllBytes(file, new byte[4096]);
            var home = FirstPage();
            PersonalVideo video = null;
            Wait(() => Main.HomeViewModel.PersonalVideos != null && (video = Main.HomeViewModel.PersonalVideos.Collection.FirstOrDefault(v => v.LocalVideoUrl == file)) != null);

            var page = Open(() => ((ListBox)home.View.FindName("PersonalVideolist")).SelectedItem = video);

            var player = ((PlayerPage)page.View).Player;
            Wait(() => player.PlayerState == PlayerState.Started);
            Assert.Equal(file, player.Source.LocalPath);

            // Back leaves the player (its repeat list has the app's texts).
            Assert.IsType<HomePage>(Open(() => ((XBoxVideo.WP.App)System.Windows.Application.Current).RootFrame.GoBack()).View);
        }

        [Fact]
        public void VideoHub_AnOwnedEpisodeWithoutALicence_FailsInThePlayer_WhichSaysWhy()
        {
            var episode = OwnLowWater();
            // What the player page wrote when the episode was streamed before.
            new PlayBack
            {
                Id = episode.Id,
                MediaId = episode.MediaId,
                DisplayName = "Low Water",
                Name = "Low Water",
                MediaType = VideoType.VideoMarketplaceEpisode,
                PlaybackType = PlaybackType.Stream,
                PlayerSource = new Uri("https://musicdelivery-ssl.xboxlive.com/stream/" + episode.MediaId),
                IsPurchased = true,
                WideTileImage = new BrataLio.ViewModel.IsolatedImage(null, Main.Placeholders["PreviewVideoSmall"], true, true) { CacheFileName = "hub_Wide" },
            }.UpdateMusicHubData();

            // The phone's part: the user taps the history item, which starts the app on its first page with the item's context.
            FirstPage("?Id=" + episode.Id);

            Wait(() => CurrentPage.View is PlayerPage);
            var player = ((PlayerPage)CurrentPage.View).Player;
            ShownMessage(Main.GetStringResource("WP8_VIDEO_FailedLicenseText"));
            Wait(() => player.PlayerState == PlayerState.Failed);
            Assert.True(((LicenseAcquirerMDS)player.LicenseAcquirer).WasRequested);
        }

        [Fact]
        public void Rate_AMovie_AndReadTheRatingBack()
        {
            SignIn();
            var movie = Details("4fed0e00-96c7-5e49-b262-1e578d9a97fc");
            Assert.False(movie.IsUserRated);

            RatingHelper.AddRating(4, movie.MediaId, "Movie").Wait();
            Main.RatingHistory.Clear(); // read it back from the service, not the local history
            movie = Details("4fed0e00-96c7-5e49-b262-1e578d9a97fc");
            Wait(() => movie.IsUserRated);

            Assert.Equal(4, movie.AverageRating);
            Assert.False(string.IsNullOrEmpty(Main.SyncToken));
        }

        [Fact]
        public void Feedback_FromTheHomeMenu_IsSentAsThreeTelemetryRecordsOfOneSubmission()
        {
            SignIn();
            var page = Menu(FirstPage(), "feedback");
            var feedback = (FeedbackViewModel)page.View.DataContext;
            feedback.IsLiked = true;
            feedback.Comments = "Clear picture";

            feedback.SubmitCommand.Execute(null);
            Wait(() => StandInServer.TelemetryEvents().Any(e => e.EndsWith("|Response:Clear picture")));
            string comment = StandInServer.TelemetryEvents().First(e => e.EndsWith("|Response:Clear picture"));
            string submission = comment.Substring(comment.IndexOf("|SurveyResponseId:"), 55);
            Wait(() => StandInServer.TelemetryEvents().Count(e => e.Contains(submission)) == 3);

            var responses = StandInServer.TelemetryEvents().Where(e => e.Contains(submission)).Select(e => e.Substring(e.LastIndexOf("|Response:") + 10));
            Assert.Equal(new[] { "Clear picture", "Like", feedback.SelectedCategory }, responses.OrderBy(r => r));
        }

        private static MovieDetailsViewModel Details(string id)
        {
            var request = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, id), null) { VideoId = id };
            Main.ServiceFactory.AddService(request);
            Run(request);
            return (MovieDetailsViewModel)request.Result;
        }
    }
}
