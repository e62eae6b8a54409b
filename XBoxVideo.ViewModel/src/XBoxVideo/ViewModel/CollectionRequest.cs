using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Opens the user's collection on the pivot named by PivotName ("movie" or "tv"); loading it
    /// fills the collection view model from the purchase history (PrepareResult).
    /// </summary>
    public class CollectionRequest : XboxServiceBase
    {
        public string PivotName { get; set; }

        public CollectionRequest()
        {
        }

        public CollectionRequest(string id)
            : base(id, false)
        {
            Result = new PurchaseHistoryViewModel { Id = id };
        }

        protected override void OnLoad()
        {
            (Result as PurchaseHistoryViewModel).PrepareResult();
            base.OnLoad();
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
