using System;
using System.Linq;
using System.Threading.Tasks;

using BrataLio.ViewModel;

using XBoxVideo.Model;

#if WINDOWS_APP
using Windows.Web.Http;
#elif WINDOWS_PHONE_APP
using System.Net.NetworkInformation;
#endif

namespace XBoxVideo.ViewModel
{
    public class TVDetailsRequest : XboxServiceBase
    {
        /// <summary>
        /// TV series Id field for a TV series
        /// </summary>
        public string TVSeriesZuneId { get; set; }

        /// <summary>
        /// Selected season id
        /// </summary>
        public string SelectedSeasonId { get; set; }

        /// <summary>
        /// Selected season index field
        /// </summary>
        public string SelectedIndex { get; set; }

        /// <summary>
        /// Whether the series id is a canonical id rather than a catalog id.
        /// </summary>
        public bool IsCanonicalRequest { get; set; }

        public TVDetailsRequest()
        {            
        }

        public TVDetailsRequest(string id, string title, string selectedSeasonId = null) :
            base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            Title = title;
            IsEdsRequest = true;
            Result = new TVDetailsViewModel { Id = id, DisplayName = title, SelectedSeasonId = selectedSeasonId };
        }            
        
        /// <summary>
        /// Prepare the url to fetch the video details from EDS.
        /// </summary>
        protected override void PrepareRequestString()
        {
            bool isSeriesPurchased = PurchaseHistoryHelper.IsSeriesInPurchaseHistory(TVSeriesZuneId);
            if (isSeriesPurchased || IsCanonicalRequest)
            {
                IsCacheEnabled = true;
                CacheLifetime = MainViewModel.Instance.CacheLifeTime;
                ClearResult = MainViewModel.InstanceBase.IsNetworkOnline && MainViewModel.InstanceBase.IsInternetAvailable;
                if (!ClearResult)
                    HasValue = false;
            }

            if (IsCanonicalRequest)
            {
                //Canonical Webservice call
                Request = string.Format("{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}"
                                                                                                , MainViewModel.Instance.EdsBaseUrl
                                                                                                , MainViewModel.Instance.AppSettings.CurrentRegionCultureString                                                                                               
                                                                                                , TVSeriesZuneId
                                                                                                , MainViewModel.Instance.AppSettings.HashEdsDetailsValue);
            }
            else
            {
                //non-canonical webservice call
                Request = string.Format("{0}{1}/details?ids={2}&idType=ZuneCatalog&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}"
                                                                                                , MainViewModel.Instance.EdsBaseUrl
                                                                                                , MainViewModel.Instance.AppSettings.CurrentRegionCultureString                                                                                               
                                                                                                , TVSeriesZuneId
                                                                                                , MainViewModel.Instance.AppSettings.HashEdsDetailsValue);
            }

            ReturnJson = true;
            
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                TVSeriesZuneId = stateInfo["TVSeriesZuneId"];
                SelectedSeasonId = stateInfo["SelectedSeasonId"];
                SelectedIndex = stateInfo["SelectedIndex"];
                IsEdsRequest = true;
                Result = new TVDetailsViewModel { Id = Id, DisplayName = Title };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["TVSeriesZuneId"] = TVSeriesZuneId;
            state["SelectedSeasonId"] = SelectedSeasonId;
            if (SelectedIndex == null)
            {
                SelectedIndex = "-1";
            }
            state["SelectedIndex"] = SelectedIndex.ToString();
            return state;
        }
    }
}
