/*
 * Handles buying videos: it checks owned inventory before opening the purchase page, turns JSON
 * messages posted by that page into response objects, records rentals per user, and buys free
 * videos directly. Each asynchronous step reports through a callback or through an event handler
 * that removes itself the first time it runs. A free purchase first makes sure terms are accepted
 * and the user is signed in. It then posts an order and reports success only after
 * PurchaseHistoryHelper has reloaded purchase history and raised DownloadCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrataLio.ViewModel;
using SignIn.ViewModel;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.Controls;
using Newtonsoft.Json.Linq;
using Microsoft.Xbox.Music.Platform.Contract.DataModel;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public static class PurchaseHelper
    {
        #region Public Members

        /// <summary>
        /// After the inventory check, registers the purchase request and opens its page.
        /// </summary>
        public static void InitiatePurchase(string id, string offerId, string signedOffer, PurchaseAction purchaseAction)
        {
            // The page key is built from the ServiceRequestIds.PurchaseRequest format and the id.
            // Navigation happens only after the asynchronous inventory check approves; if it
            // refuses, the already-purchased message is shown instead.
            ValidateBeforePurchase(offerId, purchaseAction, (bool canAllowPurchase) =>
            {
                if (canAllowPurchase)
                {
                    string pageToNavigate = string.Format(ServiceRequestIds.PurchaseRequest, id);
                    var purchaseRequest = new PurchaseRequest(pageToNavigate, id, offerId, signedOffer, purchaseAction);

                    MainVMBase.InstanceBase.AddServiceAndNavigate(purchaseRequest);
                }
                else
                {
                    MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_AlreadyPurchasedErrorMessage"), null, null);
                }
            });
        }


        /// <summary>
        /// Unparseable JSON goes to Unhandled, and an empty PurchaseFlowResponse is returned. Each
        /// of verb, uri, reason and offerIds is optional and stays unset when absent. offerIds is
        /// read as an array, and its elements are converted to strings in order.
        /// </summary>
        public static PurchaseFlowResponse ParseBrowserPostMessage(string data)
        {
            PurchaseFlowResponse purchaseResponse = new PurchaseFlowResponse();

            JObject ob = null;

            try
            {
                ob = JObject.Parse(data);
            }
            catch (Exception e)
            {
                e.Unhandled();
            }

            if (ob != null)
            {
                if (ob["verb"] != null)
                {
                    purchaseResponse.Verb = ob["verb"].JsonValueToString();
                }

                if (ob["uri"] != null)
                {
                    purchaseResponse.Uri = ob["uri"].JsonValueToString();
                }

                if (ob["reason"] != null)
                {
                    purchaseResponse.Reason = ob["reason"].JsonValueToString();
                }

                if (ob["offerIds"] != null)
                {
                    JArray labels = ob["offerIds"] as JArray;

                    List<string> offerIds = new List<string>();

                    foreach (var item in labels)
                    {
                        offerIds.Add(item.JsonValueToString());
                    }

                    purchaseResponse.OfferIds = offerIds;
                }
            }

            return purchaseResponse;
        }

        public static void AddToRentedHistory(List<string> offerIds, string productId)
        {
            foreach (var offer in offerIds)
            {
                // Adds one entry per offer for this product and user unless that exact combination
                // is already stored. Each new entry joins the list before the next check, so an
                // offer id repeated in offerIds is added only once.
                if (MainViewModel.Instance.AppSettings.RentedHistory.Where(p => p.Id == productId && p.OfferId == offer && p.XUID == MainViewModel.Instance.AuthenticatedUser.XUID).Count() == 0)
                {
                    RentedHistoryItem item = new RentedHistoryItem();
                    item.Id = productId;
                    item.OfferId = offer;
                    item.XUID = MainViewModel.Instance.AuthenticatedUser.XUID;

                    MainViewModel.Instance.AppSettings.RentedHistory.Add(item);
                }
            }
        }

        /// <summary>
        /// All parsing happens in the PurchasePostMessage constructor.
        /// </summary>
        public static PurchasePostMessage ParseNewMktPlcPurchaseBrowserPostMessage(string data)
        {
            PurchasePostMessage purchaseResponse = new PurchasePostMessage(data);
            return purchaseResponse;
        }

        #endregion

        #region Private Members

        /// <summary>
        /// The error text is never examined; only the inventory list decides. No entries means the
        /// offer is not owned, so the purchase goes ahead. For a rental, the first entry blocks the
        /// purchase only while it is neither expired nor invalid, so an expired or invalid rental
        /// can be rented again. Any other action with an existing entry is refused.
        /// </summary>
        private static void ValidateBeforePurchase(string offerId, PurchaseAction purchaseAction, Action<bool> callBack)
        {
            PurchaseHistoryHelper.DownloadInventoryItem(offerId, (List<PurchaseInventoryItem> inventoryList, string error) =>
            {
                if (inventoryList == null || inventoryList.Count == 0)
                {
                    callBack(true);
                }
                else if (purchaseAction == PurchaseAction.Rent)
                {
                    if (PurchaseHistoryHelper.IsExpired(inventoryList.FirstOrDefault()))
                    {
                        callBack(true);
                    }
                    else if (!PurchaseHistoryHelper.IsValid(inventoryList.FirstOrDefault()))
                    {
                        callBack(true);
                    }
                    else
                    {
                        callBack(false);
                    }
                }
                else
                {
                    callBack(false);
                }
            });
        }

        #endregion

        #region Async

        /// <summary>
        /// There are three paths. A signed-in user buys at once. A user who has not accepted the
        /// terms sees the terms overlay first. Otherwise sign-in runs, and the purchase waits for
        /// the next purchase-history download.
        /// </summary>
        public static void PurchaseFreeVideo(string offerId, string signedOffer, Action<bool, string> callback)
        {
            if (MainViewModel.Instance.IsAuthenticated)
            {
                PurchaseFreeVideoRequest(offerId, signedOffer, callback);
            }
            else
            {
                if (!MainViewModel.Instance.AppSettings.IsTermsAccepted)
                {
                    MainViewModel.Instance.ExecuteLoginCommandOnAcceptTerms = false;

                    MainViewModel.Instance.ShowAcceptTerms = true;

                    // The handler is declared before it is assigned so the lambda can unsubscribe
                    // itself. It reacts only to the first visibility change; if the terms are
                    // still not accepted at that point, the purchase is dropped and the callback
                    // is never called.
                    EventHandler handler = null;

                    handler = (s, e) =>
                    {
                        MainViewModel.Instance.ShowAcceptTermsOverlayVisibilityChanged -= handler;

                        if (MainViewModel.Instance.AppSettings.IsTermsAccepted)
                        {
                            MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() => { PurchaseFreeVideoRequest(offerId, signedOffer, callback); });
                        }
                    };

                    MainViewModel.Instance.ShowAcceptTermsOverlayVisibilityChanged += handler;
                }
                else
                {
                    MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() =>
                    {

                        MainViewModel.Instance.OverlayText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_StartingWithDotsText");
                        MainViewModel.Instance.IsOverlayOpen = true;

                        EventHandler handler = null;

                        // Adding to a null delegate here works the same as assigning it. The
                        // request goes out only after PurchaseHistoryHelper next raises
                        // DownloadCompleted.
                        handler += (s, args) =>
                        {
                            PurchaseHistoryHelper.DownloadCompleted -= handler;
                            PurchaseFreeVideoRequest(offerId, signedOffer, callback);
                        };

                        PurchaseHistoryHelper.DownloadCompleted += handler;
                    });
                }
            }
        }

        private static void PurchaseFreeVideoRequest(string offerId, string signedOffer, Action<bool, string> callback)
        {
            MainViewModel.Instance.OverlayText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_StartingWithDotsText");
            MainViewModel.Instance.IsOverlayOpen = true;

            WebRequestHelper wrh = new WebRequestHelper(RequestMethod.POST, ContentType.JSON);
            wrh.AcceptHeaderRequired = true;
            wrh.Request = "https://purchase-gw.xboxlive.com/purchases";
            wrh.Headers = new Dictionary<string, string>();
            // The Authorization header is built from the first Xui claim's Uhs and the XSTS token.
            wrh.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));
            wrh.Headers.Add("User-Agent", "Zune Video (XBox) 11.0");
            wrh.Headers.Add("x-xbl-contract-version", "5");

            // Each call gets a new GUID as its order id, and the payment instrument type is None.
            // The signed offer is passed through unchanged.
            FreeVideoPurchaseRequest req = new FreeVideoPurchaseRequest()
            {
                ClientContext = new ClientContext() { DeviceType = "Xbox360", DeviceId = MainViewModel.Instance.DeviceUniqueId },
                Purchaser = new Purchaser() { PaymentInstrumentReference = new PaymentInstrumentReference() { Type = "None" } },
                Extensions = null,
                OrderId = Guid.NewGuid().ToString(),
                SignedOffer = signedOffer,
                ValidateOnly = null
            };

            wrh.PostData = Serializer.SerializeToJsonString(req);

            wrh.DownloadFinished += (s, de) =>
            {
                if (string.IsNullOrEmpty(de.Error))
                {
                    EventHandler handler = null;

                    // On success, the handler is attached before LoadPurchaseHistoryAfterPurchase
                    // starts, so the DownloadCompleted from that reload is not missed. The
                    // callback then receives the purchase response text. On failure, the error
                    // text is reported right away.
                    handler = (se, e) =>
                    {
                        PurchaseHistoryHelper.DownloadCompleted -= handler;
                        callback(true, de.Result);
                    };

                    PurchaseHistoryHelper.DownloadCompleted += handler;
                    PurchaseHistoryHelper.LoadPurchaseHistoryAfterPurchase(offerId);
                }
                else
                {
                    callback(false, de.Error);
                }
            };

            wrh.CallWebService();
        }

        #endregion
    }
}
