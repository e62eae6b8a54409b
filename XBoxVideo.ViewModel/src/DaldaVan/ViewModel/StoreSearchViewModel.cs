/*
 * Fills the store search results into the Movies, TVSeries and AllVideos collections inherited
 * from SearchVMBase. SetResult parses a JSON page, reads the total hit count and sorts each item
 * by MediaGroup. It then hands the lists to the dispatcher, where the paging request's Offset
 * decides between replacing and appending, and the Offset is advanced afterwards.
 * SetErrorMessageValues picks the empty-state or no-network text for each pivot. The two read-only
 * properties take their state from the shared MainViewModel.
 */
using System;
using System.Linq;
using System.Windows.Threading;
using Newtonsoft.Json.Linq;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{
    public class StoreSearchViewModel : SearchVMBase
    {
        #region Private variables
        /// <summary>
        /// Cache behind NoInternetErrorMessage.
        /// </summary>
        private string noInternetErrorMessage;
        #endregion

        #region Public variables

        /// <summary>
        /// Hides the base property. The message is rebuilt with the current search term only while
        /// offline and not showing collection results; otherwise the last built value is returned,
        /// which stays null until the first rebuild.
        /// </summary>
        public new string NoInternetErrorMessage
        {

            get
            {
                if (!MainViewModel.Instance.IsInternetAvailable && !MainViewModel.Instance.IsCollectionResults)
                    noInternetErrorMessage = string.Format(MainVMBase.InstanceBase.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText"), MainViewModel.Instance.SearchTerm);
                return noInternetErrorMessage;
            }

        }

        /// <summary>
        /// True only when online and showing store results rather than collection results.
        /// </summary>
        public bool ShowContent
        {
            get
            {
                return !MainViewModel.Instance.IsCollectionResults && MainViewModel.Instance.IsInternetAvailable;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Writes to the shared MainViewModel, so creating this view model switches the app-wide
        /// flag to store results.
        /// </summary>
        public StoreSearchViewModel()
        {
            MainViewModel.Instance.IsCollectionResults = false;
        }

        /// <summary>
        /// A parse failure is only logged: json stays null, nothing is dispatched, and
        /// base.SetResult isn't called.
        /// </summary>
        public override void SetResult(string data)
        {
            var moviesList = new System.Collections.Generic.List<Video>();
            var tvSeriesList = new System.Collections.Generic.List<Video>();
            var allVideosList = new System.Collections.Generic.List<Video>();
            var totalCount = 0;
            JObject json = null;
            try
            {
                json = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
            if (json != null)
            {
                JArray jsonData;
                Video item;
                Video combinedItem;
                string mediaGroup;
                // The total hit count comes from the first Totals entry, and it is stored on the
                // paging request only for the first page.
                totalCount = json["Totals"].FirstOrDefault()["Count"].JsonValueToInt();
                jsonData = json.SelectToken("Items") as JArray;
                if (jsonData != null)
                    foreach (var token in jsonData)
                    {
                        try
                        {
                            // Each token is loaded twice, so the typed list and AllVideos get
                            // separate Video objects, and only the combined copy gets
                            // LoadIsoImages. A token that throws is logged and skipped.
                            LoadDetails(token, out mediaGroup, out item);
                            if (mediaGroup.Equals("MovieType"))
                                moviesList.Add(item);
                            else
                                tvSeriesList.Add(item);

                            LoadDetails(token, out mediaGroup, out combinedItem);
                            combinedItem.LoadIsoImages();
                            allVideosList.Add(combinedItem);
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                {
                    // With a paging request whose Offset is 0, this is the first page, so the
                    // lists are cleared and AvailableRecordCount is set; a later page appends.
                    // Without a paging request the lists are always replaced. For example, a first
                    // page of 20 items moves Offset from 0 to 20, and the next response, seen at
                    // Offset 20, is appended.
                    var request = MainVMBase.InstanceBase.ServiceFactory.GetService(this) as IPagingServiceRequest;
                    if (request != null)
                    {
                        if (request.Offset == 0)
                        {
                            request.AvailableRecordCount = totalCount;
                            Movies.Collection.Clear();
                            TVSeries.Collection.Clear();
                            AllVideos.Collection.Clear();
                        }
                    }
                    else
                    {
                        Movies.Collection.Clear();
                        TVSeries.Collection.Clear();
                        AllVideos.Collection.Clear();
                    }
                    foreach (var videoItem in allVideosList)
                        AllVideos.Collection.Add(videoItem);
                    foreach (var movieItem in moviesList)
                        Movies.Collection.Add(movieItem);
                    foreach (var tvItem in tvSeriesList)
                        TVSeries.Collection.Add(tvItem);

                    // Offset is advanced after base.SetResult by the number of items sorted into
                    // Movies and TVSeries, which is the number of tokens whose first load
                    // succeeded.
                    base.SetResult(data);
                    //updating offset count in servicerequest
                    if (request != null)
                        request.Offset += moviesList.Count + tvSeriesList.Count;
                }), "");
            }
        }

        /// <summary>
        /// Chooses the empty-state text for each list, and sets headers only for signed-in users.
        /// Offline gives the no-network text, an empty list online gives the no-result text, and a
        /// non-empty list gives null. Signed-out users get the text on the pivot-level properties
        /// and signed-in users on each collection's ErrorMessage, with the other set cleared. When
        /// isBack is true, only the headers change, and base runs in both cases.
        /// </summary>
        public override void SetErrorMessageValues(bool isBack)
        {
            Movies.Header = MainViewModel.Instance.IsAuthenticated ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_StoreResultsText") : null;
            TVSeries.Header = MainViewModel.Instance.IsAuthenticated ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_StoreResultsText") : null;
            if (!isBack)
            {
                AllPivotErrorMessage = MainViewModel.Instance.IsInternetAvailable ? (AllVideos.Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText") : null) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText");
                if (!MainViewModel.Instance.IsAuthenticated)
                {
                    MoviesPivotErrorMessage = MainViewModel.Instance.IsInternetAvailable ? (Movies.Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText") : null) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText");
                    TVSeriesPivotErrorMessage = MainViewModel.Instance.IsInternetAvailable ? (TVSeries.Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText") : null) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText");
                    Movies.ErrorMessage = TVSeries.ErrorMessage = null;
                }
                else
                {
                    Movies.ErrorMessage = MainViewModel.Instance.IsInternetAvailable ? (Movies.Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText") : null) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText");
                    TVSeries.ErrorMessage = MainViewModel.Instance.IsInternetAvailable ? (TVSeries.Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText") : null) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoNetworkStoreSearchText");
                    MoviesPivotErrorMessage = TVSeriesPivotErrorMessage = null;
                }
                // A final pass clears every message for any list that has items, whatever was
                // chosen above.
                if (AllVideos.Collection.Count > 0)
                    AllPivotErrorMessage = null;
                if (Movies.Collection.Count > 0)
                    MoviesPivotErrorMessage = Movies.ErrorMessage = null;
                if (TVSeries.Collection.Count > 0)
                    TVSeriesPivotErrorMessage = TVSeries.ErrorMessage = null;
            }
            base.SetErrorMessageValues(isBack);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// MovieType means a movie and anything else a series. The thumbnail falls back from an
        /// exact-size image to one meeting a minimum width, then to the first image's ResizeUrl
        /// with a size query appended. The image is then loaded at ExtraLarge size.
        /// </summary>
        private void LoadDetails(JToken item, out string mediaGroup, out Video video)
        {
            video = new Video();
            mediaGroup = item.SelectToken("MediaGroup").JsonValueToString();
            video.Id = item.SelectToken("ZuneId").JsonValueToString();
            video.Name = item.SelectToken("Name").JsonValueToString();
            video.VideoType = mediaGroup.Equals("MovieType") ? VideoType.VideoMarketplaceMovie : VideoType.VideoMarketplaceSeries;
            var images = item["Images"] as JArray;
            video.ThumbnailUrl = ImageHelper.GetExactImageUrl(images, video.VideoType);
            //if image url doesn't match any of the custom size images, then fetch image which has width atleast '219' and
            //add additional custom width & height params to thumbnail url
            if (video.ThumbnailUrl == null)
            {
                video.ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(images, video.VideoType);
                //if the thumbnail url exists, then skip this.
                if (video.ThumbnailUrl == null)
                    video.ThumbnailUrl = item["Images"].FirstOrDefault()["ResizeUrl"].JsonValueToString() + (video.VideoType == VideoType.VideoMarketplaceMovie ? "&width=219&height=300&contenttype=image/jpeg&resize=true" : "&width=200&height=200&contenttype=image/jpeg&resize=true");
            }

            video.Image.LoadUrl(video.ThumbnailUrl, ImageSize.ExtraLarge, false, false);
        }

        #endregion

        #region Events
        #endregion
    }
}
