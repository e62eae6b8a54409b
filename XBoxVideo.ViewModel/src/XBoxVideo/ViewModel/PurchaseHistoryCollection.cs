/*
 * Turns a purchase-history JSON response into PurchasedItem objects and publishes them into the
 * bound collection on the UI dispatcher. SetResult reads the total count and walks Items. It sends
 * each entry to one of three parsers, chosen by InventoryType and by the entry's MediaItemType.
 * Each parser calls GetMediaInstances, which builds license entries from the first WindowsPC
 * provider. Callers must set InventoryType and PurchaseInventories first, plus
 * SeasonEpisodesOfferID for season episodes, because the parsers read them. GetMediaInstances
 * writes the matched offer ID back onto the item, and ParseMovieNEpisode then uses that ID to look
 * up inventory dates and device names.
 */
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows;
using XBoxVideo.ViewModel.Enums;
using DaldaVan.ViewModel;


namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Create the Purchase History Collection and hold the root.Items array as Purchased items list  
    /// for further processing.
    /// </summary>
    public class PurchaseHistoryCollection : ResultItems<PurchasedItem>
    {        
        private static string xmlns = "http://schemas.zune.net/commerce/2009/01";

        /// <summary>
        /// Hold the Updated purchase history element of the response
        /// </summary>
        public string UpdatedDate { get; set; }

        /// <summary>
        /// Hold the purchase inventory data in a generic list for further processing of the purchase history 
        /// depending on the inventory type.
        /// </summary>
        public List<PurchaseInventoryItem> PurchaseInventories { get; set; }

        /// <summary>
        /// Hold the inventory type depending on the caller method.
        /// </summary>
        public InventoryType InventoryType { get; set; }

        /// <summary>
        /// Hold the Season extra Offer Id to be send to the player along with the other season request params.
        /// So as to allow season/series purchase in episode player in future for multi season.
        /// </summary>
        public string SeasonEpisodesOfferID { get; set; }

        /// <summary>
        /// Count read from the first Totals entry; SetResult resets it to 0 on each call and copies
        /// it into AvailableRecordCount only inside the dispatched UI action.
        /// </summary>
        private int totalCount;

        /// <summary>
        /// Hold the offset count for the paging trigger.
        /// </summary>
        public int Offset { get; set; }    

        /// <summary>
        /// Hold the available record count for the paging.
        /// </summary>
        public int AvailableRecordCount { get; set; }

        /// <summary>
        /// Method to create the purchase history based on the response result.
        /// </summary>
        /// <param name="data"></param>
        public override void SetResult(string data)
        {           
            JObject rootJSONData = null;
            //Will hold all the values for the purchase history to accomadate the inventory family types.
            List<PurchasedItem> purchasedItems = new List<PurchasedItem>();      

            // If parsing fails, the error is reported through Unhandled and the method returns
            // without touching Collection, Error or AvailableRecordCount, so the previous results
            // stay visible.
            try
            {
                rootJSONData = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                ex.Unhandled();
                return;               
            }

            if (rootJSONData != null)
            {
                try
                {
                    totalCount = 0;
                    if (rootJSONData["Totals"] != null)
                    {
                        // Only the first Totals entry is read; if Totals is present but empty,
                        // indexing the null first entry throws into the outer catch below, so
                        // nothing is published and Error is set.
                        totalCount = rootJSONData["Totals"].FirstOrDefault()["Count"].JsonValueToInt();
                    }

                    if (rootJSONData["Items"] as JArray != null)
                    {
                        foreach (var item in rootJSONData["Items"] as JArray)
                        {
                            // Per-item guard: an entry that throws, for example because
                            // ParentSeries is missing on an episode or a resolution name is
                            // unknown, is reported and skipped while the remaining entries still
                            // load.
                            try
                            {
                                // Any MediaItemType value other than TVEpisode or TVSeason is
                                // treated as a movie.
                                VideoType mediaType = VideoType.VideoMarketplaceMovie;

                                if (item["MediaItemType"].JsonValueToString() == "TVEpisode")
                                {
                                    mediaType = VideoType.VideoMarketplaceEpisode;
                                }
                                else if (item["MediaItemType"].JsonValueToString() == "TVSeason")
                                {
                                    mediaType = VideoType.VideoMarketplaceSeason;
                                }
                                else if (item["MediaItemType"].JsonValueToString() == "Movie")
                                {
                                    mediaType = VideoType.VideoMarketplaceMovie;
                                }

                                //Populate the model based on the type User requested.
                                if (InventoryType == InventoryType.Movie || InventoryType == InventoryType.Episode || InventoryType == InventoryType.SeasonEpisodes)
                                {
                                    // Movie, Episode and SeasonEpisodes inventories share one
                                    // parser; the media type decides whether the series name or
                                    // the item's own name is shown. Any InventoryType not tested
                                    // in these two branches adds nothing.
                                    var purchasedItem = ParseMovieNEpisode(item, mediaType);
                                    
                                    if (purchasedItem != null)
                                    {
                                        purchasedItems.Add(purchasedItem);
                                    }
                                }
                                else if (InventoryType == InventoryType.Season)
                                {
                                    // In the Season inventory, an episode entry stands for its
                                    // season because ParseTVSeasonFromEpisodeDetails takes the ID
                                    // from ParentSeason. Each such episode yields its own season
                                    // item; nothing here merges entries that share one season.
                                    if (mediaType == VideoType.VideoMarketplaceEpisode)
                                    {
                                        var purchasedItem = ParseTVSeasonFromEpisodeDetails(item);
                                        if (purchasedItem != null)
                                        {                                           
                                            purchasedItems.Add(purchasedItem);
                                        }
                                    }
                                    else
                                    {
                                        // Season entries and everything that defaulted to movie go
                                        // through ParseTVSeason, which reads ID rather than
                                        // ZuneId.
                                        var purchasedItem = ParseTVSeason(item);
                                        if (purchasedItem != null)
                                        {
                                            purchasedItems.Add(purchasedItem);                                            
                                        }
                                    }                                    
                                }                               
                            }
                            catch (Exception ex)
                            {
                                ex.Unhandled();
                            }
                        }
                    }

                    // Collection is bound to the UI, so it is rebuilt on the dispatcher. The
                    // parsed list and totalCount are captured and applied in a queued action
                    // rather than inline.
                    MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) => 
                    {
                        AvailableRecordCount = totalCount;
                        // Each response replaces the whole list; Offset is neither read nor
                        // advanced here.
                        base.Collection.Clear();                        
                        foreach(var purchaseHistoryItem in purchasedItems)
                        {
                            base.Collection.Add(purchaseHistoryItem);
                        }
                        // base.SetResult runs only after the new items are in place, inside the
                        // same UI action.
                        base.SetResult(data);
                    }), "");
                }
                catch (Exception ex)
                {
                    // Reached for failures before the dispatch, such as an empty Totals. The raw
                    // data goes to the handler and a localized generic message becomes Error,
                    // leaving Collection unchanged.
                    ExceptionHandler.HandleError(data, ex);
                    base.Error = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
                }
            }
        }

        /// <summary>
        /// Parse movie and Episode
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private PurchasedItem ParseMovieNEpisode(JToken item, VideoType mediaType)
        {
            // The order of steps matters: GetMediaInstances sets OfferId, the SeasonEpisodes
            // override then replaces it, and only after that is the inventory entry looked up by
            // that ID.
            var purchasedItem = new PurchasedItem();
            purchasedItem.Id = item["ZuneId"].JsonValueToString();
            purchasedItem.MediaType = mediaType;

            if (purchasedItem.MediaType == VideoType.VideoMarketplaceEpisode)
            {
                // Episodes are listed under their series: DisplayName is the series name and
                // ParentId the series ID, while Title below keeps the episode's own name.
                purchasedItem.ParentId = item["ParentSeries"]["ID"].JsonValueToString();
                purchasedItem.DisplayName = item["ParentSeries"]["Name"].JsonValueToString();
                purchasedItem.SeasonNumber = item["SeasonNumber"].JsonValueToString();
            }
            else
            {
                purchasedItem.DisplayName = item["Name"].JsonValueToString();
            }

            purchasedItem.Title = item["Name"].JsonValueToString();

            JArray jsonArray = item["Images"] as JArray;

            // Thumbnail fallback chain: an exact size match first, then an image of at least the
            // needed width, then the first image's ResizeUrl with an explicit size appended.
            purchasedItem.ThumbnailUrl = ImageHelper.GetExactImageUrl(jsonArray, purchasedItem.MediaType);

            if (purchasedItem.ThumbnailUrl == null)
            {
                purchasedItem.ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(jsonArray, purchasedItem.MediaType);

                if (purchasedItem.ThumbnailUrl == null)
                {
                    // Movies request 219x300 art and every other type 200x200. If Images is
                    // missing or empty, this read throws and SetResult skips the item.
                    purchasedItem.ThumbnailUrl = string.Format("{0}{1}",
                        item["Images"].FirstOrDefault()["ResizeUrl"].JsonValueToString(),
                        (purchasedItem.MediaType == VideoType.VideoMarketplaceMovie) ? "&width=219&height=300&contenttype=image/jpeg&resize=true" : "&width=200&height=200&contenttype=image/jpeg&resize=true");
                }
            }

            JArray jsonProviders = item["Providers"] as JArray;

            if (jsonProviders != null)
            {
                // Besides returning the instances, this call sets purchasedItem.OfferId whenever
                // an offer matches the inventory.
                purchasedItem.MediaInstances = GetMediaInstances(jsonProviders, purchasedItem);
            }

            // Season items and items without Providers are always marked downloadable; only movies
            // and episodes that have instances are checked.
            if (purchasedItem.MediaType != VideoType.VideoMarketplaceSeason && purchasedItem.MediaInstances != null)
            {
                //Hide download button in device if no movies/episodes matching to the criteria
                var availableMedia = purchasedItem.MediaInstances.Where(p => p.LicenseRight == LicenseRight.Purchase ||
                    p.LicenseRight == LicenseRight.SeasonPurchase || p.LicenseRight == LicenseRight.Rent).ToList().Count();
                // At least one download right is needed. Example: instances [PurchaseStream, Rent]
                // count 1, giving true; [RentStream] counts 0, giving false.
                purchasedItem.IsDownloadable = (availableMedia > 0) ? true : false;
            }
            else
            {
                purchasedItem.IsDownloadable = true;
            }

            // This runs after GetMediaInstances, so the season offer ID replaces whatever offer
            // that call matched.
            if (InventoryType == InventoryType.SeasonEpisodes)
            {
                //Assign the Season offer id retreived initially so as to support multi season data.
                //Do not use the offer Id from current episode Provider.
                purchasedItem.OfferId = SeasonEpisodesOfferID;
            }

            #region Inventory date & Device Names Processing

            // Dates, device name and offer instance come from the first inventory entry whose
            // ProductId equals the chosen OfferId; with no match they stay unset. A null
            // PurchaseInventories throws here, and the item is then skipped.
            var purchaseInventoryItemByType = PurchaseInventories.Where(p => p.ProductId == purchasedItem.OfferId).FirstOrDefault();

            if (purchaseInventoryItemByType != null)
            {
                purchasedItem.BeginDate = purchaseInventoryItemByType.BeginDate;
                purchasedItem.EndDate = purchaseInventoryItemByType.EndDate;
                purchasedItem.DeviceName = purchaseInventoryItemByType.DeviceName;
                purchasedItem.OfferInstanceId = purchaseInventoryItemByType.OfferInstanceId;
            }

            #endregion

            //Support cast details only for Movie.
            if (purchasedItem.MediaType == VideoType.VideoMarketplaceMovie)
            {
                var jsonCasts = item["Contributors"] as JArray;
                if (jsonCasts != null)
                {                   
                    // Names are joined with a trailing separator, so A and B give "A|B|"; blank
                    // names are dropped, and without Contributors CastDetails stays unset.
                    var casts = new StringBuilder();
                    foreach (var cast in jsonCasts)
                    {
                        var contributorName = cast["Name"].JsonValueToString();
                        if (!string.IsNullOrEmpty(contributorName))
                        {
                            casts.Append(contributorName).Append("|");
                        }
                    }
                    purchasedItem.CastDetails = casts.ToString();
                }
            }

            return purchasedItem;
        }

        /// <summary>
        /// Parse TVSeason From the Episode details.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private PurchasedItem ParseTVSeasonFromEpisodeDetails(JToken item)
        {
            // Builds a season row from an episode entry: Id is the parent season's ID while Title
            // keeps the episode name. Unlike ParseMovieNEpisode, it sets no thumbnail,
            // downloadable flag or inventory dates.
            var purchasedItem = new PurchasedItem();
            purchasedItem.MediaType = VideoType.VideoMarketplaceSeason;
            purchasedItem.Id = item["ParentSeason"]["ID"].JsonValueToString();
            purchasedItem.SeasonNumber = item["SeasonNumber"].JsonValueToString();
            purchasedItem.ParentId = item["ParentSeries"]["ID"].JsonValueToString();
            purchasedItem.DisplayName = item["ParentSeries"]["Name"].JsonValueToString();
            purchasedItem.Title = item["Name"].JsonValueToString();

            JArray jsonProviders = item["Providers"] as JArray;
            if (jsonProviders != null)
            {
                purchasedItem.MediaInstances = GetMediaInstances(jsonProviders, purchasedItem);                
            }

            return purchasedItem;
        }

        /// <summary>
        /// Parse TVSeason data from Season collection.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private PurchasedItem ParseTVSeason(JToken item)
        {
            // Reads the same season fields directly from a season entry, with Id taken from ID;
            // thumbnail, downloadable flag and inventory dates are likewise left unset.
            var purchasedItem = new PurchasedItem();
            purchasedItem.MediaType = VideoType.VideoMarketplaceSeason;
            purchasedItem.Id = item["ID"].JsonValueToString();
            purchasedItem.SeasonNumber = item["SeasonNumber"].JsonValueToString();
            purchasedItem.ParentId = item["ParentSeries"]["ID"].JsonValueToString();
            purchasedItem.DisplayName = item["ParentSeries"]["Name"].JsonValueToString();
            purchasedItem.Title = item["Name"].JsonValueToString();

            JArray jsonProviders = item["Providers"] as JArray;
            if (jsonProviders != null)
            {
                purchasedItem.MediaInstances = GetMediaInstances(jsonProviders, purchasedItem);               
            }

            return purchasedItem;
        }

        /// <summary>
        /// Get the media instances list based on the Provider of the media items.
        /// </summary>
        /// <param name="providers"></param>
        /// <param name="purchasedItem"></param>
        /// <returns></returns>
        private List<MediaInstance> GetMediaInstances(JArray providers, PurchasedItem purchasedItem)
        {
            // Builds one MediaInstance per provider content whose offer appears in
            // PurchaseInventories, reading only the first WindowsPC provider. videoDef and
            // videoEncoding live outside the loop but are only used when the current content has
            // VideoAttributes.
            string videoDef = string.Empty;
            string videoEncoding = string.Empty;
            var mediaInstances = new List<MediaInstance>();
            MediaInstance mediaInstance;

            foreach (var provider in providers)
            {
                var deviceType = provider["DeviceType"].JsonValueToString();
                // Providers for other device types are ignored; the break after this block stops
                // at the first WindowsPC provider even if it yields nothing.
                if (deviceType == "WindowsPC")
                {
                    var JsonProviderContents = provider["ProviderContents"] as JArray;
                    // A WindowsPC provider without ProviderContents ends the whole search, so the
                    // list comes back empty.
                    if (JsonProviderContents == null)
                        break;

                    foreach (var JsonProviderContent in JsonProviderContents)
                    {
                        JObject videoAttributes = JsonProviderContent["VideoAttributes"] as JObject;
                        if (videoAttributes != null)
                        {
                            videoDef = videoAttributes["ResolutionFormat"].JsonValueToString();
                            videoEncoding = videoAttributes["VideoEncoding"].JsonValueToString();
                            // Contents whose ResolutionFormat is xd, in any letter case, are
                            // skipped.
                            if (videoDef.ToLower() == "xd")
                            {
                                continue;
                            }
                        }

                        JArray offerInstances = JsonProviderContent["OfferInstances"] as JArray;
                        if (offerInstances != null)
                        {
                            foreach (var offerInstance in offerInstances)
                            {
                               string offerId = offerInstance["OfferId"].JsonValueToString();
                                // Only offers listed in PurchaseInventories count. The first such
                                // offer in a content wins and the break below stops the search, so
                                // each content adds at most one instance.
                                if (PurchaseInventories.Any(p => p.ProductId == offerId))
                                {
                                    var purchaseInventoryItem = PurchaseInventories.Where(p => p.ProductId == offerId).FirstOrDefault();
                                    mediaInstance = new MediaInstance();
                                    mediaInstance.MediaInstanceId = JsonProviderContent["MediaInstanceID"].JsonValueToString();
                                    if (videoAttributes != null)
                                    {
                                        // The resolution string must match a VideoDefinitionType
                                        // name exactly, since Enum.Parse is case-sensitive. Any
                                        // other value throws out of this method, and SetResult
                                        // drops the whole item.
                                        mediaInstance.VideoDefinition = (VideoDefinitionType)Enum.Parse(typeof(VideoDefinitionType), videoDef);
                                        mediaInstance.VideoEncoding = videoEncoding;
                                    }

                                    //Episode from Season List
                                    if (InventoryType == InventoryType.SeasonEpisodes)
                                    {
                                        // For episodes listed under a season, only DeliveryFormat
                                        // decides the right; DistributionRight is not consulted.
                                        if (offerInstance["DeliveryFormat"].JsonValueToString() == "Streaming")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.SeasonPurchaseStream;
                                        }
                                        else if (offerInstance["DeliveryFormat"].JsonValueToString() == "Progressive")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.SeasonPurchase;
                                        }
                                    }

                                    else if (offerInstance["DistributionRight"].JsonValueToString() == "PurchaseToOwn")
                                    {
                                        // Other entries map DistributionRight and DeliveryFormat
                                        // together: PurchaseToOwn gives PurchaseStream or
                                        // Purchase, and Rent gives RentStream or Rent. Other
                                        // combinations leave LicenseRight at its default.
                                        if (offerInstance["DeliveryFormat"].JsonValueToString() == "Streaming")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.PurchaseStream;
                                        }
                                        else if (offerInstance["DeliveryFormat"].JsonValueToString() == "Progressive")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.Purchase;
                                        }
                                    }
                                    else if (offerInstance["DistributionRight"].JsonValueToString() == "Rent")
                                    {
                                        if (offerInstance["DeliveryFormat"].JsonValueToString() == "Streaming")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.RentStream;
                                        }
                                        else if (offerInstance["DeliveryFormat"].JsonValueToString() == "Progressive")
                                        {
                                            mediaInstance.LicenseRight = LicenseRight.Rent;
                                        }
                                    }

                                    // Url is copied only for the download rights Purchase, Rent
                                    // and SeasonPurchase, and never for SeasonEpisodes, so
                                    // streaming instances and season episodes end up with no Url.
                                    if (mediaInstance.LicenseRight == LicenseRight.Purchase ||
                                       mediaInstance.LicenseRight == LicenseRight.Rent ||
                                       mediaInstance.LicenseRight == LicenseRight.SeasonPurchase)
                                    {
                                        //Set the URL from the providers only for the option episode from season.
                                        //For TVSeason/Series the desired provider is constructed in the detail page.
                                        if (InventoryType != InventoryType.SeasonEpisodes)
                                        {
                                            mediaInstance.Url = JsonProviderContent["Url"].JsonValueToString();
                                        }
                                    }

                                    // Every matching content overwrites OfferId, so after the loop
                                    // it holds the last matching offer. Example: HD and SD
                                    // contents that both own offer X give two instances and
                                    // OfferId X.
                                    mediaInstances.Add(mediaInstance);
                                    //As more than 1 resolution arr related to a particular offer. Hence set the offer ID also in purchase items list.
                                    purchasedItem.OfferId = offerId;
                                    break;
                                }
                            }
                        }
                    }

                    //Only the first matching provider is processed.
                    break;
                }
            }

            // The list is empty when there is no WindowsPC provider, no ProviderContents or no
            // owned offer.
            return mediaInstances;
        }       

    }
}
