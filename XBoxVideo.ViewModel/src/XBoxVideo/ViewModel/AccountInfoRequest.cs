using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The account page's request: it fetches nothing; its result selects the account view.
    /// </summary>
    public class AccountInfoRequest : XboxServiceBase
    {
        public AccountInfoRequest()
        {
        }

        public AccountInfoRequest(string id)
            : base(id, false)
        {
            Result = new ResultItem { Id = id, ClassID = Constants.AccountClassId };
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            Result = new ResultItem { Id = Id, ClassID = Constants.AccountClassId };
        }
    }
}
