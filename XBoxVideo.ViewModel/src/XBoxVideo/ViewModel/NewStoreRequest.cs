/*
 * Fetches either the new TV shows feed or the new movies feed from the media discovery service
 * into a NewStoreViewModel, choosing the feed by the request Id. Caching with the app-wide
 * lifetime is on from construction. ReadFromState recreates the view model after a restore, and no
 * extra state is saved.
 */
using BrataLio.ViewModel;
using System;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class NewStoreRequest : XboxServiceBase
    {
        public NewStoreRequest()
        {
        }


        public NewStoreRequest(string id)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {           
            this.IsCacheEnabled = true;
            this.CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            this.IsCompassFeedRequest = true;
            this.Result = new NewStoreViewModel { Id = id };
        }

        protected override void PrepareRequestString()
        {
            // Only the two known Ids produce a URL; any other Id leaves Request unchanged. Both
            // feeds put the current region culture string in the path.
            if (this.Id.Equals(ServiceRequestIds.NewTVRequest))
            {
                this.Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/tvshow?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }
            else if (this.Id.Equals(ServiceRequestIds.NewMoviesRequest))
            {
                this.Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/movie?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            }
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (this.Result == null)
            {
                this.Result = new NewStoreViewModel { Id = Id };
            }
        }


        public override StateInfo WriteToState()
        {
            return base.WriteToState();
        }
    }
}
