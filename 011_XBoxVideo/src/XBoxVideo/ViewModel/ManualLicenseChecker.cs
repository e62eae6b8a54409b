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
        private readonly string mediaInstanceId;
        private readonly Action<bool, XdlcLicenseResponse> callback;

        public ManualLicenseChecker(string mediaInstanceId, Action<bool, XdlcLicenseResponse> callback)
        {
            this.mediaInstanceId = mediaInstanceId;
            this.callback = callback;
        }

        public void Check(LicenseAcquirerData data)
        {
            // Signed out (the video hub can start the app so): sign in first, as PurchaseHelper does.
            if (!MainViewModel.Instance.IsAuthenticated)
            {
                // A sign-in that ends without a signed-in user (a wrong password) answers with a failure.
                PropertyChangedEventHandler ended = null;
                ended = (sender, e) =>
                {
                    if (e.PropertyName == "IsSigningIn" && !MainViewModel.Instance.IsSigningIn)
                    {
                        MainViewModel.Instance.PropertyChanged -= ended;
                        if (!MainViewModel.Instance.IsAuthenticated)
                            MainViewModel.Instance.Dispatcher.BeginInvoke(() => callback(false, null));
                    }
                };
                MainViewModel.Instance.PropertyChanged += ended;
                MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket(() => { PurchaseHistoryHelper.LoadPurchaseHistory(); Check(data); });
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
