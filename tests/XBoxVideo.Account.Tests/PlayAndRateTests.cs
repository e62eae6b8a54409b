namespace XBoxVideo.Account.Tests
{
    using System;
    using System.IO;
    using System.Linq;
    using DaldaVan.ViewModel;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.ViewModel.Helpers;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Playing, rating, feedback and the video hub's history, from the view models their pages
    /// use through the delivery, ratings and telemetry stand-ins.
    /// </summary>
    [Collection("app")]
    public class PlayAndRateTests
    {
        [Fact]
        public void Play_OwnedEpisode_AssetLocationIsRefused_AndTheDetailsShowWhy()
        {
            SignIn();
            const string Launch = "c2153c57-83ea-544a-8725-aaa28449398b";
            var request = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, Launch), "Launch") { MediaId = Launch };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var episode = (EpisodeDetailsViewModel)request.Result;

            episode.UpdatePurchaseHistoryUIState();
            Wait(() => episode.IsAssetLocationCompleted);

            Assert.Null(episode.StreamLocationInfo);
            Assert.StartsWith("403", episode.AssetLocationError);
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
        public void Feedback_IsSentAsThreeTelemetryRecordsOfOneSubmission()
        {
            SignIn();
            var feedback = new FeedbackViewModel { IsLiked = true, Comments = "Clear picture" };

            feedback.SubmitCommand.Execute(null);
            Wait(() => StandInServer.TelemetryEvents().Any(e => e.EndsWith("|Response:Clear picture")));
            string comment = StandInServer.TelemetryEvents().First(e => e.EndsWith("|Response:Clear picture"));
            string submission = comment.Substring(comment.IndexOf("|SurveyResponseId:"), 55);
            Wait(() => StandInServer.TelemetryEvents().Count(e => e.Contains(submission)) == 3);

            var responses = StandInServer.TelemetryEvents().Where(e => e.Contains(submission)).Select(e => e.Substring(e.LastIndexOf("|Response:") + 10));
            Assert.Equal(new[] { "Clear picture", "Like", feedback.SelectedCategory }, responses.OrderBy(r => r));
        }

        [Fact]
        public void VideoHub_APlayedVideoIsListed_AndReopensInThePlayer()
        {
            string file = Path.Combine(Path.GetTempPath(), "hub-" + Guid.NewGuid().ToString("N") + ".mp4");
            var played = new PlayBack
            {
                Id = file,
                DisplayName = "Beach day",
                Name = "Beach day",
                MediaType = VideoType.LocalVideo,
                OfflineUrl = file,
                DurationinSeconds = 42,
                WideTileImage = new BrataLio.ViewModel.IsolatedImage(null, Main.Placeholders["PreviewVideoSmall"], true, true) { CacheFileName = "hub_Wide" },
            };
            played.UpdateMusicHubData();

            new MusicHubModel { Id = file }.NavigateToPlayer();

            var player = (PlayerRequest)Main.ServiceFactory.GetService(string.Format(ServiceRequestIds.PlayerRequest, file));
            var reopened = (PlayBack)player.Result;
            Assert.Equal(file, reopened.OfflineUrl);
            Assert.Equal("Beach day", reopened.Name);
            Assert.Equal(42, reopened.DurationinSeconds);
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
