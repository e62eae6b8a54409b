/*
 * Fetches up to 100 genre refiners as JSON; the request id picks the movie or TV query and the
 * result's ClassID, and a restore rebuilds the empty result when none came back.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Fetches up to 100 genre names for movies or for TV, depending on the request id.
    /// </summary>
    public class GenresRefinersRequest : XboxServiceBase
    {
        public GenresRefinersRequest()
        {
        }

        public GenresRefinersRequest(string id)
            : base(id, true)
        {
            IsEdsRequest = true;
            Result = new GenresCollection
            {
                Id = id,
                DisplayName = "GenresRefiners",
                ClassID = (Id.Equals(ServiceRequestIds.MovieStoreGenresRefinersRequest)) ? "Genre_MovieStore" : "Genre_TVStore"
            };
        }

        protected override void PrepareRequestString()
        {
            // Same split as the ClassID, so the query and the result's class always agree.
            if (Id.Equals(ServiceRequestIds.MovieStoreGenresRefinersRequest))
            {
                Request = string.Format("{0}{1}/metadata/mediaItemTypes/Movie/queryRefiners/genre?maxItems=100&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }
            else
            {
                Request = string.Format("{0}{1}/metadata/mediaItemTypes/TVSeries/queryRefiners/genre?maxItems=100&targetDevices=WindowsPC",
                    MainViewModel.Instance.EdsBaseUrl,
                    MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }

            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // The result is created only when the base restored none, keeping a restored
            // collection as it is.
            if (Result == null)
            {
                Result = new GenresCollection
                {
                    Id = Id,
                    DisplayName = "GenresRefiners",
                    ClassID = (Id.Equals(ServiceRequestIds.MovieStoreGenresRefinersRequest)) ? "Genre_MovieStore" : "Genre_TVStore"
                };
            }
        }
    }
}
