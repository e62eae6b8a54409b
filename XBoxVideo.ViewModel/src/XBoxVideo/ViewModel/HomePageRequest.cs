using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The home page's request. Its result is the shared home view model; loading it fetches the
    /// parts of home not there yet (spotlight, which then loads collection, new TV and new movies,
    /// and the recommendations).
    /// </summary>
    public class HomePageRequest : XboxServiceBase
    {
        public HomePageRequest()
        {
        }

        public HomePageRequest(string id)
            : base(id, false)
        {
            Result = MainViewModel.Instance.HomeViewModel;
        }

        protected override void PrepareRequestString()
        {
        }

        protected override void OnLoad()
        {
            base.OnLoad();
            MainViewModel.Instance.HomeViewModel.PopulateMissingParts();
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            Result = MainViewModel.Instance.HomeViewModel;
        }
    }
}
