/*
 * Collects a user's purchase history from several parallel paged requests and reports it once
 * through DownloadCompleted. The caller builds it with the number of top-level requests it will
 * pass to DownloadPurchaseHistory, and each finished request decrements asyncCallCount. Season
 * results start per-season episode requests, which are counted in seasonCallCount along with their
 * follow-up pages. The first time both counts reach zero, inventories missing from the responses
 * are re-requested in batches through the same path. The next time both reach zero, the event
 * fires with the merged PurchaseCollection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    public class PurchaseHistoryDownloader
    {
        #region Variables

        /// <summary>
        /// Top-level requests still outstanding. It starts at the constructor's callCount, and the
        /// retry pass resets it to the page total.
        /// </summary>
        private int asyncCallCount;

        /// <summary>
        /// Season-episode requests still outstanding, including follow-up pages.
        /// </summary>
        private int seasonCallCount;

        /// <summary>
        /// Inventories that were sent in a request but are absent from its response, gathered for
        /// the single retry pass.
        /// </summary>
        private List<PurchaseInventoryItem> purchaseInventoriestoRetry;

        /// <summary>
        /// Set when the retry pass starts, so the next time all counts drain the event fires
        /// instead of a second retry.
        /// </summary>
        private bool isRetryCompleted;

        /// <summary>
        /// Batch size for retry requests. CalcPagesCount divides by it, so it must be positive
        /// whenever there is something to retry.
        /// </summary>
        private int purchaseHistoryRequestPageSize = 0;

        #endregion

        #region Events

        public event EventHandler<PurchaseHistoryCollection> DownloadCompleted;

        #endregion

        #region Constructors

        /// <summary>
        /// callCount must equal the number of DownloadPurchaseHistory calls the caller will make;
        /// otherwise completion fires early or never.
        /// </summary>
        public PurchaseHistoryDownloader(int callCount, int requestPageSize)
        {
            this.asyncCallCount = callCount;
            this.purchaseHistoryRequestPageSize = requestPageSize;
        }

        #endregion

        #region Properties

        public PurchaseHistoryCollection PurchaseCollection { get; set; }

        /// <summary>
        /// True while season-episode requests are outstanding; it holds back completion in the
        /// top-level handler.
        /// </summary>
        public bool IsSeasonDownloadPending { get; set; }

        #endregion

        #region Methods

        #region Download Purchase History Methods
        public void DownloadPurchaseHistory(PurchaseHistoryRequest purchaseHistoryRequest)
        {
            if (this.PurchaseCollection == null)
            {
                this.PurchaseCollection = new PurchaseHistoryCollection();
            }

            purchaseHistoryRequest.DownloadFinished += (sender, result) =>
            {
                var value = purchaseHistoryRequest.Result as PurchaseHistoryCollection;

                // Missing inventories are recorded for every response, including those of the
                // retry pass, but only the first pass acts on them.
                GetInventoriestoRetry(purchaseHistoryRequest);

                // Season items stay in the collection and are also expanded into episode requests.
                // The pending flag and the count are raised before the decrement below, so the
                // check there cannot complete while episodes are still loading.
                if (purchaseHistoryRequest.InventoryType == InventoryType.Season && value.Collection.Count > 0)
                {
                    this.IsSeasonDownloadPending = true;
                    this.seasonCallCount += value.Collection.Count;
                    this.GetSeasonEpisodes(value);
                }

                if (value.Collection.Count > 0)
                {
                    foreach (var initialValue in value.Collection)
                    {
                        this.PurchaseCollection.Collection.Add(initialValue);
                    }
                }

                this.asyncCallCount--;
                // Example: built with callCount 3, the third finished request brings the count to
                // 0. If season episodes are still pending, completion waits, and the last season
                // handler finishes the job.
                if (this.asyncCallCount == 0 && !IsSeasonDownloadPending)
                {
                    if (!isRetryCompleted)
                    {
                        this.RetrytoGetFailedInventories();
                    }
                    else
                    {
                        if (this.DownloadCompleted != null)
                        {
                            this.DownloadCompleted(this, this.PurchaseCollection);
                        }
                    }
                }
            };

            purchaseHistoryRequest.Execute(true);
        }

        #endregion

        #region Season Inventory

        /// <summary>
        /// Starts one SeasonEpisodes request per season in the response, keyed by the base request
        /// id plus the season Id and carrying the season's OfferId. The caller has already added
        /// their number to seasonCallCount.
        /// </summary>
        private void GetSeasonEpisodes(PurchaseHistoryCollection purchasedItems)
        {
            for (int purchaseCount = 0; purchaseCount < purchasedItems.Collection.Count; purchaseCount++)
            {
                var purchasedItem = purchasedItems.Collection[purchaseCount];
                var purchaseHistoryReq = new PurchaseHistoryRequest(ServiceRequestIds.PurchaseHistoryRequest + purchasedItem.Id, purchasedItems.PurchaseInventories, InventoryType.SeasonEpisodes)
                {
                    SeasonId = purchasedItem.Id,
                    SeasonEpisodesOfferID = purchasedItem.OfferId
                };
                purchaseHistoryReq.ReturnJson = true;
                purchaseHistoryReq.IsAuthorizationHeaderRequired = true;
                this.DownloadSeasonEpisodes(purchaseHistoryReq);
            }
        }

        private void DownloadSeasonEpisodes(PurchaseHistoryRequest seasonEpisodesRequest)
        {
            if (this.PurchaseCollection == null)
            {
                this.PurchaseCollection = new PurchaseHistoryCollection();
            }

            seasonEpisodesRequest.DownloadFinished += (sender, result) =>
            {
                var value = seasonEpisodesRequest.Result as PurchaseHistoryCollection;

                if (value.Collection.Count > 0)
                {
                    foreach (var initialValue in value.Collection)
                    {
                        this.PurchaseCollection.Collection.Add(initialValue);
                    }
                }

                // Paging reuses the same request object and its still-attached handler. Example:
                // 45 available records with MaxResult 20 fetch offsets 0, 20 and 40; at 40, the
                // test 45 > 60 fails and paging stops. The increment for the next page and the
                // decrement for this one cancel out, so the count only falls on the last page.
                if (value.AvailableRecordCount > value.Offset + seasonEpisodesRequest.MaxResult)
                {
                    seasonEpisodesRequest.Offset = value.Offset + seasonEpisodesRequest.MaxResult;
                    this.seasonCallCount++;
                    seasonEpisodesRequest.Execute(true);
                }

                this.seasonCallCount--;
                // Mirrors the top-level completion check, so whichever side finishes last triggers
                // the retry pass or the event.
                if (this.seasonCallCount == 0)
                {
                    this.IsSeasonDownloadPending = false;
                    if (this.asyncCallCount == 0)
                    {
                        if (!isRetryCompleted)
                        {
                            this.RetrytoGetFailedInventories();
                        }
                        else
                        {
                            if (this.DownloadCompleted != null)
                            {
                                this.DownloadCompleted(this, this.PurchaseCollection);
                            }
                        }
                    }
                }
            };
            seasonEpisodesRequest.Execute(true);
        }

        #endregion

        #region Retry Download Purchase History

        private void GetInventoriestoRetry(PurchaseHistoryRequest purchaseHistoryRequest)
        {
            if (purchaseInventoriestoRetry == null)
            {
                purchaseInventoriestoRetry = new List<PurchaseInventoryItem>();
            }

            var purchasedItems = purchaseHistoryRequest.Result as PurchaseHistoryCollection;

            // Runs only when the response count differs from the number of inventories sent. An
            // inventory counts as missing if no returned item matches both its ProductId (as
            // OfferId) and its OfferInstanceId.
            if (purchasedItems.Count != purchaseHistoryRequest.PurchaseInventories.Count)
            {
                var inventorylist = purchaseHistoryRequest.PurchaseInventories.Where(inventory => !purchasedItems.Collection.Any(ph => ph.OfferId == inventory.ProductId && ph.OfferInstanceId == inventory.OfferInstanceId)).ToList();
                foreach (var inventory in inventorylist)
                {
                    this.purchaseInventoriestoRetry.Add(inventory);
                }
            }
        }

        private void RetrytoGetFailedInventories()
        {
            // Set first so that the retry requests, which come back through
            // DownloadPurchaseHistory, end in DownloadCompleted rather than another retry.
            isRetryCompleted = true;

            if (this.purchaseInventoriestoRetry != null && purchaseInventoriestoRetry.Count > 0)
            {
                // Only movies, episodes and seasons are retried; items of any other type are
                // dropped.
                var movieItems = purchaseInventoriestoRetry.Where(p => p.ItemType == VideoType.VideoMarketplaceMovie).ToList();
                var movieCalc = CalcPagesCount(movieItems.Count, this.purchaseHistoryRequestPageSize);

                var episodeItems = purchaseInventoriestoRetry.Where(p => p.ItemType == VideoType.VideoMarketplaceEpisode).ToList();
                var episodeCalc = CalcPagesCount(episodeItems.Count, this.purchaseHistoryRequestPageSize);

                var seasonItems = purchaseInventoriestoRetry.Where(p => p.ItemType == VideoType.VideoMarketplaceSeason).ToList();
                var seasonCalc = CalcPagesCount(seasonItems.Count, this.purchaseHistoryRequestPageSize);
                // The page total is stored before any request starts, because each completing
                // request decrements it.
                this.asyncCallCount = movieCalc + episodeCalc + seasonCalc;

                CallPurchaseHistoryRequest(seasonItems, InventoryType.Season, seasonCalc);
                CallPurchaseHistoryRequest(movieItems, InventoryType.Movie, movieCalc);
                CallPurchaseHistoryRequest(episodeItems, InventoryType.Episode, episodeCalc);                
            }
            else
            {
                // With nothing missing, completion is reported straight away.
                if (this.DownloadCompleted != null)
                {
                    this.DownloadCompleted(this, this.PurchaseCollection);
                }
            }
        }

        /// <summary>
        /// pageSize here holds the page count from CalcPagesCount. Page i takes the slice starting
        /// at i times the batch size and is keyed by the base id, the type name and i. Example: 7
        /// seasons with batch size 3 give ids ending Season0, Season1 and Season2, holding 3, 3 and
        /// 1 items.
        /// </summary>
        private void CallPurchaseHistoryRequest(List<PurchaseInventoryItem> inventoryItems, InventoryType type, int pageSize)
        {
            for (int i = 0; i < pageSize; i++)
            {
                var PurchaseHistoryReq = new PurchaseHistoryRequest(ServiceRequestIds.PurchaseHistoryRequest + type.ToString() + i.ToString(), inventoryItems.Skip(i * this.purchaseHistoryRequestPageSize).Take(this.purchaseHistoryRequestPageSize).ToList(), type);
                PurchaseHistoryReq.ReturnJson = true;
                PurchaseHistoryReq.IsAuthorizationHeaderRequired = true;
                this.DownloadPurchaseHistory(PurchaseHistoryReq);
            }
        }

        /// <summary>
        /// Ceiling division: 7 items at 3 per page give 2 remainder 1, so 3 pages; 6 items give 2
        /// pages; 0 items give 0.
        /// </summary>
        private int CalcPagesCount(int totalCount, int pageSize)
        {
            int calc = totalCount / pageSize;
            if (totalCount % pageSize != 0)
            {
                calc = calc + 1;
            }

            return calc;
        }
        #endregion

        #endregion
    }
}
