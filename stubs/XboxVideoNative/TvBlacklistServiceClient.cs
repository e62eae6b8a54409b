// Stands in for the generated WCF proxy of the TV blacklist service, whose endpoint is not known
// here. It answers from the blacklist it ships (data/tv-blacklist.txt, or the file that the setting
// XBOXVIDEO_TV_BLACKLIST names): an offer on the list is not fully playable, any other offer is.
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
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
                    string path = Environment.GetEnvironmentVariable("XBOXVIDEO_TV_BLACKLIST") ?? Path.Combine(AppContext.BaseDirectory, "data", "tv-blacklist.txt");
                    bool blacklisted = File.ReadLines(path).Any(line => Guid.TryParse(line.Trim(), out Guid id) && id == offerInstanceId);
                    handler(this, new IsFullyPlayableCompletedEventArgs("{\"" + offerInstanceId + "\":" + (!blacklisted).ToString().ToLowerInvariant() + "}", null, false, null));
                }
            });
        }
    }
}
