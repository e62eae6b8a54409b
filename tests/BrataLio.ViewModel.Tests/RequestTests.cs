/*
 * Each test sets the shared LoopbackService's Responder, runs a request class from
 * XBoxVideo.ViewModel through Run, and then checks the requests the server recorded or the
 * request's Result. Run blocks until DownloadFinished, so every assertion after it sees a finished
 * request. The fixture and MainViewModel.Instance are shared by every test in the class, so a test
 * that turns IsInternetAvailable off puts it back in a finally block.
 */
namespace BrataLio.ViewModel.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using Newtonsoft.Json.Linq;
    using XBoxVideo.ViewModel;
    using Xunit;

    /// <summary>
    /// The request rules the XBoxVideo jobs rest on, through XBoxVideo.ViewModel's own request classes over a
    /// loopback server.
    /// </summary>
    public class RequestTests : IClassFixture<LoopbackService>
    {
        /// <summary>
        /// One slot titled "One"; the cache test expects that title back from the body the online
        /// run stored.
        /// </summary>
        private const string Feed = "<ContentManifest><Content><Channel>"
            + "<SlotGroup><Slot><Action type=\"/VideoMarketplaceSeries\"><Target>s1</Target></Action><Title>One</Title><ImageUrl>http://images-eds.xboxlive.com/image?id=1</ImageUrl></Slot></SlotGroup>"
            + "</Channel></Content></ContentManifest>";

        private readonly LoopbackService service;

        public RequestTests(LoopbackService service)
        {
            this.service = service;
        }

        [Fact]
        public void Paging_ClearResultStartsAgain()
        {
            // Every call gets a page of 2 items out of a total of 5, so after one run more items
            // remain.
            this.service.Responder = path => Tuple.Create(200, Page(2, 5));
            StudiosRequest request = new StudiosRequest(string.Format(ServiceRequestIds.StudiosRequest, "Paging"), "Paging");

            Run(request);
            // The second run clears first: its request must ask for skipItems=0, and Offset must
            // be 2, one page, not the 4 that a second page would give.
            request.ClearResult = true;
            Run(request);
            Assert.Contains("skipItems=0", this.service.Requests.Last().Url.Query);
            Assert.Equal(2, request.Offset);
        }

        [Fact]
        public void Cache_OfflineRequestReadsTheBodyAnOnlineOneStored()
        {
            this.service.Responder = path => Tuple.Create(200, Feed);
            Run(new NewStoreRequest(ServiceRequestIds.NewTVRequest));
            // Only feed calls are counted, so any other request the app sends leaves the totals
            // alone.
            Func<int> feedRequests = () => this.service.Requests.Count(r => r.Url.AbsolutePath.Contains("/video/feeds/"));
            int sent = feedRequests();

            MainViewModel.Instance.IsInternetAvailable = false;
            NewStoreRequest offline;
            try
            {
                offline = new NewStoreRequest(ServiceRequestIds.NewTVRequest);
                Run(offline);
            }
            finally
            {
                MainViewModel.Instance.IsInternetAvailable = true;
            }

            // One feed call online and none added offline; the offline result is built from the
            // stored Feed body.
            Assert.Equal(1, sent);
            Assert.Equal(sent, feedRequests());
            Assert.Equal("One", ((NewStoreViewModel)offline.Result).NewStoreList.Single().Name);
        }

        [Fact]
        public async Task Factory_RestoresTombstonedRequestByClassName()
        {
            var saved = new StoreSearchRequest("SearchTombstone", "heist");
            StateInfo state = saved.WriteToState();
            // The pinned state takes only Type from the saved one, with its own Id and term;
            // restoring it is expected to mark the request pinned.
            var pinnedState = new StateInfo { Id = "SearchPinned" };
            pinnedState["Type"] = state["Type"];
            pinnedState["SearchTerm"] = "crime";
            var factory = new ServiceRequestConcreteFactory();

            var restored = (StoreSearchRequest)await factory.RestoreService(state);
            var pinned = (StoreSearchRequest)await factory.RestoreService(pinnedState);

            Assert.NotSame(saved, restored);
            Assert.Equal("heist", restored.SearchTerm);
            Assert.Equal("heist", ((StoreSearchViewModel)restored.Result).AssociatedSearchTerm);
            Assert.False(restored.IsPinnedToTile);
            // The factory is expected to find the restored request both by its Id and by its
            // Result.
            Assert.Same(restored, factory.GetService("SearchTombstone"));
            Assert.Same(restored, factory.GetService(restored.Result));
            Assert.True(pinned.IsPinnedToTile);
        }

        [Fact]
        public void JsonReaders_GiveDefaultsForMissingKeys()
        {
            // Count is a JSON string, yet JsonValueToInt is expected to read it as 7.
            JObject item = JObject.Parse("{\"Name\":\"A\",\"Count\":\"7\",\"Rating\":0.5,\"Released\":\"2013-05-01T00:00:00Z\"}");

            // A missing key gives a null token; each reader is expected to return its type's
            // default for it.
            Assert.Null(item["Missing"].JsonValueToString());
            Assert.Null(item.JsonValueToString("Missing"));
            Assert.Equal(0, item.JsonValueToInt("Missing"));
            Assert.Equal(0, item["Missing"].JsonValueToDouble());
            Assert.False(item.JsonValueToBool("Missing"));
            Assert.Equal(default(DateTime), item["Missing"].JsonValueToDateTime());
            Assert.Equal(7, item["Count"].JsonValueToInt());
            Assert.Equal(0.5, item.JsonValueToDouble("Rating"));
            Assert.Equal(2013, item.JsonValueToDateTime("Released").Year);
        }

        /// <summary>
        /// Subscribes before Execute so a fast finish is not missed, and unsubscribes after, so a
        /// request run twice never sets an old event. LoopbackService.Wait fails the test after 10
        /// seconds.
        /// </summary>
        private static void Run(ServiceRequestBase request)
        {
            var finished = new ManualResetEventSlim();
            EventHandler handler = (s, e) => finished.Set();
            request.DownloadFinished += handler;
            request.Execute(true);
            LoopbackService.Wait(finished);
            request.DownloadFinished -= handler;
        }

        /// <summary>
        /// Page(2, 5) gives Totals [{Count: 5}] and two Items, "Movie 0" and "Movie 1", each with a
        /// fresh ZuneId.
        /// </summary>
        private static string Page(int items, int total)
        {
            var page = new JObject
            {
                { "Totals", new JArray(new JObject { { "Count", total } }) },
                { "Items", new JArray(Enumerable.Range(0, items).Select(i => new JObject { { "MediaGroup", "MovieType" }, { "ZuneId", Guid.NewGuid().ToString() }, { "Name", "Movie " + i } })) }
            };
            return page.ToString();
        }
    }
}
