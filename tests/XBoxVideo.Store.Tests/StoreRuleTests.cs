namespace XBoxVideo.Store.Tests
{
    using System;
    using System.Linq;
    using System.Net;
    using System.Net.Sockets;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Net.NetworkInformation;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// The rules and error paths the store jobs rest on: no network, an empty search term, a
    /// server error, search paging, and a TV series page, a search with no result and a collection search coming back
    /// after tombstoning.
    /// </summary>
    [Collection("app")]
    public class StoreRuleTests
    {
        [Fact]
        public void Offline_SearchShowsTheNoNetworkMessageOnEachPivot()
        {
            // No network: the phone says so, and no request gets through (to a port that was free a moment ago).
            string root = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            free.Stop();
            DeviceNetworkInformation.SetNetworkAvailable(false);
            Environment.SetEnvironmentVariable("SERVICE_ROOT", "http://127.0.0.1:" + ((IPEndPoint)free.LocalEndpoint).Port);
            Main.GetNetworkAvailability(online => { });
            Drain();
            try
            {
                BasePage page = Search(BackHome(), "orbit");
                var search = (StoreSearchViewModel)page.Service.Result;
                ShowsOnEachPivot(page, Main.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText"));

                Assert.False(search.ShowContent);
                Assert.Equal(string.Format(Main.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText"), "orbit"), search.NoInternetErrorMessage);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SERVICE_ROOT", root);
                DeviceNetworkInformation.SetNetworkAvailable(true);
                Main.GetNetworkAvailability(online => { });
                Drain();
            }
        }

        [Theory]
        [InlineData("qqzx")]
        [InlineData("")]
        public void NoMatchOrABlankTerm_ShowsNoResultsFoundOnEachPivot(string term)
        {
            BasePage page = Search(BackHome(), term);
            var search = (StoreSearchViewModel)page.Service.Result;
            ShowsOnEachPivot(page, Main.GetStringResource("WP8_VIDEO_NoResultFoundText"));

            Assert.Empty(search.AllVideos.Collection);
            if (term.Length == 0)
            {
                Assert.Contains("q is required.", search.Error);
            }
        }

        [Fact]
        public void ServerError_LeavesTheStoreEmptyWithTheError_AndTheRequestFree()
        {
            StandInServer.FailNext("/mediadiscovery.xboxlive.com/en-us/video/feeds/2.0/tvshow");
            var request = new TVStoreRequest(ServiceRequestIds.TVStoreRequest + "Failing");
            Run(request);
            var store = (StoreViewModel)request.Result;

            Assert.Equal("stand-in failure requested by a test", store.Error);
            Assert.Empty(store.NewReleases.Collection);
            Assert.False(request.IsBusy);
            Assert.False(request.HasValue);
        }

        [Fact]
        public void SearchPaging_NextPageIsAddedAfterTheLoadedOnes()
        {
            var request = new StoreSearchRequest(ServiceRequestIds.SearchRequest + "Paged", "harbour") { MaxResult = 2 };
            Main.ServiceFactory.AddService(request);
            Run(request);
            Run(request);
            var search = (StoreSearchViewModel)request.Result;

            Assert.Equal(3, search.AllVideos.Collection.Select(v => v.Name).Distinct().Count());
            Assert.Equal(3, request.Offset);
            Assert.Equal(3, request.AvailableRecordCount);
        }

        [Fact]
        public void TVDetailsASearchAndACollectionSearch_AfterTombstoning_ReopenOnTheSeasonThatWasOpen_WithTheNoResultMessage_AndWithTheOwnedTitle()
        {
            string noResult = Main.GetStringResource("WP8_VIDEO_NoResultFoundText");
            BasePage searched = Search(BackHome(), "qqzx");
            ShowsOnEachPivot(searched, noResult);
            var series = Main.HomeViewModel.NewTVVideo3;
            var request = new TVDetailsRequest(string.Format(ServiceRequestIds.TVDetailsRequest, series.Id) + "Tombstoned", series.Name) { TVSeriesZuneId = series.Id };
            Run(request);
            var tv = (TVDetailsViewModel)request.Result;
            Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy);
            tv.SelectedIndex = 0;
            tv.LoadSelectedSeasonDetails(tv.Seasons.Collection[0].SeasonId);
            Wait(() => tv.SelectedSeason.Episodes.Count == 4 && !Main.IsAppBusy);

            try
            {
                IServiceRequest kept;
                BasePage page = Tombstone(request, out kept);
                var restored = (TVDetailsRequest)kept;
                ShowsOnEachPivot(page, noResult);
                Assert.NotSame(searched.Service, page.Service);

                Run(restored);
                var again = (TVDetailsViewModel)restored.Result;
                Wait(() => again.IsLoadCompleted && !Main.IsAppBusy);

                Assert.NotSame(tv, again);
                Assert.Equal(1, again.SelectedSeason.SeasonNumber);
                Assert.Equal(4, again.SelectedSeason.Episodes.Count);

                // A store set comes back under its name.
                HomePage spotlight = BackHome();
                BasePage set = Tombstone(Open(() => TapVideo(spotlight, "Family night")).Service, out kept);
                Assert.IsType<StoreSetPage>(set.View);
                Wait(() => OnUI(() => Shown(set.View).Count) == 3);
                Assert.Equal("Family night", OnUI(() => Texts(set.View).First()));

                // A signed-in viewer's collection search for an owned title (the free short) comes back with its results.
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
                SignIn();
                OrderFree(new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "59d9a4f0-480e-509d-adc3-165b867853cb"), null) { VideoId = "59d9a4f0-480e-509d-adc3-165b867853cb" });
                HomePage home = BackHome();
                OnUI(() => ((Panorama)home.FindName("MainPano")).SelectedIndex = 0);
                BasePage owned = Search(home, "lights");
                Assert.IsType<CollectionSearchViewModel>(owned.Service.Result);

                int loads = 0;
                EventHandler loaded = (sender, e) => loads++;
                PurchaseHistoryHelper.DownloadCompleted += loaded;
                BasePage collection = Tombstone(owned.Service, out kept);
                var pivot = OnUI(() => Find<Pivot>(collection.View).Single());
                Wait(() => OnUI(() => Shown(collection.View).Count) == 2);
                Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Lights (Short)" }, OnUI(() => Shown(collection.View)));
                Assert.Contains(noResult, OnUI(() => Texts(pivot.Items[2])));
                Assert.DoesNotContain(noResult, OnUI(() => Texts(pivot.Items[0]).Concat(Texts(pivot.Items[1]))));

                // The start's own load, after the stored history, ends before the viewer signs out.
                Wait(() => loads == 2);

                // Signed in, a store search with results (in pages of 20) and the TV series page come back from the signed-in host; the start loads the history twice again.
                HomePage store = BackHome();
                OnUI(() => ((Panorama)store.FindName("MainPano")).SelectedIndex = 1);
                Search(store, "harbour");
                BasePage found = Tombstone(request, out kept);
                Wait(() => OnUI(() => Shown(found.View).Count) == 6);
                Assert.Equal(20, ((StoreSearchRequest)found.Service).MaxResult);
                Run((TVDetailsRequest)kept);
                Wait(() => ((TVDetailsViewModel)kept.Result).IsLoadCompleted && loads == 4 && !Main.IsAppBusy);

                // So do an episode page and the recommendations page.
                Tombstone(new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, "e74a7a3f-4545-5354-a160-7e16b1985232"), null) { MediaId = "e74a7a3f-4545-5354-a160-7e16b1985232" }, out kept);
                Run((EpisodeDetailsRequest)kept);
                Wait(() => ((EpisodeDetailsViewModel)kept.Result).EpisodeName != null && loads == 6 && !Main.IsAppBusy);
                HomePage signedIn = BackHome();
                BasePage recommended = Tombstone(Open(() => TapVideo(signedIn, Main.GetStringResource("WP8_VIDEO_SeeAllText"))).Service, out kept);
                Assert.IsType<StoreRecommendedPage>(recommended.View);
                Wait(() => OnUI(() => Shown(recommended.View).Count) > 0 && loads == 8 && !Main.IsAppBusy);
                Assert.Equal(Main.GetStringResource("WP8_VIDEO_StoreRecommendedText"), OnUI(() => Texts(recommended.View).First()));
                PurchaseHistoryHelper.DownloadCompleted -= loaded;
            }
            finally
            {
                MainVMBase.IsFromTombStoning = false;
                MainVMBase.IsAppInstancePreserved = false;
                SignOut();
            }
        }

        /// <summary>
        /// The phone tombstones the app and starts it again: the page shown and the app keep only their State,
        /// serialized (a new process has none of the requests, the search term or the purchase history loaded),
        /// Activated is raised and the page made anew at once, while the app's start is still loading. Gives the request
        /// the app restored as its current one.
        /// </summary>
        private static BasePage Tombstone(IServiceRequest current, out IServiceRequest restored)
        {
            var frame = ((XBoxVideo.WP.App)System.Windows.Application.Current).RootFrame;
            OnUI(() => frame.SwitchAway());
            Main.CurrentService = current;
            PhoneApplicationService.Current.RaiseDeactivated(DeactivationReason.UserAction);
            Main.ServiceFactory = new ServiceRequestConcreteFactory();
            Main.CurrentService = null;
            Main.SearchTerm = null;
            Main.PurchaseHistory = null;
            PhoneApplicationService.Current.RaiseActivated(false);
            restored = Main.CurrentService;
            Assert.NotNull(restored);
            BasePage page = Open(() => frame.SwitchBackTombstoned());
            Wait(() => OnUI(() => page.View) != null && !Main.IsAppBusy);
            return page;
        }
    }
}
