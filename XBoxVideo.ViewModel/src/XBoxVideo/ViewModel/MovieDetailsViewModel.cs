/*
 * Builds the movie details view model from a JSON catalogue response and keeps the page's bindable
 * state in step with purchase, rating and format changes. SetResult parses the payload and passes
 * its Items array to InitiateParsing. That method fills in the title, cast, genres, critic reviews
 * and images, starts the user-rating lookup, and queues GetPurchaseDetails and then
 * SetFreePurchaseOfferDetails on the UI dispatcher for the Providers array. GetPurchaseDetails
 * uses AddOffers to reduce the raw offers to a few of the cheapest, then sets SelectedVideoFormat.
 * That setter copies the chosen format's lowest buy and rent prices into OfferInstanceDetails and
 * raises the format-dependent label properties. The page drives related videos, offline licenses
 * and UI refreshes separately through LoadRelatedVideos, UpdatePurchaseHistoryUIState and
 * RefreshPageUIState.
 */
using DaldaVan.ViewModel;
namespace XBoxVideo.ViewModel
{
    #region Using directives

    using BrataLio.ViewModel;
    using Newtonsoft.Json.Linq;
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Windows;
    using System.Windows.Threading;
    using System.Windows.Input;
    using XBoxVideo.ViewModel.Helpers;

    #endregion

    /// <summary>
    /// Represents a movie item
    /// </summary>
    public class MovieDetailsViewModel : Video
    {
        /// <summary>
        /// Rating-count text as formatted by InitiateParsing. It is read back through Ratings,
        /// which may hide it behind the user-rating text or turn a zero count into an empty string.
        /// </summary>
        private string ratings;

        private Studio studio;

        private List<Critic> criticReviews;

        private List<Cast> directors;

        private List<Cast> writers;

        private List<Cast> actors;

        private VideoCollection relatedVideos;

        private ICommand launchBrowserCommand;

        private ICommand switchVideoFormatCommand;

        private OfferInstance offerInstanceDetails;

        /// <summary>
        /// Starts false and is set back to false on the dispatcher before each rating lookup, so a
        /// rating from an earlier lookup does not stay on screen.
        /// </summary>
        private bool isUserRated = false;

        /// <summary>
        /// Bound to the format toggle. OnSwitchingVideoFormat reads it to pick a format, and
        /// GetPurchaseDetails sets it to false after choosing the default format.
        /// </summary>
        private bool isHDSelected;

        /// <summary>
        /// Which format's prices are currently copied into OfferInstanceDetails. Change it through
        /// the SelectedVideoFormat property, whose setter does the copying; writing the field
        /// directly leaves the prices unchanged.
        /// </summary>
        private VideoFormat selectedVideoFormat;

        /// <summary>
        /// Set to true by the related-videos download handler. This auto-property raises no change
        /// notification.
        /// </summary>
        public bool IsRelatedVideosLoaded { get; set; }

        /// <summary>
        /// Gets a value indicating whether any cast is available.
        /// </summary>
        public bool IsCastAvailable
        {
            get
            {
                // Writers are not counted, so a title that lists only writers reports no cast. The
                // lazy getters mean unset lists count as zero instead of throwing.
                return Directors.Count + Actors.Count > 0;
            }
        }

        /// <summary>
        /// Gets or sets a value to check if user rated or not
        /// </summary>
        public bool IsUserRated
        {
            get
            {
                return isUserRated;
            }

            set
            {
                // Ratings is raised as well because its getter switches to the localized
                // your-rating text whenever this flag is true.
                isUserRated = value;
                RaisePropertyChanged("IsUserRated");
                RaisePropertyChanged("Ratings");
            }
        }

        public ICommand LaunchBrowserCommand
        {
            get
            {
                // Created on first read and cached in the field, so repeated reads by bindings
                // share one command instance. The command parameter is the URL to open.
                return launchBrowserCommand = launchBrowserCommand ?? new RelayCommand<string>(OnLaunchBrowserCommand);
            }
        }

        public ICommand SwitchVideoFormatCommand
        {
            get
            {
                // Cached the same way. This command takes no parameter and reads IsHDSelected when
                // it runs.
                return switchVideoFormatCommand = switchVideoFormatCommand ?? new RelayCommand(OnSwitchingVideoFormat);
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        public string Description { get; set; }

        /// <summary>
        /// Gets or sets the ratings.
        /// </summary>
        /// <value>
        /// The ratings.
        /// </value>
        public string Ratings 
        {
            get
            {
                // A user rating takes precedence over the aggregate count, and the getter then
                // returns a localized resource instead of the stored text.
                if (IsUserRated)
                {
                    return MainViewModel.Instance.GetStringResource("WP8_VIDEO_YourRatingText");
                }
                else
                {
                    // A count of "0" displays as an empty string, so an unrated title shows no
                    // count.
                    return ratings == "0" ? string.Empty : ratings;
                }
            }

            set
            {
                // Raises no change notification itself. The page learns of a change through
                // IsUserRated's setter, which raises Ratings.
                ratings = value;
            }
        }

        private double averageRating;
        /// <summary>
        /// Holds either the aggregate score scaled by InitiateParsing or, once GetRating finds one,
        /// the user's own rating value.
        /// </summary>
        public double AverageRating
        {
            get { return averageRating; }
            // Raised as TVDetailsViewModel's is, so the details page's rating text follows the parsed value.
            set { averageRating = value; RaisePropertyChanged("AverageRating"); }
        }

        /// <summary>
        /// Gets or sets the duration.
        /// </summary>
        /// <value>
        /// The duration.
        /// </value>
        public string DisplayDuration { get; set; }
      
        /// <summary>
        /// Gets or sets the parental rating.
        /// </summary>
        /// <value>
        /// The parental rating.
        /// </value>
        public string ParentalRating { get; set; }

        // <summary>
        /// Gets or sets the studio.
        /// </summary>
        /// <value>
        /// The studio.
        /// </value>
        public Studio Studio 
        {
            get
            {
                // Created on first read, so InitiateParsing can assign Studio.Name without
                // checking for null.
                return studio = studio ?? new Studio();
            } 

            set
            {
                studio = value;
            }
        }

        /// <summary>
        /// Gets or sets the genre.
        /// </summary>
        /// <value>
        /// The genre.
        /// </value>
        public string Genre { get; set; }

        /// <summary>
        /// Gets or sets the review score.
        /// </summary>
        /// <value>
        /// The review score.
        /// </value>
        public string ReviewScore { get; set; }

        /// <summary>
        /// Gets or sets the movie review score count.
        /// </summary>
        /// <value>
        /// The movie's score count.
        /// </value>
        public string ReviewScoreCount { get; set; }

        /// <summary>
        /// Gets the review score as the app words it, e.g. "88% Approved".
        /// </summary>
        public string ReviewScoreText
        {
            get
            {
                // ReviewScore is inserted as the raw text read from the review source. If
                // ReviewScore was never set, string.Format formats the null argument as empty.
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ReviewScoreText_Percentage"), ReviewScore);
            }
        }

        /// <summary>
        /// Gets the count of reviews behind the score as the app words it, e.g. "(142 Reviews)".
        /// </summary>
        public string ReviewScoreCountText
        {
            get
            {
                // ReviewScoreCount is likewise inserted as raw text from the review source into
                // the localized count pattern.
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ReviewsText_Count"), ReviewScoreCount);
            }
        }

        /// <summary>
        /// Gets or sets the name of the review source.
        /// </summary>
        /// <value>
        /// The name of the review source.
        /// </value>
        public string ReviewSourceName { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is fresh.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is fresh; otherwise, <c>false</c>.
        /// </value>
        public bool IsFresh { get; set; }

        /// <summary>
        /// Gets or sets the review source URL.
        /// </summary>
        /// <value>
        /// The review source URL.
        /// </value>
        public string ReviewSourceUrl { get; set; }

        /// <summary>
        /// Gets or sets the critic reviews.
        /// </summary>
        /// <value>
        /// The critic reviews.
        /// </value>
        public List<Critic> CriticReviews  
        {
            get
            {
                // Created on first read so bindings always see a list. InitiateParsing replaces
                // the whole list when the response carries a review-source array.
                return criticReviews = criticReviews ?? new List<Critic>();
            }

            set
            {
                criticReviews = value;
            }
        }

        // <summary>
        /// Gets or sets the directors.
        /// </summary>
        /// <value>
        /// The directors.
        /// </value>
        public List<Cast> Directors 
        {
            get
            {
                // Created on first read, so IsCastAvailable and the contributor loop can use the
                // list before any data has arrived.
                return directors = directors ?? new List<Cast>();
            } 

            set
            {
                directors = value;
            }    
        }
        
        // <summary>
        /// Gets or sets the actors.
        /// </summary>
        /// <value>
        /// The actors.
        /// </value>
        public List<Cast> Actors 
        {
            get
            {
                return actors = actors ?? new List<Cast>();
            } 

            set
            {
                actors = value;
            } 
        
        }
 
        /// <summary>
        /// Gets or sets the writers.
        /// </summary>
        /// <value>
        /// The writers.
        /// </value>
        public List<Cast> Writers 
        {
            get
            {
                // Created on first read. The contributor loop in InitiateParsing adds to this
                // getter's list directly.
                return writers = writers ?? new List<Cast>();
            }

            set
            {
                writers = value;
            }
        
        }

        /// <summary>
        /// Gets or sets the related videos.
        /// </summary>
        /// <value>
        /// The related videos.
        /// </value>
        public VideoCollection RelatedVideos 
        {
            get
            {
                // The default collection uses the medium movie tile layout. The getter also
                // returns a new default collection after the setter has been given null.
                return relatedVideos = relatedVideos ?? new VideoCollection { MovieTileType = TileType.MediumMovieTile };
            }

            set
            {
                relatedVideos = value;
                // Raises the notification even when the same instance is assigned again, as
                // LoadRelatedVideos does after taking the request's result.
                RaisePropertyChanged("RelatedVideos");
            }
        }

        /// <summary>
        /// Gets or sets the release date.
        /// </summary>
        /// <value>
        /// The release date.
        /// </value>
        public string ReleaseDate { get; set; }

        /// <summary>
        /// Gets a value indicating whether this instance has movie details in Xbox.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance is details available; otherwise, <c>false</c>.
        /// </value>
        public bool IsDetailsAvailable
        {
            get
            {
                // True once a parsed item has supplied a non-empty name. A response with no usable
                // Items leaves the details unavailable.
                return !string.IsNullOrEmpty(Name);
            }
        }

        /// <summary>
        /// Whether the title is in the collection and not removed from it.
        /// </summary>
        public bool IsActiveInCollection
        {
            // Asks the purchase history on every read and raises no notification of its own, so
            // its value is only as current as the last time a binding read it.
            get { return PurchaseHistoryHelper.IsActiveInCollection(Id, VideoType.VideoMarketplaceMovie); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [no result] is selected.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [no result]; otherwise, <c>false</c>.
        /// </value>
        public bool NoResult { get; set; }

        /// <summary>
        /// Gets or sets the selected related movie id.
        /// </summary>
        /// <value>
        /// The selected related movie id.
        /// </value>
        public string SelectedRelatedMovieId { get; set; }   

        /// <summary>
        /// Gets or sets the offer instance.
        /// </summary>
        /// <value>
        /// The offer instance.
        /// </value>
        public OfferInstance OfferInstanceDetails 
        {
            get
            {
                // Created on first read so that getters such as PriceVisibility and PlayButtonText
                // can read IsFree and OfferDetailsList before any provider data has been parsed.
                return offerInstanceDetails = offerInstanceDetails ?? new OfferInstance();
            }

            set
            {
                offerInstanceDetails = value;
                // PriceVisibility depends on which offer object is held, so it is raised whenever
                // the object is replaced.
                RaisePropertyChanged("PriceVisibility");
            }
        }

        /// <summary>
        /// Gets the price visibility.
        /// </summary>
        /// <value>
        /// The price visibility.
        /// </value>
        public bool PriceVisibility
        {
            get
            {
                // The price is hidden when the title is owned or free, or when there are no parsed
                // offers. A null or empty OfferDetailsList, the state before GetPurchaseDetails
                // runs, therefore also hides it.
                if (IsPurchased || OfferInstanceDetails.IsFree || OfferInstanceDetails.OfferDetailsList == null || OfferInstanceDetails.OfferDetailsList.Count == 0)
                {
                    return false;
                }

                return true;
            }
        }

        public string PlayButtonText
        {
            get
            {
                string playButtonText = string.Empty;

                // A free title the user does not yet own shows Play instead of the trailer label.
                if (!IsPurchased && OfferInstanceDetails.IsFree)
                {
                    playButtonText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayText");
                    return playButtonText;
                }

                // An owned title shows Play when its saved startup position is 0 and Resume
                // otherwise; for example, 0 seconds gives Play and 125 gives Resume. An unowned
                // paid title shows the play-trailer label.
                playButtonText = IsPurchased ? (this.PlaybackHistoryItem.StartupPositioninSeconds == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayText") : MainViewModel.Instance.GetStringResource("WP8_VIDEO_ResumeText")) : MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayTrailerText");

                return playButtonText;
            }
        }

        public bool IsHDSelected
        {
            get
            {
                return isHDSelected;
            }

            set
            {
                isHDSelected = value;
                // The setter only stores the value and notifies. OnSwitchingVideoFormat, run by
                // the switch command, applies the value to SelectedVideoFormat.
                RaisePropertyChanged("IsHDSelected");
            }
        }

        public VideoFormat SelectedVideoFormat
        {
            get
            {
                return selectedVideoFormat;
            }

            set
            {
                // The prices are cleared first. A format with no buy or rent offer then ends with
                // empty prices and null display prices instead of the previous format's values.
                selectedVideoFormat = value;

                OfferInstanceDetails.BuyPrice = string.Empty;
                OfferInstanceDetails.RentPrice = string.Empty;
                OfferInstanceDetails.BuyDisplayPrice = null;
                OfferInstanceDetails.RentDisplayPrice = null;
            
                // Reads the OfferDetailsList filled by GetPurchaseDetails. The query is lazy, so
                // Count, Min and Where below each re-run it over that list.
                IEnumerable<OfferDetail> videoBuyOffers = OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == selectedVideoFormat && p.DistributionRight == PurchaseAction.Buy);

                if (videoBuyOffers.Count() != 0)
                {
                    // Picks the cheapest buy offer for the format, taking the first one when
                    // prices tie. For example, SD buy prices of 9.99 and 14.99 give 9.99.
                    OfferDetail buyOfferDetail = videoBuyOffers.Where(p => p.Price == videoBuyOffers.Min(q => q.Price)).FirstOrDefault();

                    if (buyOfferDetail != null)
                    {
                        // A price of 0 leaves BuyDisplayPrice null, so a free offer shows no
                        // display price, while BuyPrice still becomes the text 0.
                        if (buyOfferDetail.Price > 0)
                        {
                            OfferInstanceDetails.BuyDisplayPrice = buyOfferDetail.DisplayPrice;
                        }
                        
                        OfferInstanceDetails.BuyPrice = buyOfferDetail.Price.ToString();
                    }
                }

                // Rent offers go through the same selection, whether or not a buy offer was found
                // above.
                IEnumerable<OfferDetail> videoRentOffers = OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == selectedVideoFormat && p.DistributionRight == PurchaseAction.Rent);

                if (videoRentOffers.Count() != 0)
                {
                    OfferDetail rentOfferDetail = videoRentOffers.Where(p => p.Price == videoRentOffers.Min(q => q.Price)).FirstOrDefault();

                    if (rentOfferDetail != null)
                    {
                        if (rentOfferDetail.Price > 0)
                        {
                            OfferInstanceDetails.RentDisplayPrice = rentOfferDetail.DisplayPrice;
                        }

                        OfferInstanceDetails.RentPrice = rentOfferDetail.Price.ToString();
                    }
                }
                
                // The nested price fields raise nothing themselves, so the whole
                // OfferInstanceDetails is announced, followed by every label that depends on the
                // selected format.
                RaisePropertyChanged("OfferInstanceDetails");

                RaisePropertyChanged("SwitchText");
                RaisePropertyChanged("RentText");
                RaisePropertyChanged("BuyText");
                RaisePropertyChanged("BuyDisplayText");
                RaisePropertyChanged("RentDisplayText");
                
            }
        }

        public bool IsHDAvailable
        {
            get
            {
                if (this.OfferInstanceDetails.OfferDetailsList != null)
                {
                    // True when any kept offer is HD. GetPurchaseDetails keeps HD offers only on
                    // the buy side, so in practice this means an HD purchase option exists.
                    return this.OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.HD).Count() > 0;
                }

                return false;
            }
        }

        public bool IsSDAvailable
        {
            get
            {
                if (this.OfferInstanceDetails.OfferDetailsList != null)
                {
                    // SD entries can be the SD streaming buy offer or either of the SD rent offers
                    // kept by GetPurchaseDetails.
                    return this.OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.SD).Count() > 0; 
                }

                return false;
            }
        }

        public bool IsBothFormatAvailable
        {
            get
            {
                // The format switch is offered only when both formats have offers and the title is
                // not free.
                return this.IsHDAvailable && this.IsSDAvailable && !this.OfferInstanceDetails.IsFree;
            }
        }

        public string SwitchText
        {
            get 
            {
                // With HD selected the label offers a switch to SD. Any other value, the default
                // included, offers a switch to HD.
                var text = this.SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_SwitchToSDText":"WP8_VIDEO_SwitchToHDText";

                return MainViewModel.Instance.GetStringResource(text);
            }
        }

        public string RentText
        {
            get
            {
                // HD selects the HD resource keys and any other value selects the SD ones. The buy
                // labels below follow the same rule.
                var text = this.SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_RentHDText" : "WP8_VIDEO_RentSDText";

                return MainViewModel.Instance.GetStringResource(text);
            }
        }

        public string BuyText
        {
            get
            {
                var text = this.SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_BuyHDText" : "WP8_VIDEO_BuySDText";

                return MainViewModel.Instance.GetStringResource(text);
            }
        }

        /// <summary>
        /// Gets the buy button text.
        /// </summary>
        /// <value>
        /// The buy button text.
        /// </value>
        public string BuyDisplayText
        {
            get
            {
                // The caps variants label the buttons themselves. Every one of these
                // format-dependent labels is raised by the SelectedVideoFormat setter, so it
                // changes together with the prices.
                var text = this.SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_BuyHDCapsText" : "WP8_VIDEO_BuySDCapsText";

                return MainViewModel.Instance.GetStringResource(text);
            }
        }

        /// <summary>
        /// Gets the rent button text.
        /// </summary>
        /// <value>
        /// The rent button text.
        /// </value>
        public string RentDisplayText
        {
            get
            {
                var text = this.SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_RentHDCapsText" : "WP8_VIDEO_RentSDCapsText";

                return MainViewModel.Instance.GetStringResource(text);
            }
        }

        /// <summary>
        /// Sets the result.
        /// </summary>
        /// <param name="data">The data.</param>
        public override void SetResult(string data)
        {
            JObject jsonObject = null;

            try
            {
                // A payload that is not valid JSON sets Error from the exception handler and
                // returns before base.SetResult is queued.
                jsonObject = JObject.Parse(data);
            }
            catch(Exception ex)
            {
                Error = ExceptionHandler.HandleError(data, ex, null);
                return;
            }


            if (jsonObject != null)
            {
                // Without an Items array the response is flagged as no result, but base.SetResult
                // is still queued below.
                JArray itemsArray = jsonObject["Items"] as JArray;
                
                if (itemsArray != null)
                {
                    // Every entry of the array is parsed into this same object, so when there are
                    // several entries the last one's values stand.
                    InitiateParsing(itemsArray);

                    this.PreviewUrl = null;
                    this.AssetLocationError = null;

                    // Owned titles load their thumbnail from isolated storage with a placeholder
                    // image. Other titles fetch it by URL at the extra-large size and then load
                    // their stored images.
                    if (IsPurchased)
                    {
                        Image = new IsolatedImage(ThumbnailUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                        Image.LoadIsoImageAsync();
                    }
                    else
                    {
                        Image.LoadUrl(ThumbnailUrl, ImageSize.ExtraLarge, false, false);
                        LoadIsoImages();
                    }
                    
                }
                else
                {
                    NoResult = true;
                }
            }

            // base.SetResult is queued on the UI dispatcher. The Action<string> form requires an
            // argument, so an empty string is passed and the lambda does not use it.
            MainViewModel.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                base.SetResult(data);
            }), string.Empty);
        }

        private void SetFreePurchaseOfferDetails()
        {
            // A title counts as free before purchase when it is free and not yet owned.
            // RefreshPageUIState recomputes the same flag later.
            IsFreePrePurchased = !IsPurchased && OfferInstanceDetails.IsFree;

            if (OfferInstanceDetails.OfferDetailsList != null)
            {
                // Prefers the first SD buy offer and falls back to the first SD streaming rent
                // offer. For example, a list holding only an SD streaming rent yields that rent's
                // signed offer and offer id.
                OfferDetail preferedRightOfferDetail = (OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.SD && p.DistributionRight == PurchaseAction.Buy)).FirstOrDefault();

                if (preferedRightOfferDetail == null)
                {
                    preferedRightOfferDetail = (OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == VideoFormat.SD && p.DistributionRight == PurchaseAction.Rent && p.DeliveryFormatType == DeliveryFormat.Streaming)).FirstOrDefault();
                }

                // When neither kind matches, the free-purchase fields keep their previous values.
                if (preferedRightOfferDetail != null)
                {
                    FreePurchaseSignedOffer = preferedRightOfferDetail.SignedOffer;
                    FreePurchaseOfferId = preferedRightOfferDetail.OfferId;
                }
            }
        }

        /// <summary>
        /// Initiates the parsing.
        /// </summary>
        /// <param name="items">The items.</param>
        private void InitiateParsing(JArray items)
        {
            // Stays null when no region culture is set. In that case the rating count is not
            // formatted and Ratings keeps whatever value it had before.
            NumberFormatInfo numberFormat = null;

            if (MainViewModel.Instance.AppSettings.CurrentRegionCultureString != null)
            {
                numberFormat = new CultureInfo(MainViewModel.Instance.AppSettings.CurrentRegionCultureString).NumberFormat;
            }

            foreach (JToken item in items)
            {
                // Each item has its own try block. An exception in one entry is passed to
                // Unhandled, and the loop continues with the next entry, keeping whatever fields
                // were already set.
                try
                {
                    Id = item.JsonValueToString("ZuneId");

                    IsAssetLocationCompleted = false;
                   
                    IsPreviewUrlAvailable = !string.IsNullOrEmpty(item.JsonValueToString("PreviewUrl"));

                    // The preview asset location is requested only for unowned titles that have a
                    // preview URL.
                    if (!IsPurchased && IsPreviewUrlAvailable)
                    {
                        GetPreviewAssetLocation();
                    }

                    MediaId = item.JsonValueToString("ID");
                    Name = item.JsonValueToString("Name");

                    if (numberFormat != null)
                    {
                        // The N0 format gives a whole number grouped by the region culture's
                        // separators; for example, 12345 becomes 12,345 in a culture that groups
                        // with commas.
                        Ratings = item.JsonValueToInt("AllTimeRatingCount").ToString("N0", numberFormat);
                    }

                    // The service's average is multiplied by 5; for example, 0.84 becomes 4.2.
                    // GetRating may later replace this with the user's own value.
                    AverageRating = Convert.ToDouble(item.JsonValueToDouble("AllTimeAverageRating")) * 5;

                    // The duration text is converted to seconds first, and the display string is
                    // built from those seconds.
                    DurationInSeconds = PlaybackHelper.ConvertDurationtoSeconds(item.JsonValueToString("Duration"));
                    DisplayDuration = PlaybackHelper.ConvertToDurationFormat(DurationInSeconds, true);  
                    ParentalRating = item.JsonValueToString("ParentalRating");
                    // The studio name is read only when the Studios array has an entry.
                    JToken studioToken = item["Studios"] != null ? item["Studios"].FirstOrDefault() : null;
                    // Only the first studio entry is used, and Studio's lazy getter supplies the
                    // object to name.
                    if (studioToken != null)
                    {
                        Studio.Name = studioToken.JsonValueToString("Name");
                    }
                    Description = item.JsonValueToString("Description");
                    // Only the year of the release date is kept, as a string.
                    ReleaseDate = item.JsonValueToDateTime("ReleaseDate").Year.ToString();

                    JArray imagesArray = item["Images"] as JArray;
                    // The thumbnail is chosen by trying, in order, the exact-size image, then an
                    // image of at least a minimum width, and finally the first image's ResizeUrl
                    // with a fixed 219 by 300 JPEG resize query appended.
                    ThumbnailUrl = ImageHelper.GetExactImageUrl(imagesArray, VideoType.VideoMarketplaceMovie);
                    BackgroundImageUrl = ImageHelper.GetBackgroundImageUrl(imagesArray);

                    if (ThumbnailUrl == null)
                    {
                        ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(imagesArray, VideoType.VideoMarketplaceMovie);

                        if (ThumbnailUrl == null)
                        {
                            ThumbnailUrl = string.Format("{0}{1}", item["Images"].FirstOrDefault().JsonValueToString("ResizeUrl"), "&width=219&height=300&contenttype=image/jpeg&resize=true");
                        }
                    }

                    // The share link is built only when a region culture is set, using that
                    // culture string and Id.
                    if (MainViewModel.Instance.AppSettings.CurrentRegionCultureString != null)
                    {
                        ShareUrl = string.Format("http://marketplace.xbox.com/{0}/Movie/details/{1}", MainViewModel.Instance.AppSettings.CurrentRegionCultureString, Id);
                    }

                    // When there is no background image, the thumbnail is used as the background
                    // as well.
                    if (BackgroundImageUrl == null)
                    {
                        BackgroundImageUrl = ThumbnailUrl;
                    }

                    ThumbnailUrl_MusicHub = ThumbnailUrl;

                    if (ThumbnailUrl_MusicHub == null)
                    {
                        string filteredString = ThumbnailUrl.Replace("&width=219&height=300&contenttype=image/jpeg&resize=true", "");
                        ThumbnailUrl_MusicHub = string.Format("{0}{1}", filteredString, "&width=219&height=300&contenttype=image/jpeg&resize=true");
                    }

                    JArray genresArray = item["Genres"] as JArray;
                    if (genresArray != null)
                    {
                        // Names are joined with a comma and a space, so entries Drama and Comedy
                        // give "Drama, Comedy". An empty array gives an empty string, and a
                        // missing array leaves Genre unchanged.
                        Genre = string.Empty;

                        for (int i = 0; i < genresArray.Count; i++)
                        {
                            if (i == genresArray.Count - 1)
                            {
                                Genre += genresArray[i]["Name"].JsonValueToString();
                            }
                            else
                            {
                                Genre += string.Format("{0}, ", genresArray[i]["Name"].JsonValueToString());
                            }
                        }
                    }

                    JArray reviewSourcesArray = item["ReviewSources"] as JArray;

                    if (reviewSourcesArray != null)
                    {
                        // CriticReviews is replaced only when a review-source array is present, so
                        // a response without one keeps the earlier list.
                        CriticReviews = new List<Critic>();

                        foreach (JToken reviewSource in reviewSourcesArray)
                        {
                            string reviewSouceName = reviewSource.JsonValueToString("Name");

                            // Only the source whose name equals this literal, compared
                            // case-sensitively, is read. All other sources are skipped.
                            if (reviewSouceName.Equals("Rotten Tomatoes"))
                            {
                                ReviewSourceName = reviewSouceName;
                                ReviewScore = reviewSource.JsonValueToString("ReviewScore");

                                // A score of 0 or less clears the source name and ends the loop
                                // over sources. ReviewScore still holds the raw text set just
                                // above, and the remaining review fields are left unchanged.
                                if (reviewSource.JsonValueToInt("ReviewScore") <= 0)
                                {
                                    ReviewSourceName = null;
                                    break;
                                }

                                // A score of 60 or more counts as fresh, so 59 is not fresh and 60
                                // is.
                                IsFresh = reviewSource.JsonValueToInt("ReviewScore") >= 60;
                                ReviewScoreCount = reviewSource.JsonValueToString("ReviewScoreCount");
                                ReviewSourceUrl = reviewSource.JsonValueToString("Url");

                                JArray criticReviewsArray = reviewSource["CriticReviews"] as JArray;
                                if (criticReviewsArray != null)
                                {
                                    foreach (JToken review in criticReviewsArray)
                                    {
                                        Critic critic = new Critic();
                                        critic.CriticName = review.JsonValueToString("Critic");
                                        // Reviews with no critic name are left out, and their
                                        // other fields are never read.
                                        if (!string.IsNullOrEmpty(critic.CriticName))
                                        {
                                            critic.Publication = review.JsonValueToString("Publication");
                                            critic.PublicationUrl = review.JsonValueToString("PublicationUrl");
                                            critic.ScoreDescription = review.JsonValueToString("ScoreDescription");
                                            critic.CriticText = review.JsonValueToString("CriticText");

                                            CriticReviews.Add(critic);
                                        }
                                    }
                                }
                            }
                        }
                    }

                    JArray contributorsArray = item["Contributors"] as JArray;
                    if (contributorsArray != null)
                    {
                        // Directors and Actors are replaced with new lists only when a
                        // contributors array exists. Writers is added to through its getter
                        // without being replaced.
                        Directors = new List<Cast>();
                        Actors = new List<Cast>();

                        foreach (JToken contributor in contributorsArray)
                        {
                            Cast cast = new Cast();
                            cast.Name = contributor.JsonValueToString("Name");
                            cast.Role = contributor.JsonValueToString("Role");

                            // Roles are compared after lowercasing, so Director and director match
                            // alike. Any other role, including an empty one, is added to Actors.
                            if (contributor.JsonValueToString("Role").ToLower() == "director")
                            {
                                Directors.Add(cast);
                            }
                            else if (contributor.JsonValueToString("Role").ToLower() == "writer")
                            {
                                Writers.Add(cast);
                            }
                            else
                            {
                                Actors.Add(cast);
                            }
                        }
                    }

                    // For a signed-in user the user's own rating is fetched. Otherwise the
                    // user-rated flag is cleared on the UI dispatcher, so Ratings shows the
                    // aggregate count.
                    if (MainViewModel.Instance.IsAuthenticated)
                    {
                        GetRating();
                    }
                    else
                    {
                        MainViewModel.Instance.Dispatcher.BeginInvoke(new Action<string>(s =>
                        {
                            IsUserRated = false;
                        }), String.Empty);
                    }

                    JArray providersArray = item["Providers"] as JArray;
                    if (providersArray != null)
                    {
                        // Purchase parsing is queued on the UI dispatcher, and
                        // SetFreePurchaseOfferDetails runs after it because it reads the
                        // OfferDetailsList that GetPurchaseDetails rebuilds.
                        Deployment.Current.Dispatcher.BeginInvoke(new Action<JArray>(p =>
                        {
                            GetPurchaseDetails(p);
                            SetFreePurchaseOfferDetails();
                        }), providersArray);
                    }
                }
                catch (Exception ex)
                {
                    ex.Unhandled();
                }
            }
        }
        
        /// <summary>
        /// Gets the rating.
        /// </summary>
        async public void GetRating()
        {
            // The flag is cleared first, so a title without a user rating falls back to the
            // aggregate count text.
            MainViewModel.Instance.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                IsUserRated = false;
            }), string.Empty);

            if (MediaId != null)
            {
                // The sync token is fetched only when empty and is kept on MainViewModel, so later
                // titles reuse it.
                if (string.IsNullOrEmpty(MainViewModel.Instance.SyncToken))
                {
                    MainViewModel.Instance.SyncToken = await RatingHelper.GetRating(MediaId, RatingUrlType.ReadAll);
                }
                
                string rating = await RatingHelper.GetRating(MediaId, RatingUrlType.MediaId);
                
                string responseData = rating;

                string ratingValue = responseData;

                // An empty response counts as 0, meaning no user rating. Any other text is parsed
                // as an integer; for example, "4" gives 4.
                int ratingResponse = string.IsNullOrEmpty(ratingValue) ? 0 : Convert.ToInt32(ratingValue);

                if (ratingResponse != 0)
                {
                    // A non-zero rating switches Ratings to the your-rating text and replaces the
                    // aggregate average with the user's value. Both changes are made on the UI
                    // dispatcher because this code runs after awaits.
                    MainViewModel.Instance.Dispatcher.BeginInvoke(new Action<string>(s =>
                        {
                            IsUserRated = true;
                            AverageRating = ratingResponse;
                            this.RaisePropertyChanged("AverageRating");
                        }), string.Empty);
                }
            }
        }

        /// <summary>
        /// Gets the purchase details.
        /// </summary>
        /// <param name="providers">The providers.</param>
        private void GetPurchaseDetails(JArray providers)
        {
            string videoQuality = string.Empty;
            string formatVideo = string.Empty;
            string serviceType= string.Empty;
            string deviceType=string.Empty;
            string mediaInstanceId = string.Empty;
            string downloadMediaInstanceId = string.Empty;
            OfferDetail offerDetail;
            string offerDisplay = string.Empty;

            // Collects candidate offers across all of the provider's contents before AddOffers
            // picks the cheapest of each kind.
            List<OfferDetail> offerDetails = new List<OfferDetail>();
          
            // For an owned title, the streaming media instance id and, if the title is
            // downloadable, the download media instance id are looked up for matching against the
            // contents below.
            if (IsPurchased)
            {
                MediaInstance mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);

                if (mediaInstance != null)
                {
                    mediaInstanceId = mediaInstance.MediaInstanceId;
                }

                if (IsDownloadable)
                {
                    MediaInstance downloadMediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id);
                    if (downloadMediaInstance != null)
                    {
                        downloadMediaInstanceId = downloadMediaInstance.MediaInstanceId;
                    }
                }
            }

            // The list is rebuilt on every call, and each AddOffers call below adds at most one
            // entry, so it ends with at most four.
            OfferInstanceDetails.OfferDetailsList = new List<OfferDetail>();

            foreach (JToken token in providers)
            {
                deviceType = token.JsonValueToString("DeviceType");
                // Only the first provider with this device type is read, because the break at the
                // end of its block stops the provider loop. A matching provider without
                // ProviderContents also ends the loop, before anything is parsed.
                if (deviceType == "WindowsPC")
                {
                    JArray providerContentsArray = token["ProviderContents"] as JArray;

                    if (providerContentsArray == null)
                    {
                        break;
                    }

                    // Cleared so that ProviderContents holds only this provider's contents.
                    ProviderContents.Clear();

                    foreach (JToken providerContentToken in providerContentsArray)
                    {
                        JObject videoAttributes = providerContentToken["VideoAttributes"] as JObject;

                        long sizeInBytes = providerContentToken.JsonValueToLong("SizeInBytes");
                        bool closedCaptionigEnabled = videoAttributes.JsonValueToBool("ClosedCaptioning"); 
                       
                        ProviderContent providerContentInfo = new ProviderContent();
                        providerContentInfo.MediaInstanceID = providerContentToken.JsonValueToString("MediaInstanceID");
                        providerContentInfo.Url = providerContentToken.JsonValueToString("Url");
                        providerContentInfo.SizeInBytes = sizeInBytes;
                        providerContentInfo.ClosedCaptioning = closedCaptionigEnabled;
                        List<ClosedCaption> captions = new List<ClosedCaption>();

                        // Caption files are read only when captioning is flagged. Otherwise the
                        // local captions list stays empty and ClosedCaptionFiles is not set.
                        if (closedCaptionigEnabled)
                        {
                            captions = GetCaptions(videoAttributes["ClosedCaptionFiles"] as JArray);

                            providerContentInfo.ClosedCaptionFiles = captions;
                        }

                        if (videoAttributes != null)
                        {

                            videoQuality = videoAttributes.JsonValueToString("ResolutionFormat");
                            formatVideo = videoAttributes.JsonValueToString("VideoEncoding");
                            providerContentInfo.ResolutionFormat = videoQuality;
                            providerContentInfo.VideoEncoding = formatVideo;
                        }
                        ProviderContents.Add(providerContentInfo);

                        // Set once per content, so the last content read decides the flag.
                        IsClosedCaptioning = closedCaptionigEnabled;

                        JArray offerInstancesArray = providerContentToken["OfferInstances"] as JArray;
                        if (offerInstancesArray != null)
                        {
                            providerContentInfo.OfferInstances = new List<ProviderOfferInstance>();

                            foreach (JToken offerInstanceToken in offerInstancesArray)
                            {
                                // Offers are built only for titles the user does not own. Owned
                                // titles still have their offer instances recorded below.
                                if (!IsPurchased)
                                {
                                    // Kept combinations are VC-1 at any SD or HD quality, MBR VC-1
                                    // Video at HD, and H.264 at SD; for example, H.264 at HD is
                                    // skipped.
                                    if (videoQuality.Equals("SD") || videoQuality.Contains("HD"))
                                    {
                                        if (formatVideo.Equals("VC-1") || (formatVideo.Equals("MBR VC-1 Video") && videoQuality.Contains("HD") || formatVideo.Equals("H.264") && videoQuality.Equals("SD")))
                                        {
                                            offerDetail = new OfferDetail();

                                            // VC-1 marks progressive delivery and every other kept
                                            // encoding marks streaming. Any quality other than
                                            // exactly SD maps to HD.
                                            offerDetail.DeliveryFormatType = formatVideo.Equals("VC-1") ? DeliveryFormat.Progressive : DeliveryFormat.Streaming;
                                            offerDetail.VideoFormatType = videoQuality.Equals("SD") ? VideoFormat.SD : VideoFormat.HD;

                                            serviceType = offerInstanceToken.JsonValueToString("DistributionRight");

                                            // Any distribution right other than Rent is treated as
                                            // a purchase.
                                            offerDetail.DistributionRight = serviceType.Equals("Rent") ? PurchaseAction.Rent : PurchaseAction.Buy;

                                            offerDisplay = offerInstanceToken.JsonValueToString("OfferDisplay");
                                            // OfferDisplay is itself a JSON string. An offer
                                            // without it is dropped, and the price, display price
                                            // and display id are read from inside it.
                                            if (!string.IsNullOrEmpty(offerDisplay))
                                            {
                                                JObject display = JObject.Parse(offerDisplay);
                                                offerDetail.Price = display.JsonValueToDouble("price");
                                                offerDetail.DisplayPrice = display.JsonValueToString("displayPrice");
                                                offerDetail.SignedOffer = offerInstanceToken.JsonValueToString("SignedOffer");
                                                offerDetail.OfferId = offerInstanceToken.JsonValueToString("OfferId");
                                                offerDetail.DisplayId = display.JsonValueToString("offerId"); 

                                                offerDetails.Add(offerDetail);
                                            }
                                        }
                                    }
                                }
                             
                                ProviderOfferInstance providerOfferInstanceInfo = new ProviderOfferInstance();
                                providerOfferInstanceInfo.OfferId = offerInstanceToken.JsonValueToString("OfferId");
                                providerOfferInstanceInfo.OfferInstanceId = offerInstanceToken.JsonValueToString("OfferInstanceId");
                                providerOfferInstanceInfo.DistributionRight = offerInstanceToken.JsonValueToString("DistributionRight");
                                providerOfferInstanceInfo.DeliveryFormat = offerInstanceToken.JsonValueToString("DeliveryFormat");

                                // The license policy ticket is copied only when the key is present
                                // in the offer instance.
                                if (offerInstanceToken["SignedLicensePolicyTicket"] != null)
                                {
                                    providerOfferInstanceInfo.SignedLicensePolicyTicket = offerInstanceToken.JsonValueToString("SignedLicensePolicyTicket");
                                }
                                
                                providerContentInfo.OfferInstances.Add(providerOfferInstanceInfo);
                            }
                        }

                        // For an owned title, this content's captions are exposed. The size is
                        // taken only from the content whose id matches the download media
                        // instance.
                        if (IsPurchased)
                        {
                            IsClosedCaptioning = closedCaptionigEnabled;

                            if (IsClosedCaptioning)
                            {
                                ClosedCaptions = captions;
                            }

                            if (IsDownloadable && downloadMediaInstanceId.Equals(providerContentToken.JsonValueToString("MediaInstanceID")))
                            {
                                SizeInBytes = sizeInBytes;
                            }
                        }
                    }

                    // Selection order: the cheapest SD streaming buy; then, only if one exists,
                    // the cheapest HD progressive buy or, failing that, the cheapest HD streaming
                    // buy; then the cheapest SD progressive rent and SD streaming rent. No HD rent
                    // offer is kept.
                    List<OfferDetail> offers = offerDetails.Where(p => p.DistributionRight == PurchaseAction.Buy && p.DeliveryFormatType == DeliveryFormat.Streaming && p.VideoFormatType == VideoFormat.SD).ToList();

                    AddOffers(offers);

                    if (offers.Count() != 0)
                    {
                        offers = offerDetails.Where(p => p.DistributionRight == PurchaseAction.Buy && p.DeliveryFormatType == DeliveryFormat.Progressive && p.VideoFormatType == VideoFormat.HD).ToList();

                        if(offers.Count() == 0)
                        {
                            offers = offerDetails.Where(p => p.DistributionRight == PurchaseAction.Buy && p.DeliveryFormatType == DeliveryFormat.Streaming && p.VideoFormatType == VideoFormat.HD).ToList();
                        }
                        
                        AddOffers(offers);
                    }
                    
                    offers = offerDetails.Where(p => p.DistributionRight == PurchaseAction.Rent && p.DeliveryFormatType == DeliveryFormat.Progressive && p.VideoFormatType == VideoFormat.SD).ToList();
                    AddOffers(offers);

                    offers = offerDetails.Where(p => p.DistributionRight == PurchaseAction.Rent && p.DeliveryFormatType == DeliveryFormat.Streaming && p.VideoFormatType == VideoFormat.SD).ToList();
                    AddOffers(offers);

                    // SD becomes the default format when any SD offer was kept. Assigning the
                    // format fills in the displayed buy and rent prices for it.
                    SelectedVideoFormat = IsSDAvailable ? VideoFormat.SD : VideoFormat.HD;

                    // The toggle starts unselected whichever format was chosen as the default.
                    IsHDSelected = false;
                    
                    break;
                }
            }
        }

        private List<ClosedCaption> GetCaptions(JArray closedCaptionFiles)
        {
            // Each file becomes one caption entry with its locale id, name and URL, in the order
            // given.
            List<ClosedCaption> captions = new List<ClosedCaption>();

            foreach (JToken closedCaptionFile in closedCaptionFiles)
            {
                ClosedCaption captionInfo = new ClosedCaption();
                captionInfo.Lcid = closedCaptionFile.JsonValueToString("Lcid");
                captionInfo.Name = closedCaptionFile.JsonValueToString("Name");
                captionInfo.Url = closedCaptionFile.JsonValueToString("Url");

                captions.Add(captionInfo);
            }

            return captions;
        }

        /// <summary>
        /// Loads the related videos.
        /// </summary>
        public void LoadRelatedVideos()
        {
            // A request keyed by this MediaId is reused from the service factory when one exists.
            // Otherwise a new one is created, set to return JSON and registered.
            var relatedVideosRequest = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.RelatedVideosRequest + MediaId) as RelatedVideosRequest;

            if (relatedVideosRequest == null)
            {
                relatedVideosRequest = new RelatedVideosRequest(ServiceRequestIds.RelatedVideosRequest + MediaId);

                relatedVideosRequest.ID = MediaId;
                relatedVideosRequest.ReturnJson = true;

                MainViewModel.InstanceBase.ServiceFactory.AddService(relatedVideosRequest);
            }

            relatedVideosRequest.VideoType = VideoType.VideoMarketplaceMovie;

            // RelatedVideos is bound to the request's result collection directly, and assigning
            // the property to itself raises its notification again.
            RelatedVideos = relatedVideosRequest.Result as VideoCollection;

            RelatedVideos = RelatedVideos;
            // The handler is attached before Execute runs, so the completion of this run reaches
            // relatedVideosRequest_DownloadFinished.
            relatedVideosRequest.DownloadFinished += new EventHandler(relatedVideosRequest_DownloadFinished); 
            relatedVideosRequest.Execute(true);
        }

        void relatedVideosRequest_DownloadFinished(object sender, EventArgs e)
        {
            // An empty result gets the localized no-related-videos message as its error text.
            if (RelatedVideos.Count == 0)
            {
                RelatedVideos.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoRelatedFoundtext");
            }

            IsRelatedVideosLoaded = true;
            IsRelatedVideosLoaded = IsRelatedVideosLoaded;
            // The collection is pointed back at this view model as its parent.
            RelatedVideos.Parent = this;
        }

        private void OnLaunchBrowserCommand(string url)
        {
            // The URL is opened through a browse launcher action.
            LauncherAction action = new LauncherAction()
            {
                ItemType = LauncherItemType.Browse,
                Url = url
            };
            action.InvokeService.Execute(null);
        }

        private void OnSwitchingVideoFormat()
        {
            // A selected toggle means HD and an unselected one means SD, and the setter then
            // reprices for that format.
            this.SelectedVideoFormat = IsHDSelected ? VideoFormat.HD : VideoFormat.SD;
        }

        /// <summary>
        /// Updates the UI state.
        /// </summary>
        public void UpdatePurchaseHistoryUIState()
        {
            // A license is fetched only for an owned title that was rented and downloaded on this
            // device and has no license recorded in history.
            if (IsPurchased && PurchaseHistoryHelper.IsRentedDownloadUsingCurrentDevice(Id) && !CheckLicenseAvailabilityonHistory())
            {
                DownloadOfflineLicense((success, errorResponse, errorMessage) =>
                    {
                        if (!success)
                        {
                            // A failure reports the most specific detail available: a server
                            // response through ExceptionHandler first, then a message, then a
                            // generic localized text.
                            if (!string.IsNullOrEmpty(errorResponse))
                            {
                                ExceptionHandler.HandleError(errorResponse);
                                return;
                            }
                            else if (!string.IsNullOrEmpty(errorMessage))
                            {
                                MessageHelper.ShowMessage(errorMessage);
                                return;
                            }
                            else
                            {
                                MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_LicenceFailedErrorMessageText"));
                                return;
                            }
                        }

                        // After a successful license for a rental, the expiry-time update is
                        // handed to ProcessFlowManager.DelayAction with a delay of 30 instead of
                        // running immediately.
                        if (PurchaseHistoryHelper.IsRented(Id))
                        {
                            Action delayedLicenseCallback = new Action(() =>
                            {
                                PurchaseHistoryHelper.UpdateExpiryTimeForRentedMovieAfterFirstLicenseSuccess(this.Id);

                            });

                            ProcessFlowManager.DelayAction(delayedLicenseCallback, 30);
                        }
                    });
            }

            // DownloadData is assigned null and used right after, so its getter reads it again: the
            // signed-in account's stored download of this title, else a fresh one.
            DownloadData = null;
            DownloadData.AttachProgressListener();

            // Runs whether or not a license was requested, so the page refreshes even while the
            // license callback is still pending.
            this.RefreshPageUIState();
        }

        public override void RefreshPageUIState()
        {
            // Provider details are refreshed before the notifications, so bindings read the
            // current caption and download data.
            this.RefreshProviderContentInfo();

            RaisePropertyChanged("PriceVisibility");
            RaisePropertyChanged("PlayButtonText");
            RaisePropertyChanged("IsPurchased");
            RaisePropertyChanged("IsDownloadable");
            RaisePropertyChanged("PlaybackHistoryItem");
            RaisePropertyChanged("IsPlaybackEnabled");
            RaisePropertyChanged("CanEnabledPlayback");

            // The free-before-purchase flag is recomputed against the latest value of IsPurchased.
            IsFreePrePurchased = !IsPurchased && OfferInstanceDetails.IsFree;
        }

        private void RefreshProviderContentInfo()
        {
            // Does nothing for titles the user does not own.
            if (IsPurchased)
            {
                string streamingMediaInstanceId = string.Empty;
                string downloadMediaInstanceId = string.Empty;

                // Update Streaming Details
                MediaInstance mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);

                if (mediaInstance != null)
                {
                    streamingMediaInstanceId = mediaInstance.MediaInstanceId;

                    // Captions come from the provider content whose media instance id matches the
                    // streaming instance recorded in purchase history. Without a match, the
                    // current values are kept.
                    var providerContent = ProviderContents.Where(p => p.MediaInstanceID == streamingMediaInstanceId).FirstOrDefault();

                    if (providerContent != null)
                    {
                        this.IsClosedCaptioning = providerContent.ClosedCaptioning;
                        
                        if (IsClosedCaptioning)
                        {
                            this.ClosedCaptions = providerContent.ClosedCaptionFiles;
                        }
                    }
                }

                // Update Download Details
                    
                if (IsDownloadable)
                {
                    MediaInstance downloadMediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id);
                    if (downloadMediaInstance != null)
                    {
                        downloadMediaInstanceId = downloadMediaInstance.MediaInstanceId;

                        // The download URL and size come from the content matching the download
                        // instance.
                        var providerContent = ProviderContents.Where(p => p.MediaInstanceID == downloadMediaInstanceId).FirstOrDefault();

                        if (providerContent != null)
                        {
                            this.DownloadUrl = providerContent.Url;
                            this.SizeInBytes = providerContent.SizeInBytes;
                        }
                    }
                }
            }
        }

        public PurchaseOptionsViewModel GetPurchaseOptionsInstance()
        {
            // Passes the shared OfferInstanceDetails object and only those available purchase
            // options that match the selected format.
            PurchaseOptionsViewModel purchaseOptionsViewModel = new PurchaseOptionsViewModel
            {
                Name = Name,
                MediaType = VideoType.VideoMarketplaceMovie,
                MediaOfferInstance = OfferInstanceDetails,
                MediaFormat = SelectedVideoFormat,

                AvailableOffers = (OfferInstanceDetails.AvailablePurchaseOptions.Where(p => p.VideoFormatType == this.SelectedVideoFormat)).ToList<OfferDetail>()
            };

            return purchaseOptionsViewModel;
        }

        // To Handle Backnavigation  in detail pages
        public void ClearDataOnBackNavigation()
        {
            // Clears the collection only when it is non-empty, and keeps the collection object
            // itself.
            if (RelatedVideos != null && RelatedVideos.Collection.Count > 0)
            {
                RelatedVideos.Collection.Clear();
            }            
        }

        private void AddOffers(List<OfferDetail> offers)
        {
            if (offers.Count() != 0)
            {
                // Only the cheapest offer is kept, the first one on a tie; for example, prices
                // 4.99, 3.99 and 3.99 keep the first 3.99. An empty list adds nothing.
                OfferDetail offer = (offers.Where(p => p.Price == offers.Min(q => q.Price))).FirstOrDefault();

                if (offer != null)
                {
                    OfferInstanceDetails.OfferDetailsList.Add(offer); 
                }
            }
        }
    }
}
