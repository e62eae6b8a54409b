using BrataLio.ViewModel;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Opens the player on a title; the playback is built by the caller, so nothing is fetched.
    /// </summary>
    public class PlayerRequest : XboxServiceBase
    {
        public PlayerRequest()
        {
            IsLoaded = true;
        }

        public PlayerRequest(string id, PlayBack playBack)
            : base(id, false)
        {
            playBack.ClassID = Constants.PlayerClassId;
            Result = playBack;
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }
    }
}
