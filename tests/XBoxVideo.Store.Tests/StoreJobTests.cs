namespace XBoxVideo.Store.Tests
{
    using System;
    using System.Linq;
    using System.Threading.Tasks;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// The store jobs, each from MainViewModel as App creates it and the view model its page
    /// uses, through the app's own requests and the stand-in server.
    /// </summary>
    [Collection("app")]
    public class StoreJobTests
    {
        [Fact]
        public void Home_ShowsSpotlightNewTvNewMoviesAndRecommended()
        {
            var home = Main.HomeViewModel;

            Assert.Equal(new[] { "Iron Meadow", "Starfall Academy" }, new[] { home.SpotLightVideo1.Name, home.SpotLightVideo2.Name });
            Assert.Equal(VideoType.VideoMarketplaceSeries, home.NewTVVideo1.VideoType);
            Assert.Equal(new[] { "Iron Meadow", "Signal Lost", "The Long Harbour" }, new[] { home.NewMovieVideo1.Name, home.NewMovieVideo2.Name, home.NewMovieVideo3.Name });
            Assert.Equal(4, home.Recommendations.Collection.Count);
        }

        [Fact]
        public void MovieStore_ListsGenresAndStudios_AndBrowsesAFilteredListPageByPage()
        {
            var request = new MovieStoreRequest(ServiceRequestIds.MovieStoreRequest);
            Main.ServiceFactory.AddService(request);
            Run(request);
            var store = (StoreViewModel)request.Result;
            Assert.Equal("Iron Meadow", store.NewReleases.Collection.First().Name);

            store.LoadGeneres();
            store.LoadStudios();
            Wait(() => store.IsGenresLoaded && store.IsStudiosLoaded && store.Genres.Collection.Count > 1 && store.Studios.Collection.Count > 1);
            Assert.Contains("Drama", store.Genres.Collection.Select(g => g.Name));
            Assert.Equal(new[] { "Bluefield Films", "Northlight Pictures", "Redline Studios" }, store.Studios.Collection.Skip(1).Select(s => s.Name));

            store.SelectedGenre = store.Genres.Collection.First(g => g.Name == "Drama");
            store.SelectedStudio = store.Studios.Collection.First(s => s.Name == "Bluefield Films");
            store.SelectedSortorder = StorePageSortOrder.SevenDaysPurchaseCount;
            var browse = new StoreVideosByFilterOptionsRequest(string.Format(ServiceRequestIds.MovieStoreVideosByFilterOptionsRequest, store.SelectedSortorder)) { MaxResult = 1 };
            Main.ServiceFactory.AddService(browse);
            Finish(browse, store.LoadVideos);
            Assert.Single(store.TopSelling.Collection);
            Assert.Equal(2, browse.AvailableRecordCount);

            Run(browse);
            Assert.Equal(new[] { "A Quiet Orbit", "Harbour Lights (Short)" }, store.TopSelling.Collection.Select(v => v.Name).OrderBy(n => n));
        }

        [Fact]
        public void TVStore_ListsNetworksAndLastNightsShows()
        {
            var request = new TVStoreRequest(ServiceRequestIds.TVStoreRequest);
            Main.ServiceFactory.AddService(request);
            Run(request);
            var store = (StoreViewModel)request.Result;
            Assert.NotEmpty(store.NewReleases.Collection);

            store.LoadStudios();
            store.LoadLastNightShow();
            Wait(() => store.Studios.Collection.Count > 1 && store.LastNightShows.Collection.Count > 0);

            Assert.Equal(new[] { "Channel Nine North", "Tasty TV" }, store.Studios.Collection.Skip(1).Select(s => s.Name));
            Assert.All(store.LastNightShows.Collection, v => Assert.Equal(VideoType.VideoMarketplaceEpisode, v.VideoType));
        }

        [Fact]
        public void StoreSet_OpensTheSetsVideos()
        {
            var set = new StoreSet { Id = "http://mediadiscovery.xboxlive.com/en-US/video/feeds/2.0/sets/space-stories", Name = "Space stories" };
            set.SetsDetailsCommand.Execute(null);

            var request = (StoreSetDetailsRequest)Main.ServiceFactory.GetService(ServiceRequestIds.MovieStoreSetsDetailsRequest);
            Run(request);

            Assert.Equal("Space stories", request.Result.DisplayName);
            Assert.Equal(new[] { "A Quiet Orbit", "Signal Lost", "Starfall Academy" }, ((VideoCollection)request.Result).Collection.Select(v => v.Name).OrderBy(n => n));
        }

        [Fact]
        public void MovieDetails_ShowOffersCastCriticsAndRelated()
        {
            var movie = Main.HomeViewModel.NewMovieVideo3;
            var request = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, movie.Id), movie.Name) { VideoId = movie.Id };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var details = (MovieDetailsViewModel)request.Result;

            Assert.Equal("The Long Harbour", details.Name);
            Assert.NotEmpty(details.Directors);
            Assert.NotEmpty(details.Actors);
            Assert.NotEmpty(details.CriticReviews);
            Assert.Equal("88", details.ReviewScore);
            Assert.NotEmpty(details.OfferInstanceDetails.OfferDetailsList);

            details.LoadRelatedVideos();
            Wait(() => details.RelatedVideos.Collection.Count > 0);
            Assert.Contains("Iron Meadow", details.RelatedVideos.Collection.Select(v => v.Name));
            Assert.DoesNotContain("The Long Harbour", details.RelatedVideos.Collection.Select(v => v.Name));
        }

        [Fact]
        public void TVDetails_ShowSeasonsAndTheLatestSeasonsEpisodes_WithTheBlacklistAnswer()
        {
            var series = Main.HomeViewModel.SpotLightVideo2;
            var request = new TVDetailsRequest(string.Format(ServiceRequestIds.TVDetailsRequest, series.Id), series.Name) { TVSeriesZuneId = series.Id };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var tv = (TVDetailsViewModel)request.Result;
            Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy);

            Assert.Equal("Starfall Academy", tv.Name);
            Assert.Equal(2, tv.Seasons.Collection.Count);
            Assert.Equal(2, tv.SelectedSeason.SeasonNumber);
            Assert.Equal(3, tv.SelectedSeason.Episodes.Count);
            Assert.False(tv.CanEnableSasonPurchase);
        }

        [Fact]
        public void EpisodeDetails_ShowTheEpisode()
        {
            var episode = Main.HomeViewModel.NewTVVideo1;
            var series = new TVDetailsRequest(string.Format(ServiceRequestIds.TVDetailsRequest, episode.Id), episode.Name) { TVSeriesZuneId = episode.Id };
            Main.ServiceFactory.AddService(series);
            Run(series);
            var tv = (TVDetailsViewModel)series.Result;
            Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy);
            var first = tv.SelectedSeason.Episodes.First();

            var request = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, first.MediaId), first.Name) { MediaId = first.MediaId };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var details = (EpisodeDetailsViewModel)request.Result;

            Assert.Equal(first.EpisodeName, details.EpisodeName);
            Assert.Equal(tv.Name, details.TVSeriesName);
        }

        [Fact]
        public void StoreSearch_SuggestsTitlesAndFindsMoviesAndSeries()
        {
            var suggestions = new SuggestedSearchRequest(ServiceRequestIds.SuggestedSearchRequest) { SearchText = "Har" };
            Run(suggestions);
            Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Patrol", "The Long Harbour" }, Main.StoreSearchSuggestions.OrderBy(s => s));

            var request = new StoreSearchRequest(ServiceRequestIds.SearchRequest, "harbour");
            Main.ServiceFactory.AddService(request);
            Run(request);
            var search = (StoreSearchViewModel)request.Result;
            search.SetErrorMessageValues(false);

            Assert.Equal(new[] { "Harbour Lights (Short)", "The Long Harbour" }, search.Movies.Collection.Select(v => v.Name).OrderBy(n => n));
            Assert.Equal("Harbour Patrol", search.TVSeries.Collection.Single().Name);
            Assert.Null(search.AllPivotErrorMessage);
        }

        [Fact]
        public void CollectionSearch_FindsTheSignedInUsersOwnTitles()
        {
            StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            Main.AuthenticationHelper.LoginAndGetTicket().Wait();
            Wait(() => Main.IsAuthenticated);
            try
            {
                PurchaseHistoryHelper.LoadPurchaseHistory();
                Wait(() => PurchaseHistoryHelper.IsDownloadCompleted);

                // The viewer owns nothing priced: the run orders the free short and the free episode.
                var movie = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "59d9a4f0-480e-509d-adc3-165b867853cb"), null) { VideoId = "59d9a4f0-480e-509d-adc3-165b867853cb" };
                var episode = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, "e74a7a3f-4545-5354-a160-7e16b1985232"), null) { MediaId = "e74a7a3f-4545-5354-a160-7e16b1985232" };
                foreach (var details in new ServiceRequestBase[] { movie, episode })
                {
                    Run(details);
                    var free = (Video)details.Result;
                    Wait(() => free.FreePurchaseOfferId != null);
                    var ordered = new TaskCompletionSource<bool>();
                    PurchaseHelper.PurchaseFreeVideo(free.FreePurchaseOfferId, free.FreePurchaseSignedOffer, (ok, answer) => ordered.SetResult(ok));
                    Assert.True(ordered.Task.Wait(TimeSpan.FromSeconds(20)) && ordered.Task.Result);
                }

                Main.SearchTerm = "harbour";

                var request = new CollectionSearchRequest(ServiceRequestIds.CollectionSearchRequest, Main.SearchTerm);
                Main.ServiceFactory.AddService(request);
                Run(request);
                var search = (CollectionSearchViewModel)request.Result;

                Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Patrol" }, search.AllVideos.Collection.Select(v => v.Name).OrderBy(n => n));
                Assert.Equal("Harbour Lights (Short)", search.Movies.Collection.Single().Name);
                Assert.Null(search.AllPivotErrorMessage);
            }
            finally
            {
                Main.IsAuthenticated = false;
                Main.AuthenticatedUser = null;
                Main.PurchaseHistory = null;
            }
        }
    }
}
