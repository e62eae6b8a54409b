using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Opens the user's collection on the pivot named by PivotName ("movie" or "tv"); the
    /// collection view model loads itself from the purchase history.
    /// </summary>
    public class CollectionRequest : XboxServiceBase
    {
        public string PivotName { get; set; }

        public CollectionRequest()
        {
            IsLoaded = true;
        }

        public CollectionRequest(string id)
            : base(id, false)
        {
            Result = new PurchaseHistoryViewModel { Id = id };
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            if (Result == null)
            {
                PivotName = stateInfo["PivotName"];
                Result = new PurchaseHistoryViewModel { Id = Id };
            }
        }

        public override StateInfo WriteToState()
        {
            var state = base.WriteToState();
            state["PivotName"] = PivotName;
            return state;
        }
    }
}
