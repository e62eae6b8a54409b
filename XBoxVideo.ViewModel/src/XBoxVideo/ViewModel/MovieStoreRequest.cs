/*
 * Points the TV store request at the movie store: its store view model gets the movie store's name
 * and class id when built and again after each restore, and its feed is the movie store's for the
 * current region.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The movie form of TVStoreRequest: the movie store's feed, name and class id.
    /// </summary>
    public class MovieStoreRequest : TVStoreRequest
    {
        public MovieStoreRequest()
        {
        }

        /// <summary>
        /// Relies on the TVStoreRequest constructor having put a StoreViewModel in Result before
        /// SetMovieStore runs.
        /// </summary>
        public MovieStoreRequest(string id) :
            base(id)
        {
            SetMovieStore();
        }

        /// <summary>
        /// Replaces the base's request address with the movie store feed for the current region.
        /// </summary>
        protected override void PrepareRequestString()
        {
            Request = string.Format(Constants.MovieStoreUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Reapplies the movie name and class id to whatever the base restored.
            SetMovieStore();
        }

        private void SetMovieStore()
        {
            var result = Result as StoreViewModel;
            result.DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_MovieStoreText");
            result.ClassID = Constants.MovieStoreClassID;
        }
    }
}
