/*
 * Pages through store search results for movies and TV series, twenty items per page. The
 * constructor, or ReadFromState when no result was restored, sets the search term, the page size,
 * the service flag and a fresh search view model. PrepareRequestString then builds the address
 * from the term, the page size and Offset. WriteToState saves only the search term on top of the
 * base values.
 */
using BrataLio.ViewModel;
using System.Web;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class StoreSearchRequest : XboxServiceBase, IPagingServiceRequest
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public StoreSearchRequest()
        {

        }

        public StoreSearchRequest(string id, string searchTerm)
            : base(id, true)
        {
            // Page size; with Offset it sets the page window, e.g. Offset 40 asks for items 41 to
            // 60.
            MaxResult = 20;

            SearchTerm = searchTerm;
            IsEdsRequest = true;

            Result = new StoreSearchViewModel
            {
                Id = id,
                DisplayName = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_SearchHeaderText"), SearchTerm),
                ClassID = "StoreSearchViewModel_Search",
                AssociatedSearchTerm = SearchTerm
            };
        }

        protected override void PrepareRequestString()
        {
            // The search term is URL-encoded so spaces or symbols such as & cannot break the
            // query; Offset is sent as the count of items to skip.
            Request = string.Format("{0}{1}/crossMediaGroupSearch?q={2}&desiredMediaItemTypes=Movie.TVSeries&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}",
                MainViewModel.Instance.EdsBaseUrl,
                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                HttpUtility.UrlEncode(SearchTerm),
                MaxResult,
                Offset,
                MainViewModel.Instance.AppSettings.HashEdsGenericValue);

            // The heading is rebuilt on each call so it follows a SearchTerm changed after
            // construction.
            Result.DisplayName = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_SearchHeaderText"), SearchTerm);
        }

        public string SearchTerm { get; set; }

        /// <summary>
        /// Offset for the result
        /// </summary>
        public int Offset { get; set; }

        /// <summary>
        /// Total number of records available
        /// </summary>
        public int AvailableRecordCount { get; set; }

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
                // Only the search term comes back from state; page size and service flag are reset
                // to the constructor's values, so both paths give the same request.
                SearchTerm = stateInfo["SearchTerm"];

                MaxResult = 20;
                IsEdsRequest = true;
                Result = new StoreSearchViewModel
                {
                    Id = Id,
                    DisplayName = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_SearchHeaderText"), SearchTerm),
                    ClassID = "StoreSearchViewModel_Search",
                    AssociatedSearchTerm = SearchTerm
                };
            }
        }

        /// <summary>
        /// Write the request to the state
        /// </summary>
        public override StateInfo WriteToState()
        {
            var result = base.WriteToState();

            // Saved under the same key that ReadFromState reads back.
            result["SearchTerm"] = SearchTerm;

            return result;
        }
    }
}
