/*
 * Keeps the shared purchase history on MainViewModel in step with the videos the user owns or
 * rents, and answers questions about it for the rest of the app. Loading runs in two stages.
 * First, three inventory requests (movies, episodes and seasons) list what the user owns. Then the
 * items not yet cached are fetched in pages of five and inserted into the history on the
 * dispatcher thread. When a cached history exists, the inventory is first used to drop or flag
 * items that have left it and to refresh rental end dates. The inventory and page handlers set
 * IsDownloadCompleted and raise DownloadCompleted on every exit, including errors and empty
 * results, and the remaining static methods read or change that same PurchaseHistory.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using static XBoxVideo.ViewModel.Constants;
using XBoxVideo.ViewModel.Enums;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{    
    public class PurchaseHistoryHelper
    {
        /// <summary>
        /// Inventory entries from the latest load. SyncRemovedItemstoCache takes expired rentals
        /// out of this list, so the delta filter in LoadPurchaseHistory works on the pruned list.
        /// </summary>
        private static List<PurchaseInventoryItem> inventoryList;
        /// <summary>
        /// Raised with a null sender and null args when a load finishes, fails or finds nothing to
        /// fetch.
        /// </summary>
        public static event EventHandler DownloadCompleted;
        public static event EventHandler ItemRemoved;
        /// <summary>
        /// Set to true by every completion path here; nothing in this class resets it to false.
        /// </summary>
        public static bool IsDownloadCompleted { get; set; }

        /// <summary>
        /// Number of inventory items sent in each purchase history request, and also the page size
        /// handed to PurchaseHistoryDownloader. CalcPagesCount divides by it, so it must stay above
        /// zero.
        /// </summary>
        private static int purchaseHistoryRequestPageSize = 5;

        /// <summary>
        /// Restores the history saved in the app settings without any network call. It then clears
        /// the settings copy, so only the view model holds the list, and signals completion as a
        /// finished download would.
        /// </summary>
        public static void LoadPurchaseHistoryFromCache()
        {
            MainViewModel.Instance.PurchaseHistory = MainViewModel.Instance.AppSettings.PurchaseHistory;
            MainViewModel.Instance.AppSettings.PurchaseHistory = null;
            IsDownloadCompleted = true;
            if (DownloadCompleted != null)
            {
                DownloadCompleted(null, null);
            }
        }

        /// <summary>
        /// Issues one inventory request per media type. Each request id gets its own suffix so the
        /// three stay distinct, and the type strings match the "Movie", "TVEpisode" and "TVSeason"
        /// values that ParseInventoryItems accepts.
        /// </summary>
        private static void MakeInventoryRequest(PurchaseInventoryDownloader purchaseInventoryDownloader)
        {
            PurchaseHistoryInventoryRequest movieRequest = new PurchaseHistoryInventoryRequest(ServiceRequestIds.PurchaseHistoryInventoryRequest + "movie", "Movie");
            AddHeadertoInventoryRequest(movieRequest);
            PurchaseHistoryInventoryRequest tvRequest = new PurchaseHistoryInventoryRequest(ServiceRequestIds.PurchaseHistoryInventoryRequest + "tvEpisode", "TVEpisode");
            AddHeadertoInventoryRequest(tvRequest);
            PurchaseHistoryInventoryRequest seasonRequest = new PurchaseHistoryInventoryRequest(ServiceRequestIds.PurchaseHistoryInventoryRequest + "tvSeason", "TVSeason");
            AddHeadertoInventoryRequest(seasonRequest);
            purchaseInventoryDownloader.DownloadInventory(movieRequest);
            purchaseInventoryDownloader.DownloadInventory(tvRequest);
            purchaseInventoryDownloader.DownloadInventory(seasonRequest);
        }

        /// <summary>
        /// Marks the request to return JSON and adds the authorization header when a licensing
        /// token is present. The header is built from the user hash of the first display claim and
        /// the token itself; without a token, no authorization header is added here.
        /// </summary>
        private static void AddHeadertoInventoryRequest(PurchaseHistoryInventoryRequest request)
        {
            request.ReturnJson = true;
            if (!request.Headers.ContainsKey("Authorization") && MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken != null)
                request.XboxRequestHeaders.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.Token));
            request.XboxRequestHeaders.Add("x-xbl-contract-version", "4");
        }

        /// <summary>
        /// Public entry point for a full refresh. An inventory error or an empty inventory ends the
        /// load at once; otherwise the inventory goes to the private overload, which fetches item
        /// details. With skipDeltaCall set, every inventory item is fetched and the history is
        /// cleared before the results are added.
        /// </summary>
        public static void LoadPurchaseHistory(bool skipDeltaCall = false, string lastRentedVideoId = null)
        {
            MainViewModel.Instance.SetAppBusy("CollectionLoading", false);
            // The value 3 matches the number of inventory requests that MakeInventoryRequest
            // issues on this downloader.
            PurchaseInventoryDownloader purchaseInventoryDownloader = new PurchaseInventoryDownloader(3);
            purchaseInventoryDownloader.DownloadCompleted += (s, inventoryItems) =>
                {
                    // An error string or zero entries ends the load here, still raising
                    // DownloadCompleted so listeners get a completion signal.
                    if (!string.IsNullOrEmpty(inventoryItems.Error) || inventoryItems.Collection.Count == 0)
                    {
                        IsDownloadCompleted = true;
                        if (DownloadCompleted != null)
                        {
                            DownloadCompleted(null, null);
                        }
                        return;
                    }
                    LoadPurchaseHistory(inventoryItems, skipDeltaCall);
                };
            MakeInventoryRequest(purchaseInventoryDownloader);
        }

        /// <summary>
        /// Turns an inventory into detail requests. The inventory is split by type, each type is
        /// paged by purchaseHistoryRequestPageSize, and one PurchaseHistoryDownloader gathers all
        /// pages. isFromPurchaseFlow comes from LoadPurchaseHistoryAfterPurchase, whose inventory
        /// holds only the newly bought offer.
        /// </summary>
        private static void LoadPurchaseHistory(PurchaseHistoryInventoryCollection inventoryItems, bool skipDeltaCall = false, bool isFromPurchaseFlow = false)
        {
            MainViewModel.Instance.SetAppBusy("CollectionLoading", busy: true);
            // ToList copies the entries into a new list, so SyncRemovedItemstoCache can remove
            // entries without changing the caller's collection.
            inventoryList = inventoryItems.Collection.ToList();
            // This aliases inventoryList, so without the delta step every inventory entry is
            // requested.
            List<PurchaseInventoryItem> purchaseInventoryItems = inventoryList;
            // Delta step, run only when a cached history exists: the cache is pruned and rental
            // end dates are refreshed. After that, only products whose id matches no cached
            // OfferId stay in the request list. Example: an inventory of P1, P2 and P3 with P1
            // cached means P2 and P3 are requested.
            if (MainViewModel.Instance.PurchaseHistory.Count > 0 && !skipDeltaCall && !isFromPurchaseFlow)
            {
                SyncRemovedItemstoCache(inventoryItems);
                UpdateExpiryTimeForRentedMovies(inventoryItems);
                purchaseInventoryItems = inventoryList.Where(inventory => !MainViewModel.Instance.PurchaseHistory.Any(ph => ph.OfferId == inventory.ProductId)).ToList();
            }
            List<PurchaseInventoryItem> movies = purchaseInventoryItems.Where(p => p.ItemType == VideoType.VideoMarketplaceMovie).ToList();
            // CalcPagesCount returns a number of requests, not items: 12 movies with a page size
            // of 5 make 3 requests.
            int moviePageSize = CalcPagesCount(movies.Count, purchaseHistoryRequestPageSize);
            List<PurchaseInventoryItem> episodes = purchaseInventoryItems.Where(p => p.ItemType == VideoType.VideoMarketplaceEpisode).ToList();
            int episodePageSize = CalcPagesCount(episodes.Count, purchaseHistoryRequestPageSize);
            // Seasons are taken from inventoryList rather than the delta list, so every season in
            // the inventory is requested on each load.
            List<PurchaseInventoryItem> seasons = inventoryList.Where(p => p.ItemType == VideoType.VideoMarketplaceSeason).ToList();
            int seasonPageSize = CalcPagesCount(seasons.Count, purchaseHistoryRequestPageSize);
            // The total passed here equals the number of DownloadPurchaseHistory calls made by the
            // three CallPurchaseHistoryRequest calls below.
            PurchaseHistoryDownloader purchaseHistoryDownloader = new PurchaseHistoryDownloader(moviePageSize + episodePageSize + seasonPageSize, purchaseHistoryRequestPageSize);
            // Nothing to request: completion is signalled and the busy flag cleared here, since no
            // page requests are issued.
            if (moviePageSize + episodePageSize + seasonPageSize == 0)
            {
                IsDownloadCompleted = true;
                if (DownloadCompleted != null)
                {
                    DownloadCompleted(null, null);
                }
                MainViewModel.Instance.SetAppBusy("CollectionLoading", busy: false);
                return;
            }
            // The handler is attached before the requests are issued: after an inventory download
            // this runs off the UI thread, where the pages may answer at once.
            purchaseHistoryDownloader.DownloadCompleted += (sender, purchaseHistory) =>
                {
                    var purchasedItems = purchaseHistory;
                    // Any error, or an empty combined result, ends the load without touching the
                    // history.
                    if (!string.IsNullOrEmpty(purchasedItems.Error) || purchasedItems.Collection.Count == 0)
                    {
                        IsDownloadCompleted = true;
                        if (DownloadCompleted != null)
                        {
                            DownloadCompleted(null, null);
                        }
                        MainViewModel.Instance.SetAppBusy("CollectionLoading", false);
                        return;
                    }
                    if (purchasedItems.Collection.Count > 0)
                    {
                        // Changes to PurchaseHistory are made through the dispatcher; the empty
                        // string only fills the Action<string> signature.
                        MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(se =>
                        {
                            // skipDeltaCall caused every inventory item to be fetched, so the old
                            // history is replaced rather than merged.
                            if (skipDeltaCall)
                                MainViewModel.Instance.PurchaseHistory.Clear();
                            // New items go to the front in arrival order: a cache of A, B that
                            // receives C, D becomes C, D, A, B.
                            int insertIndex = 0;
                            foreach (var item in purchasedItems.Collection)
                            {
                                // An item is added only if no entry already has the same Id and
                                // ParentId, and only if it carries an OfferId.
                                if (!MainViewModel.Instance.PurchaseHistory.Any(p => p.Id == item.Id && p.ParentId == item.ParentId) && !string.IsNullOrEmpty(item.OfferId))
                                {
                                    // A rental is kept only while unexpired and when it is bound
                                    // to this device or to no device. A rental failing either test
                                    // falls through both branches and is not added.
                                    if (item.MediaInstances != null && item.MediaInstances.Any(p => p.LicenseRight == LicenseRight.Rent || p.LicenseRight == LicenseRight.RentStream))
                                    {
                                        // IsExpired also rejects end dates more than a year ahead.
                                        if (IsExpired(item))
                                            continue;
                                        if (item.MediaInstances.Any(p => p.LicenseRight == LicenseRight.Rent) && IsValid(item))
                                        {
                                            MainViewModel.Instance.PurchaseHistory.Insert(insertIndex, item);
                                            insertIndex++;
                                            continue;
                                        }
                                        if (item.MediaInstances.Any(p => p.LicenseRight == LicenseRight.RentStream) && IsValid(item))
                                        {
                                            MainViewModel.Instance.PurchaseHistory.Insert(insertIndex, item);
                                            insertIndex++;
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        // Items with no rental right, including those with no
                                        // media instances, are added without any date or device
                                        // check.
                                        MainViewModel.Instance.PurchaseHistory.Insert(insertIndex, item);
                                        insertIndex++;
                                    }
                                }
                            }
                            IsDownloadCompleted = true;
                            if (DownloadCompleted != null)
                            {
                                DownloadCompleted(null, null);
                            }
                            MainViewModel.Instance.SetAppBusy("CollectionLoading", false);
                        }), "");
                    }
                };
            // Requests go out seasons first, then movies, then episodes.
            CallPurchaseHistoryRequest(seasons, InventoryType.Season, seasonPageSize, purchaseHistoryDownloader);
            CallPurchaseHistoryRequest(movies, InventoryType.Movie, moviePageSize, purchaseHistoryDownloader);
            CallPurchaseHistoryRequest(episodes, InventoryType.Episode, episodePageSize, purchaseHistoryDownloader);
        }

        /// <summary>
        /// Reconciles the cached history with a fresh inventory in two passes. A matching item is
        /// taken out of PurchaseHistory unless its Id is among the settings' DownloadItems; such an
        /// item stays, with IsExistinInventory set to false. The matches are copied with ToList
        /// before each loop, so removing from PurchaseHistory does not disturb the loop.
        /// </summary>
        private static void SyncRemovedItemstoCache(PurchaseHistoryInventoryCollection inventoryItems)
        {
            // Remove the records from cached purchase history which are removed from inventory
            List<PurchasedItem> removedItems = MainViewModel.Instance.PurchaseHistory.Where(
                    ph => !inventoryItems.Collection.Any(inv => inv.ProductId == ph.OfferId &&
                        (inv.ItemType == VideoType.VideoMarketplaceMovie || inv.ItemType == VideoType.VideoMarketplaceEpisode || inv.ItemType == VideoType.VideoMarketplaceSeason))).ToList();
            for (int i = 0; i < removedItems.Count(); i++)
            {
                if (removedItems[i] != null)
                {
                    // A locally downloaded entry stays visible. RemoveFromCollection later reads
                    // IsExistinInventory and deletes the entry instead of hiding it.
                    if (!MainViewModel.Instance.AppSettings.DownloadItems.Any(p => p.Id == removedItems[i].Id))
                    {
                        MainViewModel.Instance.PurchaseHistory.Remove(removedItems[i]);
                    }
                    else
                    {
                        removedItems[i].IsExistinInventory = false;
                    }
                }
            }
            // Remove the records from cached purchase history if rental expired
            removedItems = MainViewModel.Instance.PurchaseHistory.Where(ph =>
                    inventoryItems.Collection.Any(inv => inv.ProductId == ph.OfferId && inv.ItemType == VideoType.VideoMarketplaceMovie && inv.EndDate < DateTime.Today &&
                        inv.BeginDate.Date == ph.BeginDate.Date && ph.MediaInstances.Any(mi => mi.LicenseRight == LicenseRight.Rent || mi.LicenseRight == LicenseRight.RentStream)))
                    .ToList();
            for (int i = 0; i < removedItems.Count(); i++)
            {
                if (removedItems[i] != null)
                {
                    if (!MainViewModel.Instance.AppSettings.DownloadItems.Any(p => p.Id == removedItems[i].Id))
                    {
                        MainViewModel.Instance.PurchaseHistory.Remove(removedItems[i]);
                    }
                    else
                    {
                        removedItems[i].IsExistinInventory = false;
                    }

                    // The expired entry is also taken out of inventoryList; otherwise, once its
                    // cache entry is gone, the delta filter in LoadPurchaseHistory would request
                    // it again.
                    var inventory = inventoryList.Where(p => p.ProductId == removedItems[i].OfferId && p.BeginDate == removedItems[i].BeginDate).FirstOrDefault();
                    if (inventory != null)
                    {
                        inventoryList.Remove(inventory);
                    }
                }
            }
        }

        /// <summary>
        /// Copies the inventory EndDate onto each cached movie rental, matched by offer id and the
        /// same begin day, so expiry text and IsExpired see the current date. Cached rentals with
        /// no match keep their old end date.
        /// </summary>
        private static void UpdateExpiryTimeForRentedMovies(PurchaseHistoryInventoryCollection inventoryItem)
        {
            var rentedItems = MainViewModel.Instance.PurchaseHistory.Where(ph =>
               ph.MediaType == VideoType.VideoMarketplaceMovie && ph.MediaInstances != null &&
               ph.MediaInstances.Any(mi => mi.LicenseRight == LicenseRight.Rent || mi.LicenseRight == LicenseRight.RentStream)).ToList();
            if (rentedItems != null)
            {
                for (int i = 0; i < rentedItems.Count(); i++)
                {
                    var inventory = inventoryItem.Collection.Where(p => p.ProductId == rentedItems[i].OfferId && p.BeginDate.Date == rentedItems[i].BeginDate.Date && p.ItemType == VideoType.VideoMarketplaceMovie).FirstOrDefault();
                    if (inventory != null)
                    {
                        rentedItems[i].EndDate = inventory.EndDate;
                    }
                }
            }
        }
        /// <summary>
        /// pageSize is a page count: one request is sent per page, each with a slice of the list.
        /// Page i takes items i*5 through i*5+4, so 12 items go out as 5, 5 and 2. Each request id
        /// joins the type name and the page index, keeping ids distinct across types and pages.
        /// </summary>
        private static void CallPurchaseHistoryRequest(List<PurchaseInventoryItem> inventoryItems, InventoryType type, int pageSize, PurchaseHistoryDownloader purchaseHistoryDownloader)
        {
            for (int i = 0; i < pageSize; i++)
            {
                PurchaseHistoryRequest request = new PurchaseHistoryRequest(ServiceRequestIds.PurchaseHistoryRequest + type.ToString() + i.ToString(),
                    inventoryItems.Skip(i * purchaseHistoryRequestPageSize).Take(purchaseHistoryRequestPageSize).ToList(), type);
                request.ReturnJson = true;
                request.IsAuthorizationHeaderRequired = true;
                purchaseHistoryDownloader.DownloadPurchaseHistory(request);
            }
        }

        /// <summary>
        /// Ceiling division. For 12 and 5 the quotient is 2 with remainder 2, giving 3; 10 gives
        /// exactly 2; 0 gives 0, which LoadPurchaseHistory treats as nothing to fetch. A pageSize
        /// of zero would throw.
        /// </summary>
        private static int CalcPagesCount(int totalCount, int pageSize)
        {
            int pagesCount = totalCount / pageSize;
            if ((totalCount % pageSize) != 0)
                pagesCount += 1;
            return pagesCount;
        }

        /// <summary>
        /// An item is usable here when it names no device, or when its device name equals the fixed
        /// prefix joined with this device's unique id, compared without regard to case.
        /// </summary>
        public static bool IsValid(PurchasedItem item)
        {
            return string.IsNullOrEmpty(item.DeviceName) || item.DeviceName.Equals(string.Format("XboxVideoWP8-{0}", MainViewModel.Instance.DeviceUniqueId), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Same device rule, applied to an inventory entry.
        /// </summary>
        public static bool IsValid(PurchaseInventoryItem item)
        {
            return string.IsNullOrEmpty(item.DeviceName) || item.DeviceName.Equals(string.Format("XboxVideoWP8-{0}", MainViewModel.Instance.DeviceUniqueId), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// An end date in the past, or more than one year after now, counts as expired, so a rental
        /// ending two years out is treated as expired. Both bounds use local time.
        /// </summary>
        public static bool IsExpired(PurchasedItem item)
        {
            DateTime endDate = item.EndDate;
            DateTime now = DateTime.Now;
            DateTime year = DateTime.Now.AddYears(1);
            return now > endDate || endDate > year;
        }

        /// <summary>
        /// Same expiry test, applied to an inventory entry.
        /// </summary>
        public static bool IsExpired(PurchaseInventoryItem item)
        {
            DateTime endDate = item.EndDate;
            DateTime now = DateTime.Now;
            DateTime year = DateTime.Now.AddYears(1);
            return now > endDate || endDate > year;
        }

        /// <summary>
        /// Refreshes the history after a purchase by fetching the inventory for that single offer
        /// and running the detail stage with isFromPurchaseFlow, which skips pruning and delta
        /// filtering. The Id and ParentId check in the page handler still blocks duplicates. The
        /// suggestion list is cleared first so GetCollectionSearchSuggestions rebuilds it. On a
        /// download error nothing further runs and DownloadCompleted is not raised.
        /// </summary>
        public static void LoadPurchaseHistoryAfterPurchase(string offerId)
        {
            MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Clear();
            DownloadInventoryItem(offerId, (inventories, error) =>
            {
                if (string.IsNullOrEmpty(error))
                {
                    var inventoryItems = new PurchaseHistoryInventoryCollection();
                    foreach (var item in inventories)
                    {
                        inventoryItems.Collection.Add(item);
                    }
                    LoadPurchaseHistory(inventoryItems, isFromPurchaseFlow: true);
                }
            });
        }

        /// <summary>
        /// Queries the inventory service for one product id, using the same authorization and
        /// contract version headers as the bulk requests. On success the callback receives the
        /// parsed list and a null error; when the request fails or returns no body it receives null
        /// and the error text. The header is built without a null check, so a licensing token must
        /// exist before this is called.
        /// </summary>
        public static void DownloadInventoryItem(string offerId, Action<List<PurchaseInventoryItem>, string> callback)
        {
            var request = new WebRequestHelper(RequestMethod.Get) {Request = string.Format("https://inventory.xboxlive.com/users/me/inventory?productIds={0}", offerId) , AcceptHeaderRequired= true};
            request.Headers = new Dictionary<string, string>();
            request.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.Token));
            request.Headers.Add("x-xbl-contract-version", "4");
            request.DownloadFinished += (s, de) =>
            {
                if (string.IsNullOrEmpty(de.Error) && de.Result != null)
                {
                    string data = de.Result;
                    ParseInventoryItems(data, callback);
                }
                else
                {
                    callback(null, de.Error);
                }
            };
            request.CallWebService();
        }

        /// <summary>
        /// Parses inventory JSON into entries. Unparsable JSON yields an empty list with a null
        /// error, which callers cannot tell apart from an empty inventory. An entry that throws
        /// while being read is dropped on its own, and the rest are kept.
        /// </summary>
        private static void ParseInventoryItems(string data, Action<List<PurchaseInventoryItem>, string> callback)
        {
            var movies = new List<PurchaseInventoryItem>();
            JObject jo = null;
            try
            {
                jo = JObject.Parse(data);
            }
            catch (Exception exc)
            {
                exc.Unhandled();
                callback(movies, null);
                return;
            }
            if (jo != null)
            {
                var items = jo["items"] as JArray;

                if (items != null)
                {
                    foreach (var item in items)
                    {
                        try
                        {
                            var movie = new PurchaseInventoryItem();
                            var itemType = item.SelectToken("itemType").JsonValueToString();
                            switch (itemType)
                            {
                                case "Movie":
                                    movie.ItemType = VideoType.VideoMarketplaceMovie;
                                    break;
                                case "TVEpisode":
                                    movie.ItemType = VideoType.VideoMarketplaceEpisode;
                                    break;
                                case "TVSeason":
                                    movie.ItemType = VideoType.VideoMarketplaceSeason;
                                    break;
                                default:
                                    // continue inside the switch moves on to the next array
                                    // element, so entries whose itemType is not one of the three
                                    // cases are skipped.
                                    continue;
                            }
                            movie.ProductId = item.SelectToken("productId").JsonValueToString();
                            movie.BeginDate = item.SelectToken("beginDate").JsonValueToDateTime();
                            movie.EndDate = item.SelectToken("endDate").JsonValueToDateTime();

                            movie.Obtained = item.SelectToken("obtained").JsonValueToDateTime();
                            movie.State = item.SelectToken("state").JsonValueToString();
                            movie.OfferInstanceId = item.SelectToken("offerInstanceId").JsonValueToString();
                            movie.DeviceName = item.SelectToken("deviceName").JsonValueToString();
                            movies.Add(movie);
                        }
                        catch (Exception exc)
                        {
                            exc.Unhandled();
                        }
                    }
                }
            }
            callback(movies, null);
        }

        /// <summary>
        /// Builds movie tiles from active movies, newest BeginDate first. A maxCount of 0 or less
        /// means no limit; otherwise the list stops at maxCount.
        /// </summary>
        public static List<Video> GetMovieCollection(int maxCount = 0)
        {
            var movies = new List<Video>();
            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                var purchasedMovies = MainViewModel.Instance.PurchaseHistory.OrderByDescending(p => p.BeginDate).Where(p => p.MediaType == VideoType.VideoMarketplaceMovie && p.IsActive).ToList();
                foreach (var item in purchasedMovies)
                {
                    if (maxCount > 0 && movies.Count >= maxCount)
                        break;
                    var video = GetVideoFromPurchasedItem(item);
                    video.ShowDownloadStatusUI = true;
                    video.DownloadData.PopulateBasicDetails(video);
                    movies.Add(video);
                }
            }
            return movies;
        }
        /// <summary>
        /// Builds one tile per series from active episodes, newest BeginDate first.
        /// GetVideoFromPurchasedItem gives an episode tile the series id (ParentId), so the Id
        /// check below skips later episodes of a series already listed. maxCount therefore limits
        /// series, not episodes.
        /// </summary>
        public static List<Video> GetTVSeriesCollection(int maxCount = 0)
        {
            var tvSeries = new List<Video>();

            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                var items = MainViewModel.Instance.PurchaseHistory.OrderByDescending(p => p.BeginDate).Where(p => p.MediaType == VideoType.VideoMarketplaceEpisode && p.IsActive).ToList();
                foreach (var item in items)
                {
                    if (tvSeries.Where(p => p.Id == item.ParentId).Count() == 0)
                    {
                        if (maxCount > 0 && tvSeries.Count >= maxCount)
                            break;
                        var video = GetVideoFromPurchasedItem(item);
                        video.ShowDownloadStatusUI = true;
                        video.DownloadData.PopulateBasicDetails(video);
                        video.DownloadData.ParentId = video.Id;
                        tvSeries.Add(video);
                    }
                }
            }

            return tvSeries;

        }

        /// <summary>
        /// Get Video status, if in purchase list then true
        /// </summary>
        public static bool GetStatusIsPurchased(string Id)
        {
            // Entries of any media type match; an entry with an empty Id counts as not purchased.
            var item = MainViewModel.Instance.PurchaseHistory != null ? MainViewModel.Instance.PurchaseHistory.Where(p => p.Id == Id).FirstOrDefault() : null;
            if (item == null || string.IsNullOrEmpty(item.Id))
                return false;
            else
                return true;
        }

        /// <summary>
        /// Get Video is Downloadable or not otherwise Streamble
        /// </summary>
        public static bool GetStatusIsDownloadable(string Id)
        {
            var item = MainViewModel.Instance.PurchaseHistory != null ? MainViewModel.Instance.PurchaseHistory.Where(p => p.Id == Id).FirstOrDefault() : null;
            if (item == null || string.IsNullOrEmpty(item.Id))
                return false;
            return item.IsDownloadable;
        }

        /// <summary>
        /// Checks the presence of all episodes listed in specified list in the purchase history
        /// </summary>
        /// <param name="episodes">A list of episodes to check for purchase</param>
        /// <returns>True if all the episodes are present else False</returns>
        public static bool GetSeasonStatusIsPurchased(List<string> episodes)
        {
            // Compares the number of history entries whose Id is in the list with the list's
            // length. The result means every episode is present only while ids are unique on both
            // sides, and an empty list returns true.
            var collection = from purchaseditem in MainViewModel.Instance.PurchaseHistory
                             where episodes.Contains(purchaseditem.Id)
                             select purchaseditem;
            if (collection.Count() != episodes.Count)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Never returns null: a missing id gives a fresh PurchasedItem, and callers here check its
        /// MediaInstances before using it.
        /// </summary>
        public static PurchasedItem GetPurchasedItem(string Id)
        {
            var item = MainViewModel.Instance.PurchaseHistory != null ? MainViewModel.Instance.PurchaseHistory.Where(p => p.Id == Id).FirstOrDefault() : null;
            if (item == null)
                return new PurchasedItem();
            return item;
        }

        /// <summary>
        /// Picks the first streaming right (purchase, rental or season purchase) whose license is
        /// available or not yet known. Returns null when the item has no media instances or none
        /// qualifies.
        /// </summary>
        public static MediaInstance GetStreamingMediaInstance(string Id)
        {
            var item = GetPurchasedItem(Id);
            if (item.MediaInstances == null)
                return null;
            return item.MediaInstances.Where(p => (p.LicenseRight == LicenseRight.PurchaseStream || p.LicenseRight == LicenseRight.RentStream || p.LicenseRight == LicenseRight.SeasonPurchaseStream) && ((p.IsLicenseAvailable.HasValue && p.IsLicenseAvailable.Value) || !p.IsLicenseAvailable.HasValue)).FirstOrDefault();
        }

        /// <summary>
        /// Chooses a download source. An episode with no media instances falls back to the supplied
        /// provider contents, taking the SD progressive entry whose offer instance matches the
        /// item's OfferInstanceId. Otherwise the first available SD instance with a purchase,
        /// season purchase or rental right wins, then the first HD one, and null when neither
        /// exists.
        /// </summary>
        public static MediaInstance GetDownloadMediaInstance(string Id, List<ProviderContent> providerContents = null)
        {
            var purchasedInstance = GetPurchasedItem(Id);

            if ((purchasedInstance.MediaInstances == null && purchasedInstance.MediaType == VideoType.VideoMarketplaceEpisode) && (providerContents != null))
            {
                var provider = providerContents.Where(p => p.ResolutionFormat == "SD" && p.OfferInstances.Any(c => c.DeliveryFormat == "Progressive" && c.OfferInstanceId == purchasedInstance.OfferInstanceId)).FirstOrDefault();
                if (provider != null)
                {
                    return new MediaInstance() { MediaInstanceId = provider.MediaInstanceID, Url = provider.Url };
                }
                else
                {
                    return null;
                }
            }

            if (purchasedInstance.MediaInstances == null)
                return null;
            var mediaInstance = purchasedInstance.MediaInstances.Where(p => (p.LicenseRight == LicenseRight.Purchase || p.LicenseRight == LicenseRight.SeasonPurchase || p.LicenseRight == LicenseRight.Rent) && ((p.IsLicenseAvailable.HasValue && p.IsLicenseAvailable.Value) || !p.IsLicenseAvailable.HasValue) && p.VideoDefinition == VideoDefinitionType.SD).FirstOrDefault();
            if (mediaInstance == null)
                mediaInstance = purchasedInstance.MediaInstances.Where(p => (p.LicenseRight == LicenseRight.Purchase || p.LicenseRight == LicenseRight.SeasonPurchase || p.LicenseRight == LicenseRight.Rent) && ((p.IsLicenseAvailable.HasValue && p.IsLicenseAvailable.Value) || !p.IsLicenseAvailable.HasValue) && p.VideoDefinition == VideoDefinitionType.HD).FirstOrDefault();
            return mediaInstance;
        }

        /// <summary>
        /// Matches the lowercased search term against display names and, for movies, the cast
        /// details string. Seasons and inactive entries are left out. An episode is skipped when a
        /// tile with its series id is already listed, so each series appears once.
        /// </summary>
        public static List<Video> SearchAllCollectionVideos()
        {
            var all = new List<Video>();

            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                // The untyped search term is used when IsUntypedSearch is set, and the typed term
                // otherwise.
                var searchTerm = (MainViewModel.Instance.IsUntypedSearch ? MainViewModel.Instance.UntypedSearchTerm : MainViewModel.Instance.SearchTerm).ToLower();
                var items = MainViewModel.Instance.PurchaseHistory.Where(p => p.DisplayName.ToLower().Contains(searchTerm) || (p.MediaType == VideoType.VideoMarketplaceMovie && !string.IsNullOrEmpty(p.CastDetails) && p.CastDetails.ToLower().Contains(searchTerm))).ToList();
                foreach (var item in items)
                {
                    if (!all.Exists(p => p.Id == item.ParentId) && item.IsActive && item.MediaType != VideoType.VideoMarketplaceSeason)
                        all.Add(GetVideoFromPurchasedItem(item));
                }
            }
            return all;
        }

        /// <summary>
        /// Movie-only search on title or cast, giving one tile per matching active movie.
        /// </summary>
        public static List<Video> SearchMovieCollection()
        {
            var all = new List<Video>();
            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                var searchTerm = (MainViewModel.Instance.IsUntypedSearch ? MainViewModel.Instance.UntypedSearchTerm : MainViewModel.Instance.SearchTerm).ToLower();
                var items = MainViewModel.Instance.PurchaseHistory.Where(p => p.MediaType == VideoType.VideoMarketplaceMovie && (p.DisplayName.ToLower().Contains(searchTerm) || (!string.IsNullOrEmpty(p.CastDetails) && p.CastDetails.ToLower().Contains(searchTerm)))).ToList();
                foreach (var item in items)
                {
                    if (item.IsActive)
                        all.Add(GetVideoFromPurchasedItem(item));
                }
            }
            return all;
        }

        /// <summary>
        /// Episode titles are matched, then grouped by series id, keeping the first match of each
        /// series. That first match must be active for the series to be listed.
        /// </summary>
        public static List<Video> SearchTVCollection()
        {
            var all = new List<Video>();
            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                var searchTerm = (MainViewModel.Instance.IsUntypedSearch ? MainViewModel.Instance.UntypedSearchTerm : MainViewModel.Instance.SearchTerm).ToLower();
                var items = MainViewModel.Instance.PurchaseHistory.Where(p => p.MediaType == VideoType.VideoMarketplaceEpisode && p.DisplayName.ToLower().Contains(searchTerm)).GroupBy(p => p.ParentId).Select(p => p.First()).ToList();
                foreach (var item in items)
                {
                    if (item.IsActive)
                        all.Add(GetVideoFromPurchasedItem(item));
                }
            }
            return all;
        }

        /// <summary>
        /// Converts a history entry to a collection tile. An episode becomes a series tile keyed by
        /// its ParentId; any other type becomes a movie tile keyed by its own Id. Rented movies get
        /// their expiry text, and the thumbnail starts loading at once behind a placeholder image.
        /// </summary>
        public static Video GetVideoFromPurchasedItem(PurchasedItem item)
        {
            Video video = new Video();
            video.Name = item.DisplayName;
            video.VideoType = item.MediaType == VideoType.VideoMarketplaceEpisode ? VideoType.VideoMarketplaceSeries : VideoType.VideoMarketplaceMovie;
            video.Id = video.VideoType == VideoType.VideoMarketplaceMovie ? item.Id : item.ParentId;
            video.IsCollectionInstance = true;
            video.ThumbnailUrl = item.ThumbnailUrl;
            if (video.VideoType == VideoType.VideoMarketplaceMovie)
            {
                if (IsRented(item.Id))
                    video.DownloadData.RentExpiryTime = GetExpiryTime(item.Id);
            }
            video.Image = new IsolatedImage(video.ThumbnailUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
            video.Image.LoadIsoImageAsync();
            return video;
        }

        /// <summary>
        /// Fills the suggestion list for a prefix. The full list of lowercased titles and cast
        /// names, split on '|', is built once and reused until something clears it, as
        /// LoadPurchaseHistoryAfterPurchase does. Example: cast details "Abc|Def" add "abc" and
        /// "def", and typing "ab" then suggests "abc".
        /// </summary>
        public static void GetCollectionSearchSuggestions(string searchTerm)
        {
            if (string.IsNullOrEmpty(searchTerm))
                return;
            if (MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Count == 0)
            {
                var items = MainViewModel.Instance.PurchaseHistory.Select(p => p.DisplayName).Distinct();
                foreach (var item in items)
                {
                    MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Add(item.ToLower());
                }
                var castDetailsItems = MainViewModel.Instance.PurchaseHistory.Where(p => p.MediaType == VideoType.VideoMarketplaceMovie && p.CastDetails != null);
                foreach (var castDetails in castDetailsItems)
                {
                    var castDetailsList = castDetails.CastDetails.Split(new char[] { '|' }).ToList();
                    foreach (var itemValue in castDetailsList)
                    {
                        if (!MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Contains(itemValue))
                        {
                            MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Add(itemValue.ToLower());
                        }
                    }
                }

            }
            MainViewModel.Instance.CollectionSearchSuggestions.Clear();
            // Matches are made distinct and sorted; the prefix is lowercased to match the stored
            // entries.
            var suggestons = MainViewModel.Instance.CollectionSearchSuggestionsEntireList.Where(p => p.StartsWith(searchTerm.ToLower())).Distinct().OrderBy(p => p);
            foreach (var item in suggestons)
            {
                if (!MainViewModel.Instance.CollectionSearchSuggestions.Contains(item))
                {
                    MainViewModel.Instance.CollectionSearchSuggestions.Add(item);
                }
            }
        }
        /// <summary>
        /// Returns the SeasonNumber of the last season entry for the series in history order. It
        /// falls back to the last episode entry, and returns "0" when the series has neither.
        /// </summary>
        public static string GetPurchasedSeason(string tvSeriesId)
        {
            var seasonItem = MainViewModel.Instance.PurchaseHistory.LastOrDefault(p => p.MediaType == VideoType.VideoMarketplaceSeason && p.ParentId == tvSeriesId);

            if (seasonItem == null)
            {
                seasonItem = MainViewModel.Instance.PurchaseHistory.LastOrDefault(p => p.MediaType == VideoType.VideoMarketplaceEpisode && p.ParentId == tvSeriesId);
            }
            string seasonNumbers = seasonItem != null ? seasonItem.SeasonNumber : "0";
            return seasonNumbers;
        }
        /// <summary>
        /// Inactive episodes count too: any episode whose ParentId is the series id gives true.
        /// </summary>
        public static bool HasAnyPurchasedEpisodes(string seriesId)
        {
            var items = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceEpisode && n.ParentId.Equals(seriesId));
            if (items == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Hides items from the collection rather than touching the purchase itself. A movie still
        /// in the inventory is marked inactive. A movie already gone from the inventory
        /// (IsExistinInventory false, kept for a local download) is removed outright.
        /// </summary>
        public static void RemoveFromCollection(string id, VideoType type, string parentId = "", string seasonNumber = "")
        {
            PurchasedItem item = null;
            switch (type)
            {
                case VideoType.VideoMarketplaceMovie:
                    item = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceMovie && n.Id.Equals(id));
                    if (item != null)
                    {
                        if (item.IsExistinInventory)
                        {
                            item.IsActive = false;
                        }
                        else
                        {
                            MainViewModel.Instance.PurchaseHistory.Remove(item);
                        }
                    }
                    break;
                // A season entry is found by comparing seasonNumber with its Id and parentId with
                // its ParentId. Every episode with that season number under the same parent is
                // marked inactive as well.
                case VideoType.VideoMarketplaceSeason:

                    item = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceSeason && n.Id.Equals(seasonNumber) && n.ParentId.Equals(parentId));
                    if (item != null)
                        item.IsActive = false;
                    var episodes = MainViewModel.Instance.PurchaseHistory.Where(n => n.MediaType == VideoType.VideoMarketplaceEpisode && n.SeasonNumber.Equals(seasonNumber) && n.ParentId.Equals(parentId));
                    foreach (var episode in episodes)
                        episode.IsActive = false;
                    break;
                // An episode is looked up by its Id and marked inactive.
                case VideoType.VideoMarketplaceEpisode:
                    item = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceEpisode && n.Id.Equals(id));
                    if (item != null)
                    {
                        string seasonId = item.ParentId;
                        item.IsActive = false;
                        if (MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceSeason && n.Id.Equals(seasonId)) != null)
                        {
                            if (MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceEpisode && n.ParentId.Equals(seasonId)) == null)
                            {
                                item = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceSeason && n.Id.Equals(seasonId));
                                if (item != null)
                                    item.IsActive = false;
                            }
                        }
                    }
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Movies and episodes are matched by Id alone, seasons by Id and ParentId. Only active
        /// entries count, and any other type returns false.
        /// </summary>
        public static bool IsActiveInCollection(string itemId, VideoType type, string parentId = "")
        {
            if (type == VideoType.VideoMarketplaceMovie || type == VideoType.VideoMarketplaceEpisode)
            {
                return MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.Id.Equals(itemId) && n.IsActive == true) != null;
            }
            else if (type == VideoType.VideoMarketplaceSeason)
            {
                return MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.Id.Equals(itemId) && n.ParentId == parentId && n.IsActive == true) != null;
            }
            return false;
        }
        /// <summary>
        /// Same test as HasAnyPurchasedEpisodes: any episode of the series, active or not.
        /// </summary>
        public static bool IsSeriesInPurchaseHistory(string seriesId)
        {
            var items = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(n => n.MediaType == VideoType.VideoMarketplaceEpisode && n.ParentId.Equals(seriesId));
            if (items != null)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Counts active movie entries in the history.
        /// </summary>
        public static int GetMovieCollectionCount()
        {
            return MainViewModel.Instance.PurchaseHistory.Count(p => p.MediaType == VideoType.VideoMarketplaceMovie && p.IsActive);
        }

        /// <summary>
        /// Counts distinct series among active episodes by building the same tiles as
        /// GetTVSeriesCollection. Each counted series therefore also creates a tile and starts its
        /// thumbnail load.
        /// </summary>
        public static int GetTVSeriesCollectionCount()
        {
            var tvSeries = new List<Video>();
            if (MainViewModel.Instance.PurchaseHistory != null)
            {
                var items = MainViewModel.Instance.PurchaseHistory.Where(p => p.MediaType == VideoType.VideoMarketplaceEpisode && p.IsActive).ToList();
                foreach (var item in items)
                {
                    // Since we are grouping by parentId, check for existance (Multiple episodes of same tv series, we need only one item)
                    if (tvSeries.Where(p => p.Id == item.ParentId).Count() == 0)
                    {
                        var video = GetVideoFromPurchasedItem(item);
                        tvSeries.Add(video);
                    }
                }
            }
            return tvSeries.Count;
        }

        /// <summary>
        /// True for an item with a download rental right that is bound to no device or to this
        /// device. Here the device name check is case-sensitive, unlike IsValid.
        /// </summary>
        public static bool IsRentedDownloadUsingCurrentDevice(string zuneId)
        {
            var item = GetPurchasedItem(zuneId);
            if (item.MediaInstances == null)
                return false;
            if (item.MediaInstances.Any(p => p.LicenseRight == LicenseRight.Rent))
            {
                if (string.IsNullOrEmpty(item.DeviceName) || item.DeviceName == string.Format("XboxVideoWP8-{0}", MainViewModel.Instance.DeviceUniqueId))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Looks at movies only: true when any movie entry has a rental or rental streaming right,
        /// with no date check.
        /// </summary>
        public static bool HasAnyRentedItems()
        {
            bool rented = false;
            if (MainViewModel.Instance.PurchaseHistory != null && MainViewModel.Instance.PurchaseHistory.Count > 0)
            {
                if (MainViewModel.Instance.PurchaseHistory.Any(p => p.MediaType == VideoType.VideoMarketplaceMovie && p.MediaInstances != null &&
                       p.MediaInstances.Any(r => r.LicenseRight == LicenseRight.Rent || r.LicenseRight == LicenseRight.RentStream)))
                {
                    rented = true;
                }
            }

            return rented;
        }

        /// <summary>
        /// Any media type; either kind of rental right is enough, with no date check.
        /// </summary>
        public static bool IsRented(string zuneId)
        {
            var item = GetPurchasedItem(zuneId);
            if (item.MediaInstances == null)
                return false;
            if (item.MediaInstances.Any(p => p.LicenseRight == LicenseRight.Rent || p.LicenseRight == LicenseRight.RentStream))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Turns the time left on a rental into display text. Whole days are shown from two days
        /// up, hours from one hour up, minutes from one minute up, and the single-minute text for
        /// anything shorter. Math.Round rounds halves to even: 36 hours shows as 36 hours, 90
        /// minutes (1.5 hours) as 2, and 150 minutes (2.5 hours) as 2. Any exception leaves the
        /// empty string.
        /// </summary>
        public static string GetExpiryTime(string zuneId)
        {
            string expiryTime = string.Empty;
            try
            {
                var item = GetPurchasedItem(zuneId);
                DateTime endDate = item.EndDate;

                TimeSpan ts = new TimeSpan();
                // ts stays zero when the end date has passed, which leads to the expired text.
                if (endDate > DateTime.Now)
                {
                    ts = endDate - DateTime.Now;
                }

                int days = 60 * 60 * 24;
                int hours = 60 * 60;
                if (ts.TotalSeconds >= days * 2)
                    expiryTime = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_RentalExpiryDaysText"), Math.Round(ts.TotalSeconds / days));
                else if (ts.TotalSeconds >= hours)
                    expiryTime = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_RentalExpiryHoursText"), Math.Round(ts.TotalSeconds / hours));
                else if (ts.TotalSeconds >= 60)
                    expiryTime = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_RentalExpiryMinutesText"), Math.Round(ts.TotalSeconds / 60));
                else if (ts.TotalSeconds > 0)
                    expiryTime = string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_RentalExpiryMinuteText"), 1);
                else expiryTime = MainViewModel.Instance.GetStringResource("WP8_VIDEO_RentalExpiredText");
            }
            catch (Exception e1)
            {
                e1.Unhandled();
            }
            return expiryTime;
        }

        /// <summary>
        /// Recomputes the rental expiry text for the video's id on the dispatcher thread.
        /// </summary>
        public static void SetExpiryTime(Video video)
        {
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((se) =>
            {
                video.DownloadData.RentExpiryTime = GetExpiryTime(video.Id);
            }), "");
        }

        /// <summary>
        /// Reloads the inventory entry for the item's offer and copies the first entry's EndDate
        /// onto the cached item. Errors and empty results leave the end date unchanged.
        /// </summary>
        public static void UpdateExpiryTimeForRentedMovieAfterFirstLicenseSuccess(string zuneId)
        {
            var item = GetPurchasedItem(zuneId);
            if (item != null)
            {
                if (!string.IsNullOrEmpty(item.OfferId))
                {
                    string offerId = item.OfferId;
                    DownloadInventoryItem(offerId, (inventoryList, error) =>
                    {
                        if (inventoryList != null && inventoryList.Count > 0)
                        {
                            var inventoryItem = inventoryList.FirstOrDefault();
                            item.EndDate = inventoryItem.EndDate;
                        }
                    });
                }
            }
        }
        /// <summary>
        /// Returns the first provider content with H.264 video encoding, or null.
        /// </summary>
        public static ProviderContent GetPhoneSupportedStreamingContent(List<ProviderContent> providerContents)
        {
            return providerContents.Where(p => p.VideoEncoding == "H.264").FirstOrDefault();
        }

        /// <summary>
        /// Returns every provider content with H.264 video encoding.
        /// </summary>
        public static List<ProviderContent> GetPhoneSupportedStreamingContents(List<ProviderContent> providerContents)
        {
            return providerContents.Where(p => p.VideoEncoding == "H.264").ToList();
        }

        /// <summary>
        /// An entry qualifies when at least one of its offer instances is progressive.
        /// </summary>
        public static List<ProviderContent> GetPhoneSupportedDownloadContents(List<ProviderContent> providerContents)
        {
            // SD and Progressive download only.
            return providerContents.Where(p => p.ResolutionFormat == "SD" && p.OfferInstances.Any(c => c.DeliveryFormat == "Progressive")).ToList();
        }

    }

}
