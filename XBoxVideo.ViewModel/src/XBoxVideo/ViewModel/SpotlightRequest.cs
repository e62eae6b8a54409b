/*
 * Builds the request for the regional spotlight feed, with caching turned on for the app's cache
 * lifetime and the compass-feed flag set. Its result target is the shared home view model
 * instance, not a new object.
 */
namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Describes a request for spotlight
    /// </summary>
    public class SpotlightRequest : XboxServiceBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SpotlightRequest()
        {

        }

        public SpotlightRequest(string id)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            // Override default cache settings
            IsCacheEnabled = true;
            base.CacheLifetime = MainViewModel.Instance.CacheLifeTime;
            IsCompassFeedRequest = true;
            Result = MainViewModel.Instance.HomeViewModel;
        }

        protected override void PrepareRequestString()
        {
            // The region culture string is read each time the address is built, so a region change
            // applies to the next request.
            Request = string.Format("http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/spotlight?schema=2.0", MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
        }
    }
}
