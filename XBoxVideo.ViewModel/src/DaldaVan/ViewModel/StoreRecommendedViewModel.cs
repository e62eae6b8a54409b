/*
 * Turns a JSON recommendations response into three bound lists: movies, everything that is not a
 * movie, and a combined list. SetResult parses the Items array and builds each Video twice through
 * LoadDetails, so no instance is shared between lists. It caps the number of items at TotalRecords
 * and then marshals a clear-and-refill of the three VideoCollection instances onto the dispatcher
 * before calling the base SetResult. ClearDataOnBackNavigation empties the same collections.
 */
using Newtonsoft.Json.Linq;
using BrataLio.ViewModel;
using System;
using System.Linq;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{
    public class StoreRecommendedViewModel : ResultItem
    {
        #region Private variables

        /// <summary>
        /// The three collections are created once in the constructor and later filled in place.
        /// Their setters raise no change notification, so replacing an instance doesn't update
        /// existing bindings.
        /// </summary>
        private VideoCollection movieRecommendations;
        private VideoCollection tvRecommendations;
        private VideoCollection recommendations;
        #endregion

        #region Public variables
        public StoreRecommendedViewModel()
        {
            this.MovieRecommendations = new VideoCollection();
            this.TVRecommendations = new VideoCollection();
            this.Recommendations = new VideoCollection();
        }

        public VideoCollection MovieRecommendations
        {
            get
            {
                return this.movieRecommendations;
            }

            set
            {
                this.movieRecommendations = value;
            }
        }

        public VideoCollection TVRecommendations
        {
            get
            {
                return this.tvRecommendations;
            }

            set
            {
                this.tvRecommendations = value;
            }
        }

        public VideoCollection Recommendations
        {
            get
            {
                return this.recommendations;
            }

            set
            {
                this.recommendations = value;
            }
        }

        /// <summary>
        /// Maximum number of items SetResult takes from a response. A value of 0 or less never
        /// equals the running count, so it sets no limit.
        /// </summary>
        public int TotalRecords { get; set; }

        #endregion

        #region Public Methods

        /// <summary>
        /// A parse failure stores the handled error in Error and returns before the dispatcher
        /// step. The lists then keep their previous contents, and base.SetResult isn't called.
        /// </summary>
        public override void SetResult(string data)
        {
            var moviesList = new System.Collections.Generic.List<Video>();
            var tvSeriesList = new System.Collections.Generic.List<Video>();
            var videosList = new System.Collections.Generic.List<Video>();
            Video item, combinedItem;
            int count = 0;
            JObject json = null;
            try
            {
                json = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                Error = ExceptionHandler.HandleError(data, ex, null);
                return;
            }

            if (json != null)
            {
                var jsonData = json["Items"] as JArray;
                if (jsonData != null)
                    foreach (var token in jsonData)
                    {
                        try
                        {
                            // Each token is loaded twice, giving separate Video objects for the
                            // type-specific list and for the combined list. Anything whose
                            // MediaGroup isn't MovieType goes into the TV list.
                            item = this.LoadDetails(token);
                            if (item.VideoType == VideoType.VideoMarketplaceMovie)
                                moviesList.Add(item);
                            else
                                tvSeriesList.Add(item);
                            //AllVideos
                            combinedItem = this.LoadDetails(token);
                            // Series join the combined list only when the TV store is supported;
                            // movies always join it.
                            if (combinedItem.VideoType != VideoType.VideoMarketplaceSeries)
                                videosList.Add(combinedItem);
                            else if (MainViewModel.Instance.AppSettings.IsSupportingTVStore)
                                videosList.Add(combinedItem);

                            // Only tokens that load without throwing are counted. For example,
                            // with TotalRecords 3 and the second token failing, tokens 1, 3 and 4
                            // are kept and the loop stops.
                            count++;
                            if (count == TotalRecords)
                                break;
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
            }

            // The bound collections are changed only inside this dispatcher callback, and
            // base.SetResult runs in the same callback after the refill. The string argument is
            // unused.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
            {
                this.TVRecommendations.Collection.Clear();
                this.MovieRecommendations.Collection.Clear();
                this.Recommendations.Collection.Clear();
                foreach (var tvItem in tvSeriesList)
                    this.TVRecommendations.Collection.Add(tvItem);

                foreach (var movieItem in moviesList)
                    this.MovieRecommendations.Collection.Add(movieItem);

                foreach (var videoItem in videosList)
                    this.Recommendations.Collection.Add(videoItem);

                // HasVideosOffline is raised by name on each collection so that bindings on it
                // re-read after the refill.
                this.TVRecommendations.RaisePropertyChanged("HasVideosOffline");
                this.MovieRecommendations.RaisePropertyChanged("HasVideosOffline");
                this.Recommendations.RaisePropertyChanged("HasVideosOffline");
                base.SetResult(data);
            }), "");
        }

        /// <summary>
        /// Builds a Video from one item: MovieType maps to a movie and any other group to a series.
        /// The thumbnail comes from the first of three sources that yields a URL: an exact-size
        /// image, then an image that meets a minimum width, then the first image's ResizeUrl with a
        /// size query appended, 219x300 for movies and 200x200 otherwise.
        /// </summary>
        private Video LoadDetails(JToken item)
        {
            var video = new Video();
            var mediaGroup = item.SelectToken("MediaGroup").JsonValueToString();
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

            video.Image = new IsolatedImage(video.ThumbnailUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);

            // Only the first explanation entry is used, since both branches break. Its Text is
            // used as is when the entry has no ExplanationItems. Otherwise it is formatted with an
            // empty {0} and the first item's Name as {1}; for example, "{0}Because you liked {1}"
            // with the name "A" gives "Because you liked A".
            var explanationItems = item["Explanations"] as JArray;
            if (explanationItems != null)
            {
                foreach (var explanationItem in explanationItems)
                {
                    var explanationItemString = string.Empty;
                    var explanetaion = explanationItem["ExplanationItems"] as JArray;
                    if (explanetaion != null)
                    {
                        foreach (var ex in explanetaion)
                        {
                            explanationItemString = ex["Name"].JsonValueToString();
                            break;
                        }
                    }
                    if (explanetaion == null)
                    {
                        video.ExplanationText = explanationItem["Text"].JsonValueToString();
                        break;
                    }
                    else
                    {
                        video.ExplanationText = string.Format(explanationItem["Text"].JsonValueToString(), "", explanationItemString);
                        break;
                    }
                }
            }

            return video;
        }

        #endregion

        #region Private Methods
        #endregion

        #region Events

        /// <summary>
        /// Clears each of the three lists that exists and has items; the collection objects
        /// themselves are kept for the next SetResult.
        /// </summary>
        public void ClearDataOnBackNavigation()
        {
            if (Recommendations != null && Recommendations.Collection.Count > 0)
            {
                Recommendations.Collection.Clear();
            }
            if (MovieRecommendations != null && MovieRecommendations.Collection.Count > 0)
            {
                MovieRecommendations.Collection.Clear();
            }
            if (TVRecommendations != null && TVRecommendations.Collection.Count > 0)
            {
                TVRecommendations.Collection.Clear();
            }
        }
        #endregion
    }
}
