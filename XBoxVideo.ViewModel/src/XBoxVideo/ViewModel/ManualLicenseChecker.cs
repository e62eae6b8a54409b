using System;
using System.ComponentModel;
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Asks the licensing service for a streaming licence (and its lease) for a media instance
    /// when the player did not ask for one itself, and hands the answer to the callback on the UI
    /// thread: (true, response) when a licence response came back, (false, null) otherwise.
    /// </summary>
    public class ManualLicenseChecker
    {
        /// <summary>
        /// Set when a check's sign-in stopped for the terms page. That check does not answer: its
        /// player, left for the page, asks again when it comes back, and this next check answers,
        /// after the sign-in that follows accepting, or at once when the terms were declined.
        /// </summary>
        private static volatile bool stoppedForTerms;

        private readonly string mediaInstanceId;
        private readonly Action<bool, XdlcLicenseResponse> callback;

        public ManualLicenseChecker(string mediaInstanceId, Action<bool, XdlcLicenseResponse> callback)
        {
            this.mediaInstanceId = mediaInstanceId;
            this.callback = callback;
        }

        public void Check(LicenseAcquirerData data)
        {
            // Back from the terms page signed out, with no sign-in going on: the terms were declined.
            bool declined = stoppedForTerms && !MainViewModel.Instance.IsAuthenticated && !MainViewModel.Instance.IsSigningIn;
            stoppedForTerms = false;
            if (declined)
            {
                MainViewModel.Instance.Dispatcher.BeginInvoke(() => callback(false, null));
                return;
            }

            // Signed out (the video hub can start the app so): sign in first, as PurchaseHelper does.
            if (!MainViewModel.Instance.IsAuthenticated)
            {
                // When the sign-in ends: signed in, the check goes on; stopped for the terms page
                // (which marks the terms tried), no answer; otherwise (a wrong password) a failure.
                // A sign-in going on (the one that follows accepting the terms) is waited for.
                bool tosTried = MainViewModel.Instance.AuthenticationHelper.IsTOSTried;
                PropertyChangedEventHandler ended = null;
                ended = (sender, e) =>
                {
                    if (e.PropertyName == "IsSigningIn" && !MainViewModel.Instance.IsSigningIn)
                    {
                        MainViewModel.Instance.PropertyChanged -= ended;
                        if (MainViewModel.Instance.IsAuthenticated)
                            Check(data);
                        else if (!tosTried && MainViewModel.Instance.AuthenticationHelper.IsTOSTried)
                            stoppedForTerms = true;
                        else
                            MainViewModel.Instance.Dispatcher.BeginInvoke(() => callback(false, null));
                    }
                };
                MainViewModel.Instance.PropertyChanged += ended;
                if (!MainViewModel.Instance.IsSigningIn)
                    MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() => PurchaseHistoryHelper.LoadPurchaseHistory());
                return;
            }

            WebRequestHelper requestHelper = new WebRequestHelper(RequestMethod.POST, ContentType.JSON);
            requestHelper.Request = Constants.AcquireLicenseUrl;
            requestHelper.AcceptHeaderRequired = true;
            requestHelper.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken.Token));
            requestHelper.Headers.Add("x-xbl-contract-version", "3");
            requestHelper.PostData = new JObject
            {
                { "mediaInstanceId", mediaInstanceId },
                { "licenseRight", data.LicenseRight },
                { "offerId", data.OfferId },
            }.ToString(Newtonsoft.Json.Formatting.None);
            requestHelper.DownloadFinished += (sender, e) =>
            {
                XdlcLicenseResponse response = string.IsNullOrEmpty(e.Error) ? XdlcLicenseResponse.Parse(e.Result) : null;
                MainViewModel.Instance.Dispatcher.BeginInvoke(() => callback(response != null, response));
            };
            requestHelper.CallWebService();
        }
    }
}
