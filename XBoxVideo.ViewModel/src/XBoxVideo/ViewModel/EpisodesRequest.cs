/*
 * Pages through the episodes of one TV season on EDS, 25 at a time. PrepareRequestString builds a
 * browse URL from SeasonId, MaxResult and Offset and asks for JSON back. The season ID is also
 * what WriteToState saves and ReadFromState restores, which then recreates an empty
 * EpisodeCollection.
 */
using BrataLio.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class EpisodesRequest : XboxServiceBase, IPagingServiceRequest
    {
        private string seasonId;
        public string SeriesZuneId { get; set; }

        public string SeriesId { get; set; }

        public int Offset { get; set; }
        public int AvailableRecordCount { get; set; }
        public bool IsAllExtra { get; set; }
        public int RequestCount { get; set; }

        public string SeasonId { get; set; }

        public EpisodesRequest()
        {
        }

        public EpisodesRequest(string id, string seasonId)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            SeasonId = seasonId;
            this.IsEdsRequest = true;
            MaxResult = 25;
            this.Result = new EpisodeCollection { Id = id };
        }

        protected override void PrepareRequestString()
        {
            // Caching with the app's cache lifetime is switched on only for series found in
            // purchase history; otherwise IsCacheEnabled keeps whatever value it already had.
            bool inPurchaseHistory = PurchaseHistoryHelper.IsSeriesInPurchaseHistory(SeriesId);

            if (inPurchaseHistory)
            {
                IsCacheEnabled = true;
                CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            }

            // Offset feeds skipItems: with MaxResult 25 and Offset 50, the URL asks for
            // maxItems=25&skipItems=50, which is the third page of episodes.
            this.Request = string.Format("{0}{1}/browse?id={2}&desiredMediaItemTypes=TVEpisode&mediaItemType=TVSeason&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}", MainViewModel.Instance.EdsBaseUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString, SeasonId, MaxResult, Offset, MainViewModel.Instance.AppSettings.HashEdsBrowseValue);
            this.ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (this.Result == null)
            {
                // ClearResult is set only on this restore path, where a fresh EpisodeCollection
                // replaces the missing result.
                ClearResult = true;
                SeasonId = stateInfo["SeasonId"];

                this.Result = new EpisodeCollection { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            StateInfo stateInfo = base.WriteToState();
            stateInfo["SeasonId"] = SeasonId;
            return stateInfo;
        }
    }
}
