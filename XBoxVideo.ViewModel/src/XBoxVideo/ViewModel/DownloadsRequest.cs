/*
 * Wraps the active downloads list in a DownloadsCollection with a localized title and marks the
 * request loaded at once, because PrepareRequestString builds no request string. ReadFromState
 * recreates the same collection when a restore leaves Result null. WriteToState adds nothing to
 * the base state.
 */
using BrataLio.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class DownloadsRequest : XboxServiceBase
    {
        public DownloadsRequest()
        {
        }

        public DownloadsRequest(string id)
            : base(id, true)
        {            
            Result = new DownloadsCollection
            {
                DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadsText"),
                ClassID = "ActiveDownloads",
            };
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Nothing beyond the base state is read here; the collection needs only its fixed
            // title and class ID.
            if (this.Result == null)
            {
                this.Result = new DownloadsCollection
                {
                    DisplayName = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadsText"),
                    ClassID = "ActiveDownloads",
                };
            }
        }

        public override StateInfo WriteToState()
        {
            return base.WriteToState();
        }
    }
}
