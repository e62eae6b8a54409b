/*
 * Gathers purchase-history inventory from one or more requests into one shared collection and
 * raises DownloadCompleted once every outstanding request, continuation pages included, has
 * finished. Each good page is saved to isolated storage per user and inventory type. When a page
 * comes back with an error or no items, the last saved copy for that type is used instead.
 * asyncCallCount tracks pending requests: it starts at the constructor value, rises for each
 * continuation and falls for each finished page.
 */
using System;
using BrataLio.ViewModel;
using System.Collections.ObjectModel;
using System.IO.IsolatedStorage;
using System.IO;
using Windows.Foundation;
using Windows.Storage;

namespace XBoxVideo.ViewModel
{
    public class PurchaseInventoryDownloader
    {
        /// <summary>
        /// Must equal the number of DownloadInventory calls the caller will make, or
        /// DownloadCompleted is raised too early or not at all.
        /// </summary>
        int asyncCallCount;
        public event EventHandler<PurchaseHistoryInventoryCollection> DownloadCompleted;
        public PurchaseInventoryDownloader(int callCount)
        {
            asyncCallCount = callCount;
        }

        public PurchaseHistoryInventoryCollection PurchaseHistoryInventoryCollection { get; set; }
        public void DownloadInventory(PurchaseHistoryInventoryRequest inventoryRequest)
        {
            if (PurchaseHistoryInventoryCollection == null)
            {
                PurchaseHistoryInventoryCollection = new PurchaseHistoryInventoryCollection();
            }                
            inventoryRequest.DownloadFinished += (sender, result) =>
                {
                    var request = sender as PurchaseHistoryInventoryRequest;
                    var items = inventoryRequest.Result as PurchaseHistoryInventoryCollection;
                    if (!string.IsNullOrEmpty(items.Error) || items.Collection.Count == 0)
                    {
                        // Cached items go through the continuation check and the merge below just
                        // as fresh ones do.
                        items = LoadPreviousItems(request.inventoryType);
                    }
                    else
                    {
                        SaveCurrentItems(request.inventoryType, items);
                    }

                    if (!string.IsNullOrEmpty(items.ContinueToken))
                    {
                        // The same request object runs again with the token, so this handler fires
                        // once more for the next page.
                        inventoryRequest.ContinueToken = items.ContinueToken;
                        // Incremented before the decrement below so the count cannot reach zero
                        // while the next page is pending; starting from 1 with one continuation it
                        // goes 1 → 2 → 1, then to 0 on the last page.
                        asyncCallCount++;
                        inventoryRequest.Execute(true);
                    }

                    if (items.Collection.Count > 0)
                    {
                        foreach (var item in items.Collection)
                        {
                            PurchaseHistoryInventoryCollection.Collection.Add(item);
                        }
                    }
                    asyncCallCount--;
                    if (asyncCallCount == 0)
                    {
                        if (DownloadCompleted != null)
                        {
                            DownloadCompleted(this, PurchaseHistoryInventoryCollection);
                        }
                    }
                };
            inventoryRequest.Execute(true);
        }

        /// <summary>
        /// Returns an empty collection when no file exists or reading fails; the file name is the
        /// user's XUID, then "_inventory_", then the inventory type.
        /// </summary>
        PurchaseHistoryInventoryCollection LoadPreviousItems(string inventoryType)
        {
            var items = new PurchaseHistoryInventoryCollection();
            try
            {
                var fileName = MainViewModel.Instance.AuthenticatedUser.XUID + "_inventory_" + inventoryType;
                var isoFile = IsolatedStorageFile.GetUserStoreForApplication();
                if (isoFile != null)
                {
                    if (isoFile.FileExists(fileName))
                    {
                        using (Stream localFileStream = isoFile.OpenFile(fileName, FileMode.Open))
                        {
                            using (var reader = new BinaryReader(localFileStream))
                            {
                                items.BinaryRead(reader);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }

            return items;
        }

        void SaveCurrentItems(string inventoryType, PurchaseHistoryInventoryCollection items)
        {
            try
            {
                var fileName = MainViewModel.Instance.AuthenticatedUser.XUID + "_inventory_" + inventoryType;
                var isoFile = IsolatedStorageFile.GetUserStoreForApplication();
                if (isoFile != null)
                {
                    // FileMode.Create overwrites the previous copy for this user and type.
                    using (Stream localFileStream = isoFile.OpenFile(fileName, FileMode.Create))
                    {
                        using (var writer = new BinaryWriter(localFileStream))
                        {
                            items.BinaryWrite(writer);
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
}
