/*
 * Gives the redeem code page a ready result: a new, empty redeem form, made at construction and
 * again on every restore, with the request marked loaded at both points.
 */
using BrataLio.ViewModel;
using DaldaVan.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The redeem code page's request: it fetches nothing; its result is the redeem form.
    /// </summary>
    public class RedeemCodeRequest : XboxServiceBase
    {
        public RedeemCodeRequest()
        {
        }

        public RedeemCodeRequest(string id)
            : base(id, false)
        {
            Result = new RedeemCodeViewModel { Id = id, ClassID = Constants.RedeemCodeClassID };
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Whatever the base restored is replaced by a new form, so entries made before the
            // state was saved are not kept.
            Result = new RedeemCodeViewModel { Id = Id, ClassID = Constants.RedeemCodeClassID };
            IsLoaded = true;
        }
    }
}
