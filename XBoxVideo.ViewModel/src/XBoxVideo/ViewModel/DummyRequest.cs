/*
 * Builds a one-off EDS query for up to 100 TV series genre refiners in the current region, with a
 * plain ResultItem as its result.
 */
namespace XBoxVideo.ViewModel
{
    public class DummyRequest : XboxServiceBase
    {
        public DummyRequest()
        {
        }

        public DummyRequest(string id)
            : base(id, true)
        {
            this.IsEdsRequest = true;
            this.Result = new BrataLio.ViewModel.ResultItem();
        }

        protected override void PrepareRequestString()
        {
            var url = string.Format("{0}{1}/metadata/mediaItemTypes/TVSeries/queryRefiners/genre?maxItems=100&targetDevices=WindowsPC", MainViewModel.Instance.EdsBaseUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            // Appending the current tick count makes each request string differ from the previous
            // one.
            this.Request = string.Format("{0}&cachebuster={1}", url, System.DateTime.Now.Ticks);
        }
    }
}
