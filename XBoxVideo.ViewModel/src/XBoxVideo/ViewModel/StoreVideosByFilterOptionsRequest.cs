/*
 * Builds a paged EDS browse request for store movies or TV series, filtered by genre and studio or
 * network and ordered by a chosen sort. PrepareRequestString turns the selected filters into query
 * fragments and asks GetSortOption for the orderBy value. It picks the movie or TV URL layout by
 * comparing Id against the request-id templates formatted with SortType. WriteToState saves the
 * filters and sort as strings, and ReadFromState restores them with an empty VideoCollection when
 * the base state left no result.
 */
using System;
using System.Linq;
using System.Threading.Tasks;

using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Request to fetch the video list from EDS based on the applied filters in Store and Store > Movies & TV pages
    /// for movies and TV shows.
    /// Based on sort order, genre and studio/network, the items are sorted and filtered respectively.
    /// </summary>
    public class StoreVideosByFilterOptionsRequest : XboxServiceBase, IPagingServiceRequest
    {

        /// <summary>
        /// Also takes part in the id check: Id must equal a ServiceRequestIds template formatted
        /// with this value, so a SortType that no longer matches Id makes PrepareRequestString skip
        /// both branches and leave Request as it was.
        /// </summary>
        public StorePageSortOrder SortType { get; set; }
        public string SelectedGenre { get; set; }
        public string SelectedStudio { get; set; }
        /// <summary>
        /// Sent as skipItems, with MaxResult as maxItems, to page through the list; for example
        /// Offset 40 with MaxResult 20 asks the service to skip 40 items and return up to 20.
        /// </summary>
        public int Offset { get; set; }

        public int AvailableRecordCount { get; set; }

        /// <summary>
        /// Sets only the JSON flag and leaves Result null, which is the case ReadFromState fills
        /// in.
        /// </summary>
        public StoreVideosByFilterOptionsRequest()
        {
            ReturnJson = true;
        }

        /// <summary>
        /// Id decides the movie or TV branch in PrepareRequestString and the purchase-count sort in
        /// GetSortOption, so it must be built from the matching ServiceRequestIds template and the
        /// same SortType.
        /// </summary>
        public StoreVideosByFilterOptionsRequest(string id) :
            base(id, true)
        {
            Result = new VideoCollection { Id = id };
            ReturnJson = true;


            IsEdsRequest = true;
        }

        protected override void PrepareRequestString()
        {
            // The localized all-genres label means no genre filter, so it becomes null and the
            // genre parameter is dropped; any other name is URL-encoded so spaces or ampersands
            // cannot split the query.
            string genre = SelectedGenre == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllGenresText") ? null : System.Web.HttpUtility.UrlEncode(SelectedGenre);
            // One property carries a studio for movies or a network for TV, so both localized
            // "all" labels clear the filter.
            string studio = SelectedStudio == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") ||
               SelectedStudio == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText") ? null : System.Web.HttpUtility.UrlEncode(SelectedStudio);
            string sortOption = GetSortOption();
            // The four movie cases differ only in the {2} and {3} fragments, which must end in "&"
            // whenever a filter is present so orderBy stays a separate parameter.
            if (Id.Equals(string.Format(ServiceRequestIds.MovieStoreVideosByFilterOptionsRequest, SortType))) // for movies
            {
                if (genre != null && studio != null)
                {
                    // Both filters: genre "Comedy" and studio "Studio A" give
                    // "browse?genre=Comedy&studio=Studio+A&orderBy=ReleaseDate&...", since
                    // UrlEncode turns the space into "+".
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                            , MainViewModel.Instance.EdsBaseUrl
                                                            , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                            , "genre=" + genre
                                                            , "&studio=" + studio + "&"
                                                            , sortOption
                                                            , MaxResult
                                                            , Offset
                                                            , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
                else if (genre != null)
                {
                    // Genre only: the second fragment is a lone "&" separating genre from orderBy.
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , "genre=" + genre
                                                              , "&"
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);

                }
                else if (studio != null)
                {
                    // Studio only: the studio pair takes the first slot and the lone "&" the
                    // second.
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , "studio=" + studio
                                                              , "&"
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
                else
                {
                    // No filters: both fragments are empty, giving "browse?orderBy=...".
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , ""
                                                              , ""
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
            }
            else if (Id.Equals(string.Format(ServiceRequestIds.TVStoreVideosByFilterOptionsRequest, SortType))) //for TV shows
            {
                // TV series use the same layout but send the studio selection as network=, and ask
                // for TVSeries items instead of Movie.
                if (genre != null && studio != null)
                {
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                               , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , "genre=" + genre
                                                              , "&network=" + studio + "&"
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
                else if (genre != null)
                {
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , "genre=" + genre
                                                              , "&"
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
                else if (studio != null)
                {
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , "network=" + studio
                                                              , "&"
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
                else
                {
                    Request = string.Format("{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}"
                                                              , MainViewModel.Instance.EdsBaseUrl
                                                              , MainViewModel.Instance.AppSettings.CurrentRegionCultureString
                                                              , ""
                                                              , ""
                                                              , sortOption
                                                              , MaxResult
                                                              , Offset
                                                              , MainViewModel.Instance.AppSettings.HashEdsGenericValue);
                }
            }
        }

        /// <summary>
        /// Returns Sort order string
        /// </summary>
        /// <returns> Sort Order string</returns>
        private string GetSortOption()
        {
            // Any SortType without a case below keeps this empty string, which produces
            // "orderBy=&" in the URL.
            string sortOption = string.Empty;
            switch (SortType)
            {
                case StorePageSortOrder.ReleaseDate:
                    sortOption = "ReleaseDate";
                    break;
                case StorePageSortOrder.SevenDaysPurchaseCount:
                    // Only the movie id gets the seven-day count; every other id, such as the TV
                    // one, is sent AllTimePurchaseCount, so a TV request with this sort yields
                    // orderBy=AllTimePurchaseCount.
                    if (Id.Equals(string.Format(ServiceRequestIds.MovieStoreVideosByFilterOptionsRequest, SortType)))
                        sortOption = "SevenDaysPurchaseCount";
                    else
                        sortOption = "AllTimePurchaseCount";
                    break;
                case StorePageSortOrder.SevenDaysRentalCount:
                    sortOption = "SevenDaysRentalCount";
                    break;
                case StorePageSortOrder.AllTimeUserRating:
                    // The user-rating choice maps to the service's AllTimeAverageRating ordering
                    // field.
                    sortOption = "AllTimeAverageRating";
                    break;
            }
            return sortOption;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Filters and sort are restored only when the base state left Result null; otherwise
            // the existing result is kept with the current property values.
            if (Result == null)
            {
                SelectedGenre = stateInfo["SelectedGenre"];
                SelectedStudio = stateInfo["SelectedStudio"];
                // Enum.Parse throws if "SortType" is missing or not a member name; WriteToState
                // stores the name from ToString so a saved value parses back.
                SortType = (StorePageSortOrder)Enum.Parse(typeof(StorePageSortOrder), stateInfo["SortType"]);
                Result = new VideoCollection { Id = Id };
            }
        }


        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();

            // Only the filters and sort order are stored here; Offset is not part of this state.
            state["SelectedGenre"] = SelectedGenre;
            state["SelectedStudio"] = SelectedStudio;
            state["SortType"] = SortType.ToString(); 

            return state;
        }
    }
}
