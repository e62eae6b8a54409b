/*
 * Requests the TV store feed from the media discovery service for the current region, and keeps
 * the store page's selected genre and studio names across saved state.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class TVStoreRequest : XboxServiceBase
    {
        public string PivotName { get; set; }

        public TVStoreRequest()
        {
        }

        public TVStoreRequest(string id) :
            base(id, true)
        {
            // Marked as a Compass feed request rather than EDS, with a StoreViewModel as its
            // result.
            IsCompassFeedRequest = true;

            Result = new StoreViewModel
            {
                Id = id,
                DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_TVStoreText"),
                ClassID = "StoreViewModel_TVStore"
            };
        }

        protected override void PrepareRequestString()
        {
            // Only the region culture varies; no filter or paging parameters are sent.
            Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/tvshow?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                // Need to initialize the result to preserve any deeper selections on the filter collection
                Result = new StoreViewModel { Id = Id, DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_TVStoreText"), ClassID = "StoreViewModel_TVStore" };
                // Copies the saved names onto the new view model's SelectedGenre and
                // SelectedStudio objects, then sets ClearResult.
                var result = Result as StoreViewModel;
                result.SelectedGenre.Name = stateInfo["SelectedGenre"];
                result.SelectedStudio.Name = stateInfo["SelectedStudio"];
                ClearResult = true;
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            // Needs Result to be a StoreViewModel with both selections set, or the property reads
            // fail.
            var vm = Result as StoreViewModel;
            state["SelectedGenre"] = vm.SelectedGenre.Name;
            state["SelectedStudio"] = vm.SelectedStudio.Name;
            return state;
        }

    }
}
