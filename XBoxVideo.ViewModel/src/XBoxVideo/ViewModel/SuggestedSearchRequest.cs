using BrataLio.ViewModel;
using System.Web;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Suggested Search Request
    /// </summary>
    public class SuggestedSearchRequest : BrataLio.ViewModel.ServiceRequestBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public SuggestedSearchRequest()
        {

        }

        /// <summary>
        /// Bing query-suggestion request; the id serves as both the result Id and its display name.
        /// </summary>
        public SuggestedSearchRequest(string id)
            : base(id, true)
        {
            Result = new SuggestedSearchResult { DisplayName = id, Id = id };            
        }

        public string SearchText { get; set; }

        /// <summary>
        /// Prepare the request string
        /// </summary>
        protected override void PrepareRequestString()
        {
            // The source is chosen by region: video, which includes TV, where the TV store is
            // supported, otherwise movies only.
            Request = string.Format("https://ssl-api.bing.com/qsonhs.aspx?mkt={0}&FORM=XBOXQ5&q={1}&ds={2} ",
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                HttpUtility.UrlEncode(SearchText),
                MainViewModel.Instance.AppSettings.IsSupportingTVStore ? "bbxvideofirstparty" : "bbxmoviesfirstparty");
        }

        /// <summary>
        /// Read from state
        /// </summary>
        public override async System.Threading.Tasks.Task ReadFromState(StateInfo stateInfo)
        {
            // Read base values
            await base.ReadFromState(stateInfo);

            // If the result doesn't exist, recreate it
            if (Result == null)
            {
                // On restore the display name comes from Title, not from the id as in the
                // constructor.
                Result = new SuggestedSearchResult { DisplayName = Title, Id = Id };
                // The address is rebuilt at once from the restored values; SearchText is not
                // saved, so it is empty at this point.
                PrepareRequestString();
            }
        }

        /// <summary>
        /// Write the request to the state
        /// </summary>
        public override StateInfo WriteToState()
        {
            var result = base.WriteToState();

            return result;
        }
    }
}
