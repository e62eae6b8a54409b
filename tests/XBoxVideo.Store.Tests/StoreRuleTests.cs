namespace XBoxVideo.Store.Tests
{
    using System.Linq;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using Microsoft.Phone.Net.NetworkInformation;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// The rules and error paths the store jobs rest on: no network, an empty search term, a
    /// server error, search paging, and a TV series page coming back after tombstoning.
    /// </summary>
    [Collection("app")]
    public class StoreRuleTests
    {
        [Fact]
        public void Offline_SearchShowsTheNoNetworkMessageInsteadOfResults()
        {
            DeviceNetworkInformation.SetNetworkAvailable(false);
            Main.GetNetworkAvailability(online => { });
            Drain();
            try
            {
                Assert.False(Main.IsInternetAvailable);
                Main.SearchTerm = "orbit";
                var request = new StoreSearchRequest(ServiceRequestIds.SearchRequest + "Offline", Main.SearchTerm);
                var search = (StoreSearchViewModel)request.Result;
                search.SetErrorMessageValues(false);

                Assert.False(search.ShowContent);
                Assert.Equal(Main.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText"), search.AllPivotErrorMessage);
                Assert.Equal(string.Format(Main.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText"), "orbit"), search.NoInternetErrorMessage);
            }
            finally
            {
                DeviceNetworkInformation.SetNetworkAvailable(true);
                Main.GetNetworkAvailability(online => { });
                Drain();
            }
        }

        [Fact]
        public void EmptySearchTerm_IsRefused_AndTheSearchShowsNoResults()
        {
            var request = new StoreSearchRequest(ServiceRequestIds.SearchRequest + "Empty", string.Empty);
            Run(request);
            var search = (StoreSearchViewModel)request.Result;
            search.SetErrorMessageValues(false);

            Assert.Contains("q is required.", search.Error);
            Assert.Empty(search.AllVideos.Collection);
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_NoResultFoundText"), search.AllPivotErrorMessage);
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
        public void TVDetails_AfterTombstoning_ReopenOnTheSeasonThatWasOpen()
        {
            var series = Main.HomeViewModel.NewTVVideo3;
            var request = new TVDetailsRequest(string.Format(ServiceRequestIds.TVDetailsRequest, series.Id) + "Tombstoned", series.Name) { TVSeriesZuneId = series.Id };
            Run(request);
            var tv = (TVDetailsViewModel)request.Result;
            Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy);
            tv.SelectedIndex = 0;
            tv.LoadSelectedSeasonDetails(tv.Seasons.Collection[0].SeasonId);
            Wait(() => tv.SelectedSeason.Episodes.Count == 4 && !Main.IsAppBusy);

            Main.CurrentService = request;
            PhoneApplicationService.Current.RaiseDeactivated(DeactivationReason.UserAction);
            Main.ServiceFactory = new ServiceRequestConcreteFactory();
            Main.CurrentService = null;
            try
            {
                PhoneApplicationService.Current.RaiseActivated(false);
                Wait(() => Main.CurrentService != null && !Main.IsAppBusy);
                var restored = (TVDetailsRequest)Main.CurrentService;
                Run(restored);
                var again = (TVDetailsViewModel)restored.Result;
                Wait(() => again.IsLoadCompleted && !Main.IsAppBusy);

                Assert.NotSame(tv, again);
                Assert.Equal(1, again.SelectedSeason.SeasonNumber);
                Assert.Equal(4, again.SelectedSeason.Episodes.Count);
            }
            finally
            {
                MainVMBase.IsFromTombStoning = false;
                MainVMBase.IsAppInstancePreserved = false;
            }
        }
    }
}
