using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public abstract class XboxServiceBase : ServiceRequestBase
    {
        protected XboxServiceBase()
        {
        }

        protected XboxServiceBase(string id, bool isOnline)
            : base(id, isOnline)
        {
        }
    }
}
