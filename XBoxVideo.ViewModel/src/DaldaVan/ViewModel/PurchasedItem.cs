/*
 * Describes one title from purchase history: its offer, media instances, validity dates, device
 * and inventory state. PlayBack's license methods read its OfferId.
 */
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{
    public class PurchasedItem : ResultItem
    {
        public string ParentId { get; set; }

        public string Title { get; set; }

        public VideoType MediaType { get; set; }

        public string OfferId { get; set; }

        public List<MediaInstance> MediaInstances { get; set; }

        public bool IsDownloadable { get; set; }

        public string SeasonNumber { get; set; }

        public bool IsActive { get; set; }

        public bool IsExistinInventory { get; set; }

        public string OfferInstanceId { get; set; }

        public string DeviceName { get; set; }

        public DateTime BeginDate { get; set; }

        public DateTime EndDate { get; set; }

        public string ThumbnailUrl { get; set; }

        public string CastDetails { get; set; }

        /// <summary>
        /// New items count as active and present in inventory until set otherwise.
        /// </summary>
        public PurchasedItem()
        {
            IsActive = true;
            IsExistinInventory = true;
        }
    }
}
