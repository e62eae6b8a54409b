/*
 * Asks for a mix of movies and TV series, up to MaxResult items. The count and the result's
 * display name are saved so a restore can rebuild the request. The result's class id is the
 * literal type name, set the same way in the constructor and on restore.
 */
using BrataLio.ViewModel;
using DaldaVan.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Movies and TV series recommended for the user (popular ones when signed out).
    /// </summary>
    public class StoreRecommendedRequest : XboxServiceBase
    {
        public StoreRecommendedRequest()
        {
        }

        public StoreRecommendedRequest(string id, int maxItems)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            MaxResult = maxItems;
            IsEdsRequest = true;
            Result = new StoreRecommendedViewModel { Id = id, ClassID = "StoreRecommendedViewModel" };
        }

        protected override void PrepareRequestString()
        {
            Request = string.Format("{0}{1}/recommendations?desiredMediaItemTypes=Movie.TVSeries&firstPartyOnly=true&maxItems={2}&targetDevices=WindowsPC&fields={3}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                MaxResult,
                MainViewModel.Instance.AppSettings.HashEdsGenericValue);
            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                // Convert.ToInt32 turns a null saved value into 0 and throws on text that is not a
                // number.
                MaxResult = Convert.ToInt32(stateInfo["MaxResult"]);
                IsEdsRequest = true;
                Result = new StoreRecommendedViewModel { Id = Id, ClassID = "StoreRecommendedViewModel", DisplayName = stateInfo["DisplayName"] };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["MaxResult"] = MaxResult.ToString();
            // Result is read here without a null check. Its DisplayName is saved so the rebuilt
            // view model gets the same name back.
            state["DisplayName"] = Result.DisplayName;
            return state;
        }
    }
}
