using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class PurchaseHistoryInventoryRequest : XboxServiceBase
    {
        public PurchaseHistoryInventoryRequest()
        {
        }

        protected override void PrepareRequestString()
        {
        }
    }
}
