/*
 * Builds one inventory call for an item type and saves that type with the request's state, so a
 * restored request can ask again. Setting ContinueToken before the request is prepared adds it,
 * escaped, so the next page is fetched.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// One page (up to 200 items) of the user's inventory of one item type; ContinueToken asks for
    /// the page after it.
    /// </summary>
    public class PurchaseHistoryInventoryRequest : XboxServiceBase
    {
        public string inventoryType { get; set; }

        public string ContinueToken { get; set; }

        public PurchaseHistoryInventoryRequest()
        {
        }

        public PurchaseHistoryInventoryRequest(string id, string itemType)
            : base(id, MainViewModel.Instance.IsInternetAvailable)
        {
            inventoryType = itemType;
            Result = new PurchaseHistoryInventoryCollection { Id = id };
        }

        protected override void PrepareRequestString()
        {
            // For example, inventoryType "X" with token "a b" gives
            // ...?itemType=X&maxItems=200&continuationToken=a%20b; with no token the first page is
            // asked for.
            Request = string.Format("https://inventory.xboxlive.com/users/me/inventory?itemType={0}&maxItems=200", inventoryType);
            if (!string.IsNullOrEmpty(ContinueToken))
            {
                Request += "&continuationToken=" + System.Uri.EscapeDataString(ContinueToken);
            }

            ReturnJson = true;
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // When the base restored no Result, the item type is read back from the key
            // WriteToState stores and an empty collection is made under the request's Id.
            if (Result == null)
            {
                inventoryType = stateInfo["InventoryType"];
                Result = new PurchaseHistoryInventoryCollection { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["InventoryType"] = inventoryType;
            return state;
        }
    }
}
