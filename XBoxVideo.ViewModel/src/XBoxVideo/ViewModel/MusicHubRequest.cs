using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Opens the media hub's landing page for one history item (its PlayerContext Id); the page
    /// goes on to the player, so nothing is fetched.
    /// </summary>
    public class MusicHubRequest : XboxServiceBase
    {
        public MusicHubRequest()
        {
            IsLoaded = true;
        }

        public MusicHubRequest(string hubId)
            : base(string.Format(ServiceRequestIds.MusicHubRequest, hubId), false)
        {
            Result = new MusicHubModel { Id = hubId, ClassID = Constants.MusicHubClassId };
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }
    }
}
