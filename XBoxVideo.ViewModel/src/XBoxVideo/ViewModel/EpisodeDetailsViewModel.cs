/*
 * Turns a catalog response for one TV episode into bindable state for a details page, including
 * buy offers, provider content and playback readiness. SetResult parses the JSON and copies simple
 * fields on the calling thread. It then queues GetPurchaseDetails, share link, image and
 * display-name work on the UI dispatcher, and queues base.SetResult behind that work.
 * GetPurchaseDetails rebuilds OfferInstanceDetails.OfferDetailsList and ProviderContents, then
 * sets SelectedVideoFormat, whose setter prices the chosen format from that list. Price, format
 * and play-button properties all read the same OfferInstanceDetails. RefreshPageUIState re-reads
 * purchase-history media instances into ProviderContents-derived fields and raises the matching
 * change notifications.
 */
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class EpisodeDetailsViewModel : Episode
    {
        public string ParentName { get; set; }

        /// <summary>
        /// Not filled by SetResult; it supplies one path segment of ShareUrl, so it must be
        /// assigned before the dispatcher work queued by SetResult runs, or that segment comes out
        /// empty.
        /// </summary>
        public string ParentSeriesZuneId { get; set; }

        /// <summary>
        /// The label depends on purchase state and price. A title that is not purchased but is free
        /// reads as play. A purchased title reads as resume when its saved startup position is
        /// nonzero, and as play otherwise. A title that is neither purchased nor free yields an
        /// empty string.
        /// </summary>
        public string PlayButtonText
        {
            get
            {
                string playbackText = string.Empty;
                if (!IsPurchased && OfferInstanceDetails.IsFree)
                {
                    playbackText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayText");
                }
                else if (IsPurchased)
                {
                    playbackText = PlaybackHistoryItem.StartupPositioninSeconds != 0 ?
                         MainViewModel.Instance.GetStringResource("WP8_VIDEO_ResumeText") : MainViewModel.Instance.GetStringResource("WP8_VIDEO_PlayText");
                }
                return playbackText;
            }
        }

        /// <summary>
        /// True when the title is owned or costs nothing. This mirrors the two non-empty cases of
        /// PlayButtonText.
        /// </summary>
        public bool IsPlaybackVisible
        {
            get { return IsPurchased || OfferInstanceDetails.IsFree; }
        }

        private string parentalRating;
        public string ParentalRating
        {
            get { return parentalRating; }
            set { this.parentalRating = value; }
        }

        private string genre;
        public string Genre
        {
            get { return genre; }
            set { this.genre = value; }
        }

        private string description;
        public string Description
        {
            get { return description; }
            set { this.description = value; }
        }

        /// <summary>
        /// Lazily created so callers, including the bindings, can read IsFree and OfferDetailsList
        /// without null checks. The setter can still store null; the next get then replaces it with
        /// a fresh instance.
        /// </summary>
        private OfferInstance offerInstanceDetails;
        public OfferInstance OfferInstanceDetails
        {
            get
            {

                if (offerInstanceDetails == null)
                {
                    offerInstanceDetails = new OfferInstance();
                }

                return offerInstanceDetails;
            }
            set
            {
                offerInstanceDetails = value;
            }
        }

        /// <summary>
        /// Check is price should be visible on app bar
        /// </summary>
        public bool PriceVisibility
        {
            get
            {
                // Shown only for an unowned, non-free title that has at least one offer. A null or
                // empty OfferDetailsList hides the price even when IsFree is false.
                if (IsPurchased == false && OfferInstanceDetails.IsFree == false && OfferInstanceDetails.OfferDetailsList != null && OfferInstanceDetails.OfferDetailsList.Count > 0)
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Lazily created because SetResult writes Studio.Name directly without creating a Studio
        /// first.
        /// </summary>
        private Studio studio;
        public Studio Studio
        {
            get
            {
                if (studio == null)
                {
                    studio = new Studio();
                }
                return studio;
            }
            set { studio = value; }
        }

        private bool isBuyEnabled = true;
        /// <summary>
        /// Starts as true. It is the only setter in this group that raises a change notification,
        /// so the UI picks up later changes to it.
        /// </summary>
        public bool IsBuyEnabled 
        {
            get
            {
                return isBuyEnabled;
            }
            set
            {
                isBuyEnabled = value;
                RaisePropertyChanged("IsBuyEnabled");
            }
        }

        public bool IsDetailsAvailable
        {
            get
            {
                // Becomes true once SetResult has stored an episode name. SetResult raises this
                // property on the dispatcher right after setting the name.
                return !string.IsNullOrEmpty(EpisodeName);
            }
        }

        /// <summary>
        /// Whether the title is in the collection and not removed from it.
        /// </summary>
        public bool IsActiveInCollection
        {
            // Asks the purchase history helper using the episode Id. SetResult fills that Id from
            // the catalog item, so the answer is meaningful only after SetResult has run.
            get { return PurchaseHistoryHelper.IsActiveInCollection(Id, VideoType.VideoMarketplaceEpisode); }
        }

        #region Switching Video Format

        private bool isHDSelected;
        /// <summary>
        /// Holds the HD/SD choice made in the UI. OnSwitchingVideoFormat reads it to decide which
        /// format to apply. Setting it alone does not reprice anything.
        /// </summary>
        public bool IsHDSelected
        {
            get { return isHDSelected; }
            set
            {
                isHDSelected = value;
                RaisePropertyChanged("IsHDSelected");
            }
        }

        private VideoFormat selectedVideoFormat;
        public VideoFormat SelectedVideoFormat
        {
            get
            {
                return selectedVideoFormat;
            }

            // Repricing needs OfferDetailsList to be non-null, because the query below enumerates
            // it. GetPurchaseDetails creates the list before it assigns this property.
            set
            {
                selectedVideoFormat = value;
                // Clears the previous format's price first. A format with no buy offer then shows
                // no price instead of the old one.
                OfferInstanceDetails.BuyPrice = string.Empty;
                OfferInstanceDetails.BuyDisplayPrice = null;

                var videoBuyOffers = from p in OfferInstanceDetails.OfferDetailsList
                                     where p.VideoFormatType == selectedVideoFormat &&
                                        p.DistributionRight == PurchaseAction.Buy
                                     select p;

                if (videoBuyOffers.Count() != 0)
                {
                    // Picks the cheapest buy offer for the format; on a tie, the first in list
                    // order wins. For example, with prices 2.99 and 1.99 for HD, 1.99 is chosen.
                    OfferDetail offerDetail = (from p in videoBuyOffers
                                               where p.Price == videoBuyOffers.Min(q => q.Price)
                                               select p).FirstOrDefault();

                    if (offerDetail != null)
                    {
                        // A zero-price offer leaves BuyDisplayPrice null, so no display price
                        // appears. BuyPrice is still set, becoming "0" in that case.
                        if (offerDetail.Price > 0)
                        {
                            OfferInstanceDetails.BuyDisplayPrice = offerDetail.DisplayPrice;
                        }

                        OfferInstanceDetails.BuyPrice = offerDetail.Price.ToString();

                    }
                }

                // The format-dependent labels and the offer object are re-raised together so the
                // bound buttons update after a switch.
                RaisePropertyChanged("OfferInstanceDetails");
                RaisePropertyChanged("SwitchText");
                RaisePropertyChanged("BuyText");
                RaisePropertyChanged("BuyEpisodeText");
            }
        }

        /// <summary>
        /// Checks the offer list only, not ProviderContents. Before GetPurchaseDetails builds that
        /// list, or when it is null, this reports false.
        /// </summary>
        public bool IsHDAvailable
        {
            get
            {
                if (OfferInstanceDetails.OfferDetailsList != null)
                {
                    var hdOffers = from p in OfferInstanceDetails.OfferDetailsList
                                   where p.VideoFormatType == VideoFormat.HD
                                   select p;

                    return hdOffers.Count() > 0;
                }

                return false;
            }
        }

        public bool IsSDAvailable
        {
            get
            {
                if (OfferInstanceDetails.OfferDetailsList != null)
                {
                    var sdOffers = from p in OfferInstanceDetails.OfferDetailsList
                                   where p.VideoFormatType == VideoFormat.SD
                                   select p;

                    return sdOffers.Count() > 0;
                }

                return false;
            }
        }

        /// <summary>
        /// Both formats must have an offer and the title must not be free. Only then does the
        /// format switch make sense.
        /// </summary>
        public bool IsBothFormatAvailable
        {
            get
            {
                return (IsHDAvailable && IsSDAvailable && !OfferInstanceDetails.IsFree);
            }
        }

        public string SwitchText
        {
            get
            {
                // Offers the format that is not currently selected: HD shows the switch-to-SD
                // text, and anything else shows the switch-to-HD text.
                return MainViewModel.Instance.GetStringResource(SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_SwitchToSDText" : "WP8_VIDEO_SwitchToHDText");
            }
        }

        public string BuyText
        {
            get
            {
                return MainViewModel.Instance.GetStringResource(SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_BuyHDCapsText" : "WP8_VIDEO_BuySDCapsText");
            }
        }

        public string BuyEpisodeText
        {
            get
            {
                return MainViewModel.Instance.GetStringResource(SelectedVideoFormat == VideoFormat.HD ? "WP8_VIDEO_BuyHDText" : "WP8_VIDEO_BuySDText");
            }
        }

        private ICommand switchVideoFormatCommand;
        public ICommand SwitchVideoFormatCommand
        {
            get
            {
                if (switchVideoFormatCommand == null)
                {
                    // Created once and cached. Each execution goes through OnSwitchingVideoFormat.
                    switchVideoFormatCommand = new BrataLio.ViewModel.RelayCommand(OnSwitchingVideoFormat);
                }
                return switchVideoFormatCommand;
            }
        }

        #endregion

        /// <summary>
        /// This method is called once data is received from the service call.
        /// Our task is to Inflate VideoItem object or update any observablecollection inside it
        /// if there is sub collection as well.
        /// </summary>
        /// <param name="data">data returned from the service call</param>
        public override void SetResult(string data)
        {
            JObject jObject = null;
            try
            {
                // On malformed JSON, Error is set and the method returns early. In that case
                // base.SetResult is never queued.
                jObject = Newtonsoft.Json.Linq.JObject.Parse(data);
            }
            catch (Exception ex)
            {
                Error = ExceptionHandler.HandleError(data, ex);
                return;
            }

            //Populate fields inside series

            if (jObject != null)
            {
                // Every element of Items is processed in turn, and each writes the same
                // properties. With several items, the last one that parses wins.
                JArray movies = jObject["Items"] as JArray;

                if (movies != null)
                {
                    // Intialize properties based on MediaItem (Catalog Item).
                    // If there are more objects embedded inside then we would parse those as well.
                    foreach (JToken aMovie in movies)
                    {
                        try
                        {
                            // Each property lookup assumes its key exists. A missing nested object
                            // such as ParentSeason throws, and the catch below reports it.
                            // Properties set before the failing line keep their new values.
                            this.SeasonName = aMovie["ParentSeason"]["Name"].JsonValueToString();
                            this.MediaId = aMovie["ID"].JsonValueToString();
                            this.Name = aMovie["Name"].JsonValueToString();
                            this.EpisodeName = aMovie["Name"].JsonValueToString();
                            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                            {
                                RaisePropertyChanged("IsDetailsAvailable");
                            }), "");
                            this.DurationText = aMovie["Duration"].JsonValueToString();
                            // DurationInSeconds is derived from the raw duration text, and
                            // DisplayDuration is derived from those seconds. The order of these
                            // lines matters.
                            this.DurationInSeconds = PlaybackHelper.ConvertDurationtoSeconds(aMovie["Duration"].JsonValueToString());
                            this.DisplayDuration = PlaybackHelper.ConvertToDurationFormat(this.DurationInSeconds, true) ;
                            this.Release = aMovie["ReleaseDate"].JsonValueToDateTime();
                            // Keeps only the text before the first whitespace of the date's string
                            // form. That is the date part in cultures whose date format puts the
                            // time after a space.
                            this.ReleaseDate = Release.Date.ToString().Split()[0];
                            this.EpisodeNumber = aMovie["EpisodeNumber"].JsonValueToString();
                            this.SeasonNumber = aMovie["SeasonNumber"].JsonValueToInt();
                            this.ParentalRating = aMovie["ParentalRating"].JsonValueToString();
                            this.Description = aMovie["Description"].JsonValueToString();
                            // Id comes from the catalog id field rather than ID. Purchase-history
                            // lookups, such as IsActiveInCollection and GetPurchaseDetails, key on
                            // this Id.
                            this.Id = aMovie["ZuneId"].JsonValueToString();

                            //ThumnailUrl
                            JArray images = aMovie["Images"] as JArray;
                            // Thumbnail lookup falls back in three steps. It tries an exact-size
                            // image, then any image of at least the required width, and finally
                            // the first image's ResizeUrl with a fixed 200×200 JPEG resize query
                            // appended.
                            this.ThumbnailUrl = ImageHelper.GetExactImageUrl(images, VideoType.VideoMarketplaceSeries);
                            if (this.ThumbnailUrl == null)
                            {
                                this.ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(images, VideoType.VideoMarketplaceSeries);
                                if (this.ThumbnailUrl == null)
                                    this.ThumbnailUrl = aMovie["Images"].FirstOrDefault()["ResizeUrl"].JsonValueToString() + "&width=200&height=200&contenttype=image/jpeg&resize=true";
                            }

                            this.VideoType = VideoType.VideoMarketplaceEpisode;
                            // Takes the first network's name as the studio name.
                            this.Studio.Name = (aMovie["Networks"].FirstOrDefault())["Name"].JsonValueToString();
                            ThumbnailUrl_MusicHub = ThumbnailUrl;
                            if (ThumbnailUrl_MusicHub == null)
                            {
                                string resizeUrl = ThumbnailUrl.Replace("&width=200&height=200&contenttype=image/jpeg&resize=true", "");
                                ThumbnailUrl_MusicHub = resizeUrl + "&width=200&height=200&contenttype=image/jpeg&resize=true";
                            }

                            // Joins genre names with a comma and space, with no trailing separator
                            // after the last. For example, Drama then Comedy gives "Drama,
                            // Comedy". When the Genres array is absent, any previous Genre is
                            // kept.
                            JArray genreItems = aMovie["Genres"] as JArray;
                            if (genreItems != null)
                            {
                                this.Genre = string.Empty;
                                for (int genreIndex = 0; genreIndex < genreItems.Count; genreIndex++)
                                {
                                    if (genreIndex == genreItems.Count - 1)
                                    {
                                        this.Genre = this.Genre + genreItems[genreIndex]["Name"].JsonValueToString();
                                    }
                                    else
                                    {
                                        this.Genre = this.Genre + genreItems[genreIndex]["Name"].JsonValueToString() + ", ";
                                    }
                                }

                            }

                            this.SeasonId = aMovie["ParentSeason"]["ID"].JsonValueToString();
                            this.SeriesId = aMovie["ParentSeries"]["ID"].JsonValueToString();


                            // Purchase details, share link, image and display name are set on the
                            // UI dispatcher. That work reads IsPurchased and raises UI
                            // notifications. The lambda captures this item, so each queued call
                            // uses its own item's JSON.
                            Deployment.Current.Dispatcher.BeginInvoke(() =>
                                {
                                JArray providers = aMovie["Providers"] as JArray;

                                    if (providers != null)
                                    {
                                        GetPurchaseDetails(providers);
                                    }

                                    // TVSeriesName is the same as ParentName here. ParentName is
                                    // also used as the purchase-options name and as a share-link
                                    // path segment.
                                    this.ParentName = aMovie["ParentSeries"]["Name"].JsonValueToString();
                                    this.TVSeriesName = ParentName;
                                    // ShareUrl is built only when a region culture string is set.
                                    // Its parts are the region, series name, season number, the
                                    // parent series id property and the episode number as a
                                    // fragment.
                                    if (MainViewModel.Instance.AppSettings.CurrentRegionCultureString != null)
                                    {
                                        this.ShareUrl = string.Format("http://marketplace.xbox.com/{0}/TVShow/{1}/Season/{2}/{3}#Ep{4}",
                                                       MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                                                       this.ParentName,
                                                       this.SeasonNumber,
                                                       this.ParentSeriesZuneId,
                                                       this.EpisodeNumber);
                                    }
                                    // Evaluated after GetPurchaseDetails has rebuilt the offer
                                    // list. Its value is true only for an unowned free title.
                                    this.IsFreePrePurchased = (!this.IsPurchased && this.OfferInstanceDetails.IsFree) ? true : false;

                                    if (this.OfferInstanceDetails.OfferDetailsList != null)
                                    {
                                        // The first SD buy offer supplies the signed offer and
                                        // offer id stored for a free acquisition. When no such
                                        // offer exists, the earlier values are left as they were.
                                        OfferDetail FreePurchaseOffer = (from p in this.OfferInstanceDetails.OfferDetailsList
                                                                     where p.VideoFormatType == VideoFormat.SD && p.DistributionRight == PurchaseAction.Buy
                                                                     select p).FirstOrDefault();
                                        if (FreePurchaseOffer != null)
                                        {
                                            this.FreePurchaseSignedOffer = FreePurchaseOffer.SignedOffer;
                                            this.FreePurchaseOfferId = FreePurchaseOffer.OfferId;
                                        }
                                    }

                                    // Reset here; RefreshProviderContentInfo sets it back to true
                                    // once its streaming location request returns.
                                    this.IsAssetLocationCompleted = false;
                                    // Unowned titles load the thumbnail into the existing Image at
                                    // medium size. Owned titles get a new IsolatedImage with the
                                    // small preview placeholder, loaded asynchronously.
                                    if (IsPurchased == false)
                                    {
                                        this.Image.LoadUrl(ThumbnailUrl, ImageSize.Medium);
                                        this.RaisePropertyChanged("CanEnabledPlayback");
                                    }
                                    else
                                    {
                                        this.Image = new IsolatedImage(this.ThumbnailUrl,
                                            MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                                        this.Image.LoadIsoImageAsync();
                                    }

                                    // Chooses a display name. Season 0 gets the extras tile prefix
                                    // with the episode number. Episode "0" in a real season is
                                    // labelled as an extra. Anything else is formatted normally;
                                    // for example, season 2, episode "5", name Pilot gives "S2:
                                    // Ep. 5 - Pilot".
                                    if (this.SeasonNumber == 0)
                                    {
                                        this.Name = string.Format("{0}: Ep. {1} - {2}",
                                                   MainViewModel.Instance.GetStringResource("WP8_VIDEO_ExtrasTileText"), this.EpisodeNumber, this.EpisodeName);
                                    }
                                    else if (this.EpisodeNumber == "0")
                                    {
                                        this.Name = string.Format("S{0}: {1} - {2}",
                                                               this.SeasonNumber,
                                                               MainViewModel.Instance.GetStringResource("WP8_VIDEO_ExtraText"),
                                                               this.EpisodeName);
                                    }
                                    else
                                    {
                                        this.Name = string.Format("S{0}: Ep. {1} - {2}",
                                                                this.SeasonNumber,
                                                                this.EpisodeNumber,
                                                                this.EpisodeName);
                                    }
                                });

                        }
                        catch (Exception ex)
                        {
                            // A failure in one item is reported and the loop moves on to the next
                            // item. Only this synchronous part is covered; exceptions inside the
                            // queued dispatcher lambda are not caught here.
                            ex.Unhandled();
                        }
                    }
                }
            }

            // As the movie's: base.SetResult tells the page, on the UI dispatcher behind the
            // purchase details and name queued above, so the page reads the details set here.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                base.SetResult(data);
            }), string.Empty);
        }

        /// <summary>
        /// Rebuilds the offer list and ProviderContents from the providers array. Only the first
        /// provider whose DeviceType equals the matched string is used, and the loop stops after
        /// it.
        /// </summary>
        private void GetPurchaseDetails(JArray providers)
        {
            string device = string.Empty;
            string resolutionFormat = string.Empty;
            string videoEncoding = string.Empty;
            string offerInfo = string.Empty;
            string distributionRight = string.Empty;
            string displayDistributionRight = string.Empty;
            string downloadMediaInstanceId = string.Empty;
            JObject displayDistributionRightjson = null;

            // For an owned title that can be downloaded, the download media instance id is looked
            // up first. Provider content whose MediaInstanceID equals it later supplies
            // SizeInBytes.
            if (IsPurchased)
            {
                // check is there is a corresponding download instance
                MediaInstance streamMediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);
                string streamingMediaInstanceID = (streamMediaInstance != null) ? streamMediaInstance.MediaInstanceId : string.Empty;
                if (this.IsDownloadable)
                {
                    MediaInstance downloadMediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id);
                    if (downloadMediaInstance != null)
                    {
                        downloadMediaInstanceId = downloadMediaInstance.MediaInstanceId;
                    }
                }
            }


            List<OfferDetail> offerDetails = new List<OfferDetail>();
            // The offer list is replaced before the loop. If no provider matches, it stays empty
            // and IsHDAvailable and IsSDAvailable report false.
            this.OfferInstanceDetails.OfferDetailsList = new List<OfferDetail>();
            foreach (JToken aProvider in providers)
            {
                device = aProvider["DeviceType"].JsonValueToString();
                if (device == "WindowsPC")
                {
                    JArray providerContents = aProvider["ProviderContents"] as JArray;
                    if (providerContents == null)
                    {
                        // A matching provider without ProviderContents ends processing.
                        // ProviderContents and SelectedVideoFormat are then left unchanged.
                        break;
                    }

                    this.ProviderContents.Clear();

                    foreach (var item in providerContents)
                    {
                        JObject videoAttributes = item["VideoAttributes"] as JObject;
                        long sizeInBytes = item["SizeInBytes"].JsonValueToLong();
                        // Closed captioning counts only when VideoAttributes is present and its
                        // flag is true.
                        bool closedCaptioning = videoAttributes != null && videoAttributes["ClosedCaptioning"].JsonValueToBool();
                        var providerContent = new ProviderContent
                        {
                            MediaInstanceID = item["MediaInstanceID"].JsonValueToString(),
                            Url = item["Url"].JsonValueToString(),
                            SizeInBytes = sizeInBytes,
                            ClosedCaptioning = closedCaptioning
                        };

                        var captions = new List<ClosedCaption>();
                        if (closedCaptioning)
                        {
                            captions = GetCaptions(videoAttributes["ClosedCaptionFiles"] as JArray);
                            providerContent.ClosedCaptionFiles = captions;
                        }
                        
                        this.ProviderContents.Add(providerContent);

                        // resolutionFormat and videoEncoding are declared outside the item loop.
                        // An item without VideoAttributes therefore filters its offers using the
                        // previous item's values, or empty strings for the first item.
                        if (videoAttributes != null)
                        {
                            resolutionFormat = videoAttributes["ResolutionFormat"].JsonValueToString();
                            videoEncoding = videoAttributes["VideoEncoding"].JsonValueToString();
                            providerContent.ResolutionFormat = resolutionFormat;
                            providerContent.VideoEncoding = videoEncoding;
                        }
                        // Reassigned for each item, so after the loop it reflects the last
                        // provider content.
                        IsClosedCaptioning = closedCaptioning;

                        JArray offerInstances = item["OfferInstances"] as JArray;
                        if (offerInstances != null)
                        {
                            providerContent.OfferInstances = new List<ProviderOfferInstance>();
                            foreach (JToken instance in offerInstances)
                            {
                                // Buy offers are collected only for unowned titles. Every offer
                                // instance, owned or not, is still recorded on the provider
                                // content below.
                                if (!IsPurchased)
                                {
                                    // Accepted combinations: VC-1 with SD or any HD resolution
                                    // becomes Progressive. MBR VC-1 with HD, or H.264 with SD,
                                    // becomes Streaming. For example, H.264 with SD gives an SD
                                    // streaming offer, while H.264 with HD gives none.
                                    if ((resolutionFormat.Equals("SD")) || resolutionFormat.Contains("HD"))
                                    {
                                        if (videoEncoding.Equals("VC-1") || (videoEncoding.Equals("MBR VC-1 Video") &&
                                            (resolutionFormat.Contains("HD"))) || (videoEncoding.Equals("H.264") && resolutionFormat.Equals("SD")))
                                        {
                                            OfferDetail offerDetail = new OfferDetail();
                                            offerDetail.DeliveryFormatType = videoEncoding.Equals("VC-1") ?
                                                DeliveryFormat.Progressive : DeliveryFormat.Streaming;
                                            offerDetail.VideoFormatType = resolutionFormat.Equals("SD") ? VideoFormat.SD : VideoFormat.HD;
                                            distributionRight = instance["DistributionRight"].JsonValueToString();
                                            displayDistributionRight = instance["OfferDisplay"].JsonValueToString();
                                            if (!string.IsNullOrEmpty(displayDistributionRight))
                                            {
                                                // Only PurchaseToOwn instances with non-empty
                                                // OfferDisplay become Buy offers. OfferDisplay is
                                                // itself JSON text that holds the price, display
                                                // price and display offer id.
                                                if (distributionRight.Equals("PurchaseToOwn"))
                                                {
                                                    displayDistributionRightjson = JObject.Parse(displayDistributionRight);
                                                    offerDetail.Price = displayDistributionRightjson["price"].JsonValueToDouble();
                                                    offerDetail.DisplayPrice = displayDistributionRightjson["displayPrice"].JsonValueToString();
                                                    offerDetail.SignedOffer = instance["SignedOffer"].JsonValueToString();
                                                    offerDetail.DistributionRight = PurchaseAction.Buy;
                                                    offerDetail.OfferId = instance["OfferId"].JsonValueToString();
                                                    offerDetail.DisplayId = displayDistributionRightjson["offerId"].JsonValueToString();
                                                    offerDetails.Add(offerDetail);
                                                }

                                            }

                                        }

                                    }
                                }

                                ProviderOfferInstance ProviderOfferInstance = new ProviderOfferInstance();
                                ProviderOfferInstance.OfferId = instance["OfferId"].JsonValueToString();
                                ProviderOfferInstance.OfferInstanceId = instance["OfferInstanceId"].JsonValueToString();
                                ProviderOfferInstance.DistributionRight = instance["DistributionRight"].JsonValueToString();
                                ProviderOfferInstance.DeliveryFormat = instance["DeliveryFormat"].JsonValueToString();
                                // The policy ticket is copied only when the key exists; otherwise
                                // the property keeps its default.
                                if (instance["SignedLicensePolicyTicket"] != null)
                                    ProviderOfferInstance.SignedLicensePolicyTicket = instance["SignedLicensePolicyTicket"].JsonValueToString();

                                providerContent.OfferInstances.Add(ProviderOfferInstance);
                            }

                        }


                        // For an owned title, captions come from each item in turn, so the last
                        // item wins. SizeInBytes is set only from the item matching the download
                        // media instance.
                        if (IsPurchased)
                        {
                            this.IsClosedCaptioning = closedCaptioning;
                            if (this.IsClosedCaptioning)
                            {
                                this.ClosedCaptions = captions;
                            }
                            if ((this.IsDownloadable) && (downloadMediaInstanceId.Equals(item["MediaInstanceID"].JsonValueToString())))
                            {
                                this.SizeInBytes = sizeInBytes;
                            }
                        }
                    }


                    // At most one offer per format is kept: the cheapest SD streaming offer, then
                    // one HD offer. HD offers are considered only when SD streaming offers exist,
                    // so without them the list stays empty.
                    List<OfferDetail> sdStreamingOffers = offerDetails.Where(p => p.VideoFormatType == VideoFormat.SD &&
                                                                 p.DeliveryFormatType == DeliveryFormat.Streaming).ToList();
                    AddOffers(sdStreamingOffers);
                   
                    // If SD Streaming is present then add HD Progressive
                    if (sdStreamingOffers.Count() != 0)
                    {
                        List<OfferDetail> hdOffers = offerDetails.Where(p => p.VideoFormatType == VideoFormat.HD &&
                                                                    p.DeliveryFormatType == DeliveryFormat.Progressive).ToList();

                        // when No HD Progressive content found then search and add HD Streaming version
                        if (hdOffers.Count() == 0)
                        {
                            hdOffers = offerDetails.Where(p => p.VideoFormatType == VideoFormat.HD &&
                                                                         p.DeliveryFormatType == DeliveryFormat.Streaming).ToList();
                        }
                        AddOffers(hdOffers);
                    }

                    // SD is selected whenever an SD offer exists; otherwise HD is selected. The
                    // assignment runs the setter, which prices that format. IsHDSelected is then
                    // reset to false regardless of the format chosen.
                    SelectedVideoFormat = IsSDAvailable ? VideoFormat.SD : VideoFormat.HD;
                    IsHDSelected = false;
                   

                    break;
                }
            }
        }

        /// <summary>
        /// Maps each caption file to its language id, name and URL, keeping the array order.
        /// Callers pass the array only when closed captioning is flagged.
        /// </summary>
        public List<ClosedCaption> GetCaptions(JArray closedCaptionFiles)
        { 
            var closedCaptions = new List<ClosedCaption>();
            foreach (var ccfile in closedCaptionFiles)
            {
                var CC = new ClosedCaption();
                CC.Lcid = ccfile["Lcid"].JsonValueToString();
                CC.Name = ccfile["Name"].JsonValueToString();
                CC.Url = ccfile["Url"].JsonValueToString();
                closedCaptions.Add(CC);
            }
            return closedCaptions;

        }

        /// <summary>
        /// Resets DownloadData and attaches its progress listener. It then runs RefreshPageUIState
        /// so the purchase-dependent bindings re-read their values.
        /// </summary>
        public void UpdatePurchaseHistoryUIState()
        {
            this.DownloadData = null;
            this.DownloadData.AttachProgressListener();
            this.RefreshPageUIState();
        }

        public override void RefreshPageUIState()
        {
            // Provider content details are refreshed first so the properties raised next reflect
            // current purchase history. IsFreePrePurchased is recomputed with the same rule
            // SetResult uses.
            this.RefreshProviderContentInfo();
            this.RaisePropertyChanged("PriceVisibility");
            this.RaisePropertyChanged("IsPurchased");
            this.RaisePropertyChanged("IsDownloadable");
            this.RaisePropertyChanged("PlayButtonText");
            this.RaisePropertyChanged("IsPlaybackVisible");
            this.RaisePropertyChanged("PlaybackHistoryItem");
            this.IsFreePrePurchased = (!this.IsPurchased && this.OfferInstanceDetails.IsFree) ? true : false;
        }

        /// <summary>
        /// Does nothing for unowned titles. For owned ones, it matches purchase-history media
        /// instances against ProviderContents by MediaInstanceID. That requires GetPurchaseDetails
        /// to have filled ProviderContents already.
        /// </summary>
        private void RefreshProviderContentInfo()
        {
            string streamingMediaInstanceId = string.Empty;
            string downloadMediaInstanceId = string.Empty;
            if (this.IsPurchased)
            {
                // update download information and closecaption setting for provider content
                MediaInstance streamMediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);
                if (streamMediaInstance != null)
                {
                    streamingMediaInstanceId = streamMediaInstance.MediaInstanceId;
                    var providerContent = ProviderContents.Where(p => p.MediaInstanceID == streamingMediaInstanceId).FirstOrDefault();
                    if (providerContent != null)
                    {
                        this.IsClosedCaptioning = providerContent.ClosedCaptioning;
                        if (this.IsClosedCaptioning)
                        {
                            this.ClosedCaptions = providerContent.ClosedCaptionFiles;
                        }
                    }

                    // The streaming location is requested only while StreamLocationInfo is null.
                    // After a failure it stays null, so a later refresh requests it again.
                    if (this.StreamLocationInfo == null)
                    {
                        PlaybackHelper.GetAssetLocationForStreaming(Id,
                        (bool isSuccess, LocationInfo locationInfo, string error) =>
                        {
                            if (isSuccess)
                            {
                                this.StreamLocationInfo = locationInfo;
                            }
                            else
                            {
                                this.AssetLocationError = error;
                            }
                            // The request counts as completed on both success and failure, and
                            // CanEnabledPlayback is raised so the UI re-evaluates playback.
                            IsAssetLocationCompleted = true;
                            this.RaisePropertyChanged("CanEnabledPlayback");
                        });
                    }
                }
                if (this.IsDownloadable)
                {
                    MediaInstance downloadMediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id);
                    if (downloadMediaInstance != null)
                    {
                        downloadMediaInstanceId = downloadMediaInstance.MediaInstanceId;
                        var providerContent = ProviderContents.Where(p => p.MediaInstanceID == downloadMediaInstanceId).FirstOrDefault();
                        if (providerContent != null)
                        {
                            // Download URL and size come from the provider content matching the
                            // download media instance. When no content matches, both keep their
                            // previous values.
                            this.DownloadUrl = providerContent.Url;
                            this.SizeInBytes = providerContent.SizeInBytes;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds purchase options for the selected format only. Because GetPurchaseDetails keeps
        /// at most one offer per format, AvailableOffers normally has zero or one entry. It uses
        /// the series name, not the episode name.
        /// </summary>
        public PurchaseOptionsViewModel GetPurchaseOptionsInstance()
        {
            PurchaseOptionsViewModel pOptionModel = new PurchaseOptionsViewModel();
            pOptionModel.Name = this.ParentName;
            pOptionModel.MediaType = VideoType.VideoMarketplaceEpisode;
            pOptionModel.MediaOfferInstance = this.OfferInstanceDetails;
            pOptionModel.MediaFormat = this.SelectedVideoFormat;
            pOptionModel.AvailableOffers = (from p in this.OfferInstanceDetails.OfferDetailsList
                                            where p.VideoFormatType == this.SelectedVideoFormat
                                            select p).ToList();
            return pOptionModel;
        }

        /// <summary>
        /// Adds the cheapest offer from the list, keeping the first on ties. For example, prices
        /// 3.99, 1.99 and 1.99 add the first 1.99 offer. An empty list adds nothing.
        /// </summary>
        private void AddOffers(List<OfferDetail> offers)
        {
            if (offers.Count() > 0)
            {
                OfferDetail offerDetail = (from p in offers
                                           where p.Price == offers.Min(q => q.Price)
                                           select p).FirstOrDefault();

                if (offerDetail != null)
                {
                    this.OfferInstanceDetails.OfferDetailsList.Add(offerDetail);
                }
            }
        }

        /// <summary>
        /// Going through the SelectedVideoFormat setter reprices the chosen format and raises the
        /// switch and buy labels.
        /// </summary>
        private void OnSwitchingVideoFormat()
        {
            SelectedVideoFormat = (IsHDSelected) ? VideoFormat.HD : VideoFormat.SD;
        }
    }
}
