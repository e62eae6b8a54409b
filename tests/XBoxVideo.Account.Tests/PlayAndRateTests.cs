namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using DaldaVan.ViewModel;
    using Microsoft.Devices;
    using Microsoft.Phone.Controls;
    using Microsoft.PlayerFramework;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP.UserControls;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Playing (a personal video from the home page; an owned episode from the video hub's
    /// history, started signed out, whose licence is refused or whose sign-in fails or stops for the terms; an item the app
    /// no longer keeps opens home), rating on the movie details page,
    /// and feedback from the home page's menu, through the licensing, ratings and telemetry stand-ins.
    /// </summary>
    [Collection("app")]
    public class PlayAndRateTests
    {
        [Fact]
        public void PersonalVideo_TappedOnTheHomePage_PlaysAndBackLeavesThePlayer_AndItsVideoHubItemPlaysItAgain()
        {
            // The phone's part: a video the user took is in the phone's videos library; no one is signed in.
            string file = Path.Combine(Windows.Storage.KnownFolders.VideosLibrary.Path, "Beach day.mp4");
            File.WriteAllBytes(file, new byte[4096]);
            SignOut();
            int errors = UIErrors.Count;
            var home = FirstPage();
            PersonalVideo video = null;
            Wait(() => Main.HomeViewModel.PersonalVideos != null && (video = Main.HomeViewModel.PersonalVideos.Collection.FirstOrDefault(v => v.LocalVideoUrl == file)) != null);
            Wait(() => OnUI(() => Texts(home.View.FindName("PersonalVideolist"))).Contains("Beach day"));

            var page = Open(() => ((ListBox)home.View.FindName("PersonalVideolist")).SelectedItem = video);

            var player = ((PlayerPage)page.View).Player;
            Wait(() => player.PlayerState == PlayerState.Started);
            Assert.Equal(file, player.Source.LocalPath);
            Assert.False(OnUI(() => ((Button)page.View.FindName("InfoButton")).IsEnabled));

            // Playing put the video in the phone's video hub, now playing.
            MediaHistoryItem played = null;
            Wait(() => (played = MediaHistory.Instance.NowPlaying) != null && played.PlayerContext["Id"] == file);
            Assert.Equal("Beach day", played.Title);

            // Back leaves the player (its repeat list has the app's texts).
            Assert.IsType<HomePage>(Open(() => ((XBoxVideo.WP.App)System.Windows.Application.Current).RootFrame.GoBack()).View);

            // The phone's part: the user taps the hub's item, which starts the app with the item's context; it plays the video again.
            Assert.IsType<MusicHubLandingPage>(FirstPage("?Id=" + Uri.EscapeDataString(played.PlayerContext["Id"])).View);
            var again = ((PlayerPage)Next().View).Player;
            Wait(() => again.PlayerState == PlayerState.Started);
            Assert.Equal(file, again.Source.LocalPath);
            Assert.Equal(errors, UIErrors.Count);
            BackHome();
        }

        [Theory]
        [InlineData("viewer@example.com", "stand-in-pass-1", true)]
        [InlineData("viewer@example.com", "not-the-password", false)]
        [InlineData("newcomer@example.com", "stand-in-pass-2", true)]
        public void VideoHub_SignedOut_AnOwnedEpisodeWithoutALicence_SignsIn_OrFailsTo_AndFailsInThePlayer_WhichSaysWhy(string login, string password, bool signedIn)
        {
            // The newcomer has not accepted the terms (as the data file seeds them).
            SignOut();
            StandInServer.Reset();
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
            }.UpdateMusicHubData();

            // The phone's part: the signed-out user taps the history item, which starts the app on its first page with the item's context.
            // The sign-in it starts goes through, or ends without a user (a wrong password), or stops for the terms page of an account
            // that has not accepted them; either way the player says once why it stops.
            SignOut();
            StandInServer.SetKeyboardLogin(login, password);
            string failed = Main.GetStringResource("WP8_VIDEO_FailedLicenseText");
            var frame = ((XBoxVideo.WP.App)Application.Current).RootFrame;
            int? boxesWhenTermsOpen = null;
            NavigatedEventHandler terms = (sender, e) =>
            {
                if (e.Uri.OriginalString.EndsWith(ServiceRequestIds.AcceptTOSRequest))
                {
                    lock (MessageBox.Shown)
                    {
                        boxesWhenTermsOpen = MessageBox.Shown.Count(m => m == failed);
                    }
                }
            };
            frame.Navigated += terms;
            try
            {
                FirstPage("?Id=" + episode.Id);

                ShownMessage(failed);
                var page = Shows<PlayerPage>();
                var player = OnUI(() => page.Player);
                Wait(() => player.PlayerState == PlayerState.Failed && PurchaseHistoryHelper.IsDownloadCompleted == signedIn);
                Assert.True(((LicenseAcquirerMDS)player.LicenseAcquirer).WasRequested);
                Assert.True(OnUI(() => ((Button)page.FindName("InfoButton")).IsEnabled));
                Assert.Equal(signedIn, Main.IsAuthenticated);
                Assert.Single(OnUI(() => MessageBox.Shown.ToList()), failed);

                // The newcomer's terms page opened before any answer (its flow accepts the terms and signs in).
                Assert.Equal(login.StartsWith("newcomer") ? 0 : (int?)null, boxesWhenTermsOpen);
            }
            finally
            {
                frame.Navigated -= terms;
                SignOut();
                StandInServer.Reset();
            }
        }

        [Fact]
        public void TVDetails_AnOwnedEpisodeWithAResumePoint_SeasonTappedAsItsDetailsArrive_StaysUp()
        {
            var episode = OwnLowWater();
            // What the player page wrote when the viewer left Low Water ten minutes in.
            var played = new PlayBack { Id = episode.Id, MediaId = episode.MediaId, MediaType = VideoType.VideoMarketplaceEpisode, IsPurchased = true, DurationinSeconds = 2640 };
            played.WriteToPlaybackHistory(TimeSpan.FromMinutes(10), false);
            int errors = UIErrors.Count;
            var slow = new TaskCompletionSource<bool>();
            var busy = new ManualResetEventSlim();
            try
            {
                // The owned series, from the home page's collection: season 1, with the episode to resume.
                var collection = ((Panorama)BackHome().FindName("MainPano")).Items[0];
                Wait(() => OnUI(() => Shown(collection)).Contains("Harbour Patrol"));
                var owned = OnUI(() => Find<LongListSelector>((DependencyObject)collection).First(l => l.Items.Cast<Video>().Any(v => v.Name == "Harbour Patrol")));
                BasePage page = Open(() => owned.SelectedItem = owned.Items.Cast<Video>().First(v => v.Name == "Harbour Patrol"));
                var tv = (TVDetailsViewModel)page.Service.Result;
                var seasons = (ListBox)page.View.FindName("SeasonsList");
                var episodes = (LongListSelector)page.View.FindName("EpisodesList");
                Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy && OnUI(() => episodes.Items.Count) == 4);

                // Season 1 tapped on a slow network: its episodes come, the details of the episode to resume are on their way.
                StandInServer.Hold("/eds.xboxlive.com/media/en-us/details", slow.Task);
                SeasonDetails shown = tv.SelectedSeason;
                OnUI(() => seasons.SelectedIndex = 0);
                Wait(() => tv.SelectedSeason != shown && tv.IsSeasonDetailsLoaded && tv.SelectedSeason.Episodes.Count == 4);
                Episode resume = tv.RecentlyPlayedEpisode;
                Assert.Equal("Low Water", resume.Name);
                var contents = resume.ProviderContents;

                // The phone's part: the UI thread is busy when the user taps season 2 and the details come in.
                Main.Dispatcher.BeginInvoke(() => busy.Wait());
                Main.Dispatcher.BeginInvoke(() => seasons.SelectedIndex = 1);
                slow.SetResult(true);
                // (Not Wait: it would wait for the busy UI thread too.)
                Assert.True(SpinWait.SpinUntil(() => resume.ProviderContents != contents, TimeSpan.FromSeconds(20)), "the details did not come");
                busy.Set();

                Wait(() => tv.IsSeasonDetailsLoaded && !Main.IsAppBusy && tv.SelectedSeason.SeasonNumber == 2 && OnUI(() => episodes.Items.Count) > 0);
                Assert.True(errors == UIErrors.Count, string.Join("\n", UIErrors.Skip(errors)));

                // Back on season 1 (where the series opens next), the episode to resume is named with its season and number.
                OnUI(() => seasons.SelectedIndex = 0);
                Wait(() => tv.SelectedSeason.SeasonNumber == 1 && tv.RecentlyPlayedEpisode?.Name == "S1: Ep. 1 - Low Water");
            }
            finally
            {
                busy.Set();
                slow.TrySetResult(true);
                played.WriteToPlaybackHistory(TimeSpan.Zero, true);
            }
        }

        [Fact]
        public void VideoHub_AnItemTheAppNoLongerKeeps_OpensHome()
        {
            // The phone's hub still lists an item whose entry the app dropped (it keeps the last 25).
            int errors = UIErrors.Count;
            FirstPage("?Id=" + Guid.NewGuid());
            Assert.IsType<HomePage>(Next().View);
            Assert.Equal(errors, UIErrors.Count);
            Assert.False(Main.IsOverlayOpen);
        }

        [Fact]
        public void Rate_AMovieWithItsDetailsPagesRatingButtons_AndReadTheRatingBack()
        {
            SignIn();
            HomePage home = BackHome();
            BasePage page = Open(() => TapVideo(home, "Iron Meadow"));
            var movie = (MovieDetailsViewModel)page.Service.Result;
            Wait(() => movie.MediaId != null && movie.AverageRating > 0);
            Assert.False(movie.IsUserRated);
            Assert.Contains("3.4", OnUI(() => Texts(page.View)));

            OnUI(() => Find<Button>(page.View).First(b => b.Content as string == "4").PerformClick());
            Wait(() => movie.IsUserRated && OnUI(() => Texts(page.View)).Contains(Main.GetStringResource("WP8_VIDEO_YourRatingText")));
            Assert.Equal(4, movie.AverageRating);
            Assert.False(string.IsNullOrEmpty(Main.SyncToken));

            // Away to a related movie and back, with what the app knew locally forgotten: the page reads the rating from the service.
            OnUI(() => { Main.RatingHistory.Clear(); movie.AverageRating = 0; });
            OnUI(() => ((Pivot)page.View.FindName("MainPivot")).SelectedItem = page.View.FindName("RelatedVideosPivotItem"));
            var related = (LongListSelector)((VideoListingControl)page.View.FindName("RelatedVideosListingControl")).Content;
            Wait(() => OnUI(() => related.Items.Count) > 0);
            Open(() => related.SelectedItem = related.Items[0]);
            Open(() => ((XBoxVideo.WP.App)System.Windows.Application.Current).RootFrame.GoBack());
            Wait(() => movie.AverageRating == 4 && movie.IsUserRated);
        }

        [Fact]
        public void Feedback_FromTheHomeMenu_IsSentAsThreeTelemetryRecordsOfOneSubmission_InTheCategoryShown()
        {
            SignIn();
            var page = Menu(FirstPage(), Main.GetStringResource("WP8_VIDEO_ProvideFeedbackText"));
            var picker = (ListPicker)page.View.FindName("CategoryListPicker");
            string shown = OnUI(() => ((KeyValuePair<FeedbackCategory, string>)picker.SelectedItem).Value);
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_SuggestionText"), shown);
            Assert.Contains(shown, OnUI(() => Texts(picker)));

            // Typed past the limit, the box keeps 1024 characters and the count stops at 0.
            var box = (TextBox)page.View.FindName("CommentsTextBox");
            OnUI(() => box.PerformTyping(new string('x', 1030)));
            Assert.Equal(1024, OnUI(() => box.Text.Length));
            Assert.Contains("0", OnUI(() => Texts(page.View)));

            // The picker left alone: like, the box cleared and a comment typed, submit.
            OnUI(() => Find<CheckBox>(page.View).First(c => c.Content as string == Main.GetStringResource("WP8_VIDEO_LikeText")).IsChecked = true);
            OnUI(() => { box.Text = string.Empty; box.PerformTyping("Clear picture"); });
            OnUI(() => Find<Button>(page.View).First(b => b.Content as string == Main.GetStringResource("WP8_VIDEO_SubmitText")).PerformClick());
            Wait(() => StandInServer.TelemetryEvents().Any(e => e.EndsWith("|Response:Clear picture")));
            string comment = StandInServer.TelemetryEvents().First(e => e.EndsWith("|Response:Clear picture"));
            string submission = comment.Substring(comment.IndexOf("|SurveyResponseId:"), 55);
            Wait(() => StandInServer.TelemetryEvents().Count(e => e.Contains(submission)) == 3);

            var responses = StandInServer.TelemetryEvents().Where(e => e.Contains(submission)).Select(e => e.Substring(e.LastIndexOf("|Response:") + 10));
            Assert.Equal(new[] { "Clear picture", "Like", shown }, responses.OrderBy(r => r));
        }
    }
}
