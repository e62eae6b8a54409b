using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class MovieStoreRequest : XboxServiceBase
    {
        public string PivotName { get; set; }

        public MovieStoreRequest()
        {
        }

        public MovieStoreRequest(string id) :
            base(id, true)
        {
            IsCompassFeedRequest = true;

            Result = new StoreViewModel
            {
                Id = id,
                DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_MovieStoreText"),
                ClassID = "StoreViewModel_MovieStore"
            };
        }

        protected override void PrepareRequestString()
        {
            Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/movie?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                Result = new StoreViewModel { Id = Id, DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_MovieStoreText"), ClassID = "StoreViewModel_MovieStore" };
                var result = Result as StoreViewModel;
                result.SelectedGenre.Name = stateInfo["SelectedGenre"];
                result.SelectedStudio.Name = stateInfo["SelectedStudio"];
                ClearResult = true;
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            var vm = Result as StoreViewModel;
            state["SelectedGenre"] = vm.SelectedGenre.Name;
            state["SelectedStudio"] = vm.SelectedStudio.Name;
            return state;
        }
    }
}
