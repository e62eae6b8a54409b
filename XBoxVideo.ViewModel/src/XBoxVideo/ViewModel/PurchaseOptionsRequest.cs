namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Opens the purchase options of a title; the caller sets the options view model as Result.
    /// </summary>
    public class PurchaseOptionsRequest : XboxServiceBase
    {
        public PurchaseOptionsRequest()
        {
            IsLoaded = true;
        }

        public PurchaseOptionsRequest(string id)
            : base(id, false)
        {
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }
    }
}
