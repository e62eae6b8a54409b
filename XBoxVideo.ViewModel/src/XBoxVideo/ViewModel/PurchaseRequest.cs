/*
 * Carries one purchase of an offer without contacting a service: the request is marked loaded at
 * construction and builds no request string. The product ID, offer ID, signed offer and purchase
 * action are kept in fields and on a PurchaseViewModel. WriteToState saves all four under fixed
 * keys, and ReadFromState reads them back to rebuild the view model when a restore leaves Result
 * null.
 */
namespace XBoxVideo.ViewModel
{
    using BrataLio.ViewModel;
    using System;
    using System.Threading.Tasks;

    public class PurchaseRequest : XboxServiceBase
    {
        /// <summary>
        /// The string fields start empty rather than null, so WriteToState stores empty strings for
        /// a request built with the parameterless constructor.
        /// </summary>
        private string offerId = string.Empty;
        private PurchaseAction purchaseAction;
        private string productId = string.Empty;
        private string signedOffer = string.Empty;

        public PurchaseRequest()
        {
            this.IsLoaded = true;
        }

        public PurchaseRequest(string id, string productId, string offerId, string signedOffer, PurchaseAction purchaseAction)
            : base(id, false)
        {
            this.offerId = offerId;
            this.purchaseAction = purchaseAction;
            this.productId = productId;
            this.signedOffer = signedOffer;
            Result = new PurchaseViewModel 
            {
                Id = id,                
                SignedOffer = this.signedOffer,
                ProductId = this.productId,
                PurchaseAction = this.purchaseAction,
                OfferId = this.offerId
            };
            
            this.IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (this.Result == null)
            {
                this.offerId = stateInfo["OfferId"];                
                // The action is saved with ToString and parsed back by name; a stored value that
                // names no PurchaseAction makes Enum.Parse throw.
                this.purchaseAction = (PurchaseAction)Enum.Parse(typeof(PurchaseAction), stateInfo["PurchaseAction"]);
                this.productId = stateInfo["ProductId"];
                this.signedOffer = stateInfo["SignedOffer"];
                var resultItem = new PurchaseViewModel { Id = this.Id };
                Result = resultItem;
                // The view model is assigned to Result before PrepareResult runs, and
                // PrepareResult receives the signed offer, the action and the product ID.
                resultItem.PrepareResult(this.signedOffer, this.purchaseAction, this.productId);
            }
        }

        public override StateInfo WriteToState()
        {
            StateInfo stateInfo = base.WriteToState();
            stateInfo["OfferId"] = offerId;
            stateInfo["PurchaseAction"] = purchaseAction.ToString();
            stateInfo["ProductId"] = productId;
            stateInfo["SignedOffer"] = signedOffer;

            return stateInfo;
        }
    }
}
