// Stands in for the generated WCF proxy of the TV blacklist service, whose endpoint is not known
// here. It answers as the service does for an offer it does not know: not fully playable.
using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel.BLService
{
    public class IsFullyPlayableCompletedEventArgs : AsyncCompletedEventArgs
    {
        private readonly string result;

        public IsFullyPlayableCompletedEventArgs(string result, Exception error, bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            this.result = result;
        }

        public string Result
        {
            get
            {
                this.RaiseExceptionIfNecessary();
                return this.result;
            }
        }
    }

    public class TvBlacklistServiceClient
    {
        public event EventHandler<IsFullyPlayableCompletedEventArgs> IsFullyPlayableCompleted;

        public void IsFullyPlayableAsync(Guid offerInstanceId)
        {
            Task.Run(() =>
            {
                var handler = this.IsFullyPlayableCompleted;
                if (handler != null)
                {
                    handler(this, new IsFullyPlayableCompletedEventArgs("{\"" + offerInstanceId + "\":false}", null, false, null));
                }
            });
        }
    }
}
