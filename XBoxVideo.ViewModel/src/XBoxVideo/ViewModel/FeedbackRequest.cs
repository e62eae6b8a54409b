/*
 * Page request that needs no fetch: its feedback form is created at once and marked loaded, and
 * the request string stays empty.
 */
using BrataLio.ViewModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The feedback page's request: it fetches nothing; its result is the feedback form.
    /// </summary>
    public class FeedbackRequest : XboxServiceBase
    {
        public FeedbackRequest()
        {
        }

        public FeedbackRequest(string id)
            : base(id, false)
        {
            Result = new FeedbackViewModel { Id = id, ClassID = Constants.FeedbackClassID };
            IsLoaded = true;
        }

        protected override void PrepareRequestString()
        {
        }

        public override async Task ReadFromState(StateInfo stateInfo)
        {
            await base.ReadFromState(stateInfo);
            // Rebuilt on every restore, whatever the base put in Result.
            Result = new FeedbackViewModel { Id = Id, ClassID = Constants.FeedbackClassID };
            IsLoaded = true;
        }
    }
}
