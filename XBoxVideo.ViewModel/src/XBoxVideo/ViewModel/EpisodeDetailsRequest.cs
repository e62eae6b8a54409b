/*
 * Builds the catalogue details query for one episode from MediaId, the region culture and the
 * stored details field hash, asking for JSON, and saves and restores MediaId and Title so the page
 * can be rebuilt.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The catalogue details of one episode, by its canonical media id.
    /// </summary>
    public class EpisodeDetailsRequest : XboxServiceBase
    {
        public string MediaId { get; set; }

        public string EpisodeId { get; set; }

        public EpisodeDetailsRequest()
        {
        }

        /// <summary>
        /// The base receives whether the internet is available at construction time. MediaId is not
        /// set here, so callers set it before the request string is built.
        /// </summary>
        public EpisodeDetailsRequest(string id, string title)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            Title = title;
            IsEdsRequest = true;
            Result = new EpisodeDetailsViewModel { Id = id, DisplayName = title };
        }

        protected override void PrepareRequestString()
        {
            Request = string.Format("{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                MediaId,
                MainViewModel.Instance.AppSettings.HashEdsDetailsValue);
            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Only when the base leaves no result are MediaId and Title read back; the rebuilt
            // result takes MediaId as its id.
            if (Result == null)
            {
                MediaId = stateInfo["MediaId"];
                Title = stateInfo["Title"];
                IsEdsRequest = true;
                Result = new EpisodeDetailsViewModel { Id = MediaId, DisplayName = Title };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            // These keys are exactly the ones ReadFromState reads back.
            state["MediaId"] = MediaId;
            state["Title"] = Title;
            return state;
        }
    }
}
