/*
 * Pages through a series' seasons, 25 per call. Offset is sent as the number of items to skip and
 * MaxResult as the page size, so Offset 25 asks for seasons 26 to 50. Offset is moved by the
 * caller, and only the series id is saved with the request's state.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// One page of the seasons of a TV series.
    /// </summary>
    public class SeasonsRequest : XboxServiceBase, IPagingServiceRequest
    {
        public string TVSeriesZuneId { get; set; }

        public int Offset { get; set; }

        public int AvailableRecordCount { get; set; }

        public SeasonsRequest()
        {
        }

        public SeasonsRequest(string id, string seriesId)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            TVSeriesZuneId = seriesId;
            IsEdsRequest = true;
            MaxResult = 25;
            Result = new SeasonCollection { Id = id };
        }

        protected override void PrepareRequestString()
        {
            // Seasons of a series in the purchase history are cached for the app's cache lifetime;
            // otherwise the cache settings stay as they were.
            if (PurchaseHistoryHelper.IsSeriesInPurchaseHistory(TVSeriesZuneId))
            {
                IsCacheEnabled = true;
                CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            }

            Request = string.Format("{0}{1}/browse?id={2}&desiredMediaItemTypes=TVSeason&mediaItemType=TVSeries&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                TVSeriesZuneId,
                MaxResult,
                Offset,
                MainViewModel.Instance.AppSettings.HashEdsBrowseValue);
            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                // When the base restored no Result, ClearResult is set and the series id is read
                // back. Offset and AvailableRecordCount are not saved with the state.
                ClearResult = true;
                TVSeriesZuneId = stateInfo["TVSeriesZuneId"];
                Result = new SeasonCollection { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["TVSeriesZuneId"] = TVSeriesZuneId;
            return state;
        }
    }
}
