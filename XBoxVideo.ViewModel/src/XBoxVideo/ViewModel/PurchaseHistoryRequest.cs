/*
 * Fetches EDS metadata for items in the user's purchase history into a PurchaseHistoryCollection.
 * For every inventory type except SeasonEpisodes, it asks the details endpoint for all given offer
 * IDs in one call. For SeasonEpisodes, it pages through one season's episodes using SeasonId,
 * Offset and MaxResult, and copies the offer ID and offset onto the result. Both URLs use the
 * authenticated user's locale. ReadFromState recreates the collection with only its Id, and
 * WriteToState saves nothing beyond the base state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading.Tasks;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    public class PurchaseHistoryRequest : XboxServiceBase
    {
        public List<PurchaseInventoryItem> PurchaseInventories { get; set; }

        public InventoryType InventoryType { get; set; }

        public string SeasonId { get; set; }

        public string SeasonEpisodesOfferID { get; set; }

        public int Offset { get; set; }

        public PurchaseHistoryRequest()
        {
        }

        public PurchaseHistoryRequest(string id)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            this.Result = new PurchaseHistoryCollection { Id = id };

            MaxResult = 25;
        }

        public PurchaseHistoryRequest(string id, List<PurchaseInventoryItem> purchaseInventories, InventoryType inventoryType)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            // The inventory list and type go both to the result and to this request, which reads
            // them when building the URL. Only this overload marks the request as an EDS request.
            this.Result = new PurchaseHistoryCollection { Id = id, PurchaseInventories = purchaseInventories, InventoryType = inventoryType };
            PurchaseInventories = purchaseInventories;
            InventoryType = inventoryType;
            IsEdsRequest = true;
            MaxResult = 25;
        }

        protected override void PrepareRequestString()
        {
            string urlString = null;

            // Get all the EDS Related data good for seasons, movies and epsiodes 
            if (InventoryType != Enums.InventoryType.SeasonEpisodes)
            {
                StringBuilder productId = new StringBuilder();

                // Product IDs are joined with dots and no trailing dot, so IDs A, B and C give
                // "A.B.C".
                for (int i = 0; i < PurchaseInventories.Count; i++)
                {
                    if (i != PurchaseInventories.Count - 1)
                    {
                        productId.Append(PurchaseInventories[i].ProductId + ".");
                    }
                    else
                    {
                        productId.Append(PurchaseInventories[i].ProductId);
                    }
                }

                // Movie maps to MovieType; every other type on this branch maps to TVType.
                string mediGroup = InventoryType == Enums.InventoryType.Movie ? "MovieType" : "TVType";

                urlString = string.Format("https://eds.xboxlive.com/media/{0}/details?ids={1}&idType=Offer&mediaGroup={2}&firstPartyOnly=true&targetDevices=WindowsPC&Fields={3}", MainViewModel.Instance.AuthenticatedUser.Locale, productId, mediGroup, MainViewModel.Instance.AppSettings.HashPurchaseHistoryValue);
            }
            else if (InventoryType == Enums.InventoryType.SeasonEpisodes)
            {
                (Result as PurchaseHistoryCollection).SeasonEpisodesOfferID = SeasonEpisodesOfferID;
                (Result as PurchaseHistoryCollection).Offset = Offset;

                // With MaxResult 25 and Offset 25, this asks for episodes 26 to 50 of the season.
                urlString = string.Format("{0}{1}/browse?id={2}&desiredMediaItemTypes=TVEpisode&mediaItemType=TVSeason&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}", MainViewModel.Instance.EdsBaseUrl, MainViewModel.Instance.AuthenticatedUser.Locale, SeasonId, MaxResult, Offset, MainViewModel.Instance.AppSettings.HashEdsBrowseValue);
            }

            Request = urlString;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (this.Result == null)
            {
                this.Result = new PurchaseHistoryCollection { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            StateInfo stateInfo = base.WriteToState();
            return stateInfo;
        }
        
    }
}
