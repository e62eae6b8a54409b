/*
 * Requests the discovery feed of one day's shows for the current region culture; Day is saved with
 * the page state and read back when rebuilding.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The discovery feed of the shows aired on one day, named by its lower-case English day name.
    /// </summary>
    public class LastNightShowsRequest : XboxServiceBase
    {
        public string Day { get; set; }

        public LastNightShowsRequest()
        {
        }

        public LastNightShowsRequest(string id)
            : base(id, true)
        {
            IsCompassFeedRequest = true;
            Result = new VideoCollection { Id = id, ClassID = "VideoCollection_LastNightShows" };
        }

        protected override void PrepareRequestString()
        {
            // Day is appended straight to the feed name, so it must already be in the form the
            // feed expects; a null Day formats as empty and gives the bare feed name.
            Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/Video/Feeds/2.0/lastnightontv{1}?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString, Day);
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Day and the empty collection are restored only when the base left no result.
            if (Result == null)
            {
                Day = stateInfo["Day"];
                Result = new VideoCollection { Id = Id, ClassID = "VideoCollection_LastNightShows" };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["Day"] = Day;
            return state;
        }
    }
}
