/*
 * A paged collection of purchase-history items that fills itself from a JSON response and can be
 * saved to and restored from a binary stream. SetResult parses the paging fields and the items on
 * the calling thread. It then replaces the collection contents and calls the base SetResult on the
 * dispatcher thread. BinaryRead and BinaryWrite must keep the same field order, and each item uses
 * PurchaseInventoryItem's own format.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Newtonsoft.Json.Linq;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class PurchaseHistoryInventoryCollection : BrataLio.ViewModel.ResultItems<PurchaseInventoryItem>
    {
        public string ContinueToken { get; set; }

        public int TotalItems { get; set; }

        /// <summary>
        /// Reads in the order BinaryWrite writes: base data, continuation token, total, item count,
        /// then that many items. Items are appended to whatever the collection already holds.
        /// </summary>
        public override void BinaryRead(BinaryReader reader)
        {
            base.BinaryRead(reader);

            ContinueToken = reader.ReadString();
            TotalItems = reader.ReadInt32();

            var itemCount = reader.ReadInt32();
            for (int x = 0; x < itemCount; ++x)
            {
                var item = new PurchaseInventoryItem();
                item.BinaryRead(reader);
                Collection.Add(item);
            }
        }

        public override void BinaryWrite(BinaryWriter writer)
        {
            base.BinaryWrite(writer);

            // BinaryWriter rejects a null string, so ContinueToken must be set before this runs.
            // SetResult always assigns it once parsing succeeds.
            writer.Write(ContinueToken);
            writer.Write(TotalItems);

            // The reader takes this count as the number of items that follow, so it must equal the
            // number enumerated below.
            writer.Write(Count);
            foreach (var item in Collection)
            {
                item.BinaryWrite(writer);
            }
        }

        public override void SetResult(string data)
        {
            var inventoryList = new List<PurchaseInventoryItem>();

            JObject json = null;

            try
            {
                json = JObject.Parse(data);
            }
            catch (Exception ex)
            {
                // On invalid JSON the error is recorded and the method returns early. The
                // collection is left unchanged and base.SetResult is never called.
                Error = ExceptionHandler.HandleError(data, ex, null);
                return;
            }

            if (json != null)
            {
                var jItems = json["items"] as JArray;

                // A missing continuation token becomes an empty string, which keeps BinaryWrite
                // from failing on null.
                if (json.SelectToken("pagingInfo.continuationToken") != null)
                {
                    ContinueToken = json.SelectToken("pagingInfo.continuationToken").JsonValueToString();
                }
                else
                {
                    ContinueToken = string.Empty;
                }

                TotalItems = json.SelectToken("pagingInfo.totalItems").JsonValueToInt();

                if (jItems != null)
                {
                    foreach (var jItem in jItems)
                    {
                        try
                        {
                            var item = new PurchaseInventoryItem();

                            var itemTypeStr = jItem.SelectToken("itemType").JsonValueToString();

                            // Example: itemType TVSeason maps to VideoMarketplaceSeason, while any
                            // other unrecognized type is skipped by the continue.
                            if (itemTypeStr == "Movie")
                            {
                                item.ItemType = VideoType.VideoMarketplaceMovie;
                            }
                            else if (itemTypeStr == "TVEpisode")
                            {
                                item.ItemType = VideoType.VideoMarketplaceEpisode;
                            }
                            else if (itemTypeStr == "TVSeason")
                            {
                                item.ItemType = VideoType.VideoMarketplaceSeason;
                            }
                            else
                            {
                                continue;
                            }

                            item.ProductId = jItem.SelectToken("productId").JsonValueToString();
                            item.BeginDate = jItem.SelectToken("beginDate").JsonValueToDateTime();
                            item.EndDate = jItem.SelectToken("endDate").JsonValueToDateTime();
                            item.Obtained = jItem.SelectToken("obtained").JsonValueToDateTime();
                            item.State = jItem.SelectToken("state").JsonValueToString();
                            item.OfferInstanceId = jItem.SelectToken("offerInstanceId").JsonValueToString();
                            item.DeviceName = jItem.SelectToken("deviceName").JsonValueToString();

                            inventoryList.Add(item);
                        }
                        catch (Exception ex)
                        {
                            ex.Unhandled();
                        }
                    }
                }
            }

            // Collection changes run on the dispatcher, and base.SetResult follows the refill so
            // it sees the new items. The empty string only fills the Action<string> parameter and
            // is not used.
            BrataLio.ViewModel.MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                Collection.Clear();
                foreach (var item in inventoryList)
                    Collection.Add(item);

                base.SetResult(data);
            }), "");
        }
    }
}
