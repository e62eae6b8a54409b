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
    public class MovieDetailsRequest : XboxServiceBase
    {
        public string VideoId { get; set; }

        public string Title { get; set; }

        public MovieDetailsRequest()
        {
        }

        public MovieDetailsRequest(string id, string title) :
            base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            Title = title;
            IsEdsRequest = true;
            Result = new MovieDetailsViewModel { DisplayName = Title };
        }

        /// <summary>
        /// Prepare the url to fetch the video details from EDS.
        /// </summary>
        protected override void PrepareRequestString()
        {
            bool bIsPurchased = PurchaseHistoryHelper.GetStatusIsPurchased(VideoId);
            if (bIsPurchased)
            {
                IsCacheEnabled = true;
                CacheLifetime = MainViewModel.Instance.CacheLifeTime;               
            }

            Request = string.Format("{0}{1}/details?mediaGroup=MovieType&ids={2}&idType=ZuneCatalog&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}"
                                                                                                    , MainViewModel.Instance.EdsBaseUrl
                                                                                                    , MainViewModel.Instance.AppSettings.CurrentRegionCultureString                                                                                                
                                                                                                    , VideoId

                                                                                                    , MainViewModel.Instance.AppSettings.HashEdsDetailsValue);

            ReturnJson = true;
            
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                VideoId = stateInfo["VideoId"];
                string title = stateInfo["Title"];
                if (!string.IsNullOrEmpty(title))
                {
                    Title = title.Replace(@"@*", "&");
                }

                IsEdsRequest = true;
                Result = new MovieDetailsViewModel { Id = VideoId, DisplayName = Title };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["VideoId"] = VideoId;
            string title = string.Empty;
            if(!string.IsNullOrEmpty(Title))
            {
                title = Title.Replace(@"&", "@*");
            }
            state["Title"] = title;
            return state;
        }
    }
}
