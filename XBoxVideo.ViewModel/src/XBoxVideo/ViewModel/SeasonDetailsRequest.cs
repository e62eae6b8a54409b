/*
 * Asks for one season's details by its canonical id and saves SeasonId and SeriesId with the
 * request's state. The constructor sets only SeasonId. SeriesId is set by the caller or read back
 * on restore, and it is used only for the purchase check that turns caching on.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The catalogue details of one season, by its canonical id.
    /// </summary>
    public class SeasonDetailsRequest : XboxServiceBase
    {
        public string SeasonId { get; set; }

        public string SeriesId { get; set; }

        public SeasonDetailsRequest()
        {
        }

        public SeasonDetailsRequest(string id, string seasonId)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            SeasonId = seasonId;
            IsEdsRequest = true;
            Result = new SeasonDetails { Id = id, SeasonId = seasonId };
        }

        protected override void PrepareRequestString()
        {
            // A season of a series in the purchase history is cached for the app's cache lifetime;
            // for any other season the cache settings stay as they were.
            if (PurchaseHistoryHelper.IsSeriesInPurchaseHistory(SeriesId))
            {
                IsCacheEnabled = true;
                CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            }

            Request = string.Format("{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                SeasonId,
                MainViewModel.Instance.AppSettings.HashEdsDetailsValue);
            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // When the base restored no Result, both ids are read back from the keys WriteToState
            // writes, and a new SeasonDetails is made under the request's Id.
            if (Result == null)
            {
                SeasonId = stateInfo["SeasonId"];
                SeriesId = stateInfo["SeriesId"];
                Result = new SeasonDetails { Id = Id, SeasonId = SeasonId };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["SeasonId"] = SeasonId;
            state["SeriesId"] = SeriesId;
            return state;
        }
    }
}
