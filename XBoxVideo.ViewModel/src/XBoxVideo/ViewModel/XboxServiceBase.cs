using System.Collections.Generic;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A request to one of the Xbox video services. Its flags choose the headers it is sent with:
    /// catalogue (EDS) requests carry the EDS headers, the app's first request header and, for a
    /// signed-in user, the user's service token; requests that need authorization carry the token
    /// alone. XboxRequestHeaders is the request's header set itself.
    /// </summary>
    public abstract class XboxServiceBase : ServiceRequestBase
    {
        protected XboxServiceBase()
        {
        }

        protected XboxServiceBase(string id, bool isOnline)
            : base(id, isOnline)
        {
        }

        public bool IsEdsRequest { get; set; }

        /// <summary>
        /// Marks a request to the discovery feeds, which answer XML and need no headers.
        /// </summary>
        public bool IsCompassFeedRequest { get; set; }

        public bool IsAuthorizationHeaderRequired { get; set; }

        public Dictionary<string, string> XboxRequestHeaders
        {
            get { return Headers; }
        }

        /// <summary>
        /// Before each send, adds the headers the flags call for that are not there yet; headers
        /// already set are kept, but for an EDS request's token, which is the signed-in account's.
        /// </summary>
        protected override void PrepareRequestHeaders()
        {
            var main = MainViewModel.Instance;
            if (IsEdsRequest)
            {
                foreach (KeyValuePair<string, string> header in main.EdsRequestHeaders)
                {
                    AddHeader(header.Key, header.Value);
                }

                foreach (KeyValuePair<string, string> header in main.RequestHeaders)
                {
                    AddHeader(header.Key, header.Value);
                    break;
                }
            }

            if (IsEdsRequest)
            {
                // A kept request's token is dropped; the one of the account signed in now (none signed out) is added below.
                Headers.Remove("Authorization");
            }

            if ((IsEdsRequest && main.IsAuthenticated) || IsAuthorizationHeaderRequired)
            {
                var token = main.AuthenticatedUser == null ? null : main.AuthenticatedUser.XSTSToken_MMP;
                if (token != null)
                {
                    AddHeader("Authorization", string.Format("XBL3.0 x={0};{1}", token.DisplayClaims.Xui[0].Uhs, token.Token));
                }
            }
        }

        private void AddHeader(string name, string value)
        {
            if (!Headers.ContainsKey(name))
            {
                Headers.Add(name, value);
            }
        }
    }
}
