/*
 * Redeems a typed code in two web round trips. OnRedeemCodeCommand posts the code for
 * verification. verifyTokenRequest_DownloadFinished then reads the returned token type and posts a
 * purchase through SendRedeemPurchase, either for a movie offer or for a points bundle. The
 * verification step fills the private offer fields that the purchase step and the movie-details
 * command read later, so those fields only hold meaningful values after a successful verification.
 * Each new attempt starts with ResetValues, which clears every result and error property. A movie
 * redemption reloads the purchase history to find the redeemed item before showing the success
 * grid, while a points redemption shows it as soon as its purchase returns.
 */
using System;
using System.Linq;
using System.Security;
using System.Windows.Input;
using Microsoft.Phone.Tasks;
using System.Xml.Linq;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{

    /// <summary>
    /// View model for the redeem page; its state comes from its own web requests, which
    /// RedeemCommand starts.
    /// </summary>
    public class RedeemCodeViewModel : ResultItem
    {
        #region Private variables

        private string redeemCode;
        /// <summary>
        /// Filled from the verification response by ParseVerifiedData. tokenType picks which
        /// purchase runs, mediaOfferId and billingOfferId become the offer id in the movie and
        /// points purchase bodies, and mediaId keys the movie-details navigation.
        /// </summary>
        private string tokenType;
        private string mediaType;
        private string mediaId;
        private string mediaOfferId;
        private string offerName;
        private string billingOfferId;
        private string verificationErrorDescription;
        private string verificationErrorCode;
        private string errorMessage;
        /// <summary>
        /// Reset to false together with isRedeemingFailed at the start of each attempt; a
        /// completion handler later sets one of them.
        /// </summary>
        private bool showRedeemSuccessGrid;
        private bool isRedeemingFailed;
        private PurchasedItem redeemedMovie;
        #endregion

        #region Declaration

        private ICommand redeemCommand;
        private ICommand viewMovieDetailsCommand;
        private ICommand termsOfUseCommand;

        #endregion

        #region Public variables

        public RedeemCodeViewModel()
        {
        }

        public string RedeemCode
        {
            get { return this.redeemCode; }
            set
            {
                this.redeemCode = value;
                this.RaisePropertyChanged("RedeemCode");
            }
        }

        public string OfferName
        {
            get { return this.offerName; }
            set
            {
                this.offerName = value;
                this.RaisePropertyChanged("OfferName");
            }
        }

        public string VerificationErrorDescription
        {
            get { return this.verificationErrorDescription; }
            set
            {
                this.verificationErrorDescription = value;
                this.RaisePropertyChanged("VerificationErrorDescription");
            }
        }

        public string VerificationErrorCode
        {
            get { return this.verificationErrorCode; }
            set
            {
                this.verificationErrorCode = value;
                this.RaisePropertyChanged("VerificationErrorCode");
            }
        }

        public string ErrorMessage
        {
            get { return this.errorMessage; }
            set
            {
                this.errorMessage = value;
                this.RaisePropertyChanged("ErrorMessage");
            }
        }

        public bool ShowRedeemSuccessGrid
        {
            get { return this.showRedeemSuccessGrid; }
            set
            {
                this.showRedeemSuccessGrid = value;
                this.RaisePropertyChanged("ShowRedeemSuccessGrid");
            }
        }

        public bool IsRedeemingFailed
        {
            get { return this.isRedeemingFailed; }
            set
            {
                this.isRedeemingFailed = value;
                this.RaisePropertyChanged("IsRedeemingFailed");
            }
        }

        /// <summary>
        /// Each command is created on its first get and reused afterwards, so every binding gets
        /// the same RelayCommand instance.
        /// </summary>
        public ICommand RedeemCommand
        {
            get
            {
                if (this.redeemCommand == null)
                    this.redeemCommand = new RelayCommand(this.OnRedeemCodeCommand);
                return this.redeemCommand;
            }
        }

        public ICommand ViewMovieDetailsCommand
        {
            get
            {
                if (this.viewMovieDetailsCommand == null)
                    this.viewMovieDetailsCommand = new RelayCommand(this.OnViewMovieDetailsCommand);
                return this.viewMovieDetailsCommand;
            }
        }

        public ICommand TermsOfUseCommand
        {
            get
            {
                if (this.termsOfUseCommand == null)
                    this.termsOfUseCommand = new RelayCommand(this.OnTermsOfUseCommand);
                return this.termsOfUseCommand;
            }
        }

        public PurchasedItem RedeemedMovie
        {
            get { return this.redeemedMovie; }
            set
            {
                this.redeemedMovie = value;
                this.RaisePropertyChanged("RedeemedMovie");
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A blank or whitespace-only code fails at once and sends no request. Otherwise the app is
        /// marked busy, and the result arrives asynchronously in
        /// verifyTokenRequest_DownloadFinished.
        /// </summary>
        private void OnRedeemCodeCommand()
        {
            ResetValues();
            if (string.IsNullOrWhiteSpace(this.RedeemCode))
            {
                this.IsRedeemingFailed = true;
                this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_BlankRedeemCodeErrorMessage");
                return;
            }

            MainViewModel.Instance.SetAppBusy(Constants.State_RedeemCodeVerification, true);
            var verifyTokenRequest = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            verifyTokenRequest.Request = string.Format(Constants.VerifyTokenUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            // The code is trimmed and XML-escaped before it goes into the body template, so
            // characters such as < or & cannot break the XML; for example " A&B " is sent as
            // A&amp;B.
            verifyTokenRequest.PostData = string.Format(Constants.VerifyTokenRequestData, SecurityElement.Escape(this.RedeemCode.Trim()));
            // The handler is subscribed before CallWebService starts the request.
            verifyTokenRequest.DownloadFinished += verifyTokenRequest_DownloadFinished;
            verifyTokenRequest.CallWebService();
        }

        private void ParseVerifiedData(string data)
        {
            try
            {
                // If parsing throws, no field is set, so tokenType keeps the empty value from
                // ResetValues and the caller's final check reports a failure.
                var document = XDocument.Parse(data);
                if (document != null)
                {
                    // Walks every element at any depth and matches on local name only, so
                    // namespaces are ignored and a later element with the same name overwrites an
                    // earlier one; names outside the six listed are skipped.
                    foreach (XElement node in document.Descendants())
                    {
                        // OfferName is set through its property so the view is notified; the other
                        // values stay in private fields.
                        if (node.Name.LocalName == "TokenType")
                            this.tokenType = node.Value;
                        else if (node.Name.LocalName == "MediaType")
                            this.mediaType = node.Value;
                        else if (node.Name.LocalName == "MediaId")
                            this.mediaId = node.Value;
                        else if (node.Name.LocalName == "MediaOfferId")
                            this.mediaOfferId = node.Value;
                        else if (node.Name.LocalName == "OfferName")
                            this.OfferName = node.Value;
                        else if (node.Name.LocalName == "BillingOfferId")
                            this.billingOfferId = node.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
                this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
            }
        }

        /// <summary>
        /// Buys the verified movie offer with the code as payment.
        /// </summary>
        private void RedeemMovie()
        {
            // The {0} in the URL template is filled with the current region culture string in
            // SendRedeemPurchase.
            SendRedeemPurchase("https://commerce.zune.net/{0}/billing/purchase", Constants.RedeemMovieRequestData, this.mediaOfferId, redeemMovieRequest_DownloadFinished);
        }

        /// <summary>
        /// Buys the verified points bundle with the code as payment.
        /// </summary>
        private void RedeemPoints()
        {
            SendRedeemPurchase(Constants.RedeemPointsUrl, Constants.RedeemPointsRequestData, this.billingOfferId, redeemPointsRequest_DownloadFinished);
        }

        /// <summary>
        /// Shared by both purchase paths. It marks the app busy under the redeem-process state,
        /// fills the region into url, and puts the escaped offer id as {0} and the trimmed, escaped
        /// code as {1} of the body template. The matching completion handler clears the busy flag,
        /// not this method.
        /// </summary>
        private void SendRedeemPurchase(string url, string body, string offerId, WebRequestHelper.DownloadFinishedEventHandler finished)
        {
            MainViewModel.Instance.SetAppBusy(Constants.State_RedeemCodeProcess, true);
            var request = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            request.Request = string.Format(url, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            request.PostData = string.Format(body, SecurityElement.Escape(offerId), SecurityElement.Escape(this.RedeemCode.Trim()));
            request.DownloadFinished += finished;
            request.CallWebService();
        }

        /// <summary>
        /// Reuses a cached movie-details request keyed by the formatted request id for mediaId,
        /// creating and registering one if none exists, then navigates by that same key. The
        /// request's Result is cast to MovieDetailsViewModel and its IsRelatedVideosLoaded is reset
        /// before navigating. It relies on mediaId from an earlier successful verification.
        /// </summary>
        private void OnViewMovieDetailsCommand()
        {
            var details = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.MovieDetailsRequest, mediaId)) as MovieDetailsRequest;
            if (details == null)
            {
                details = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, mediaId), OfferName) { VideoId = mediaId };
                MainVMBase.InstanceBase.ServiceFactory.AddService(details);
            }
            ((MovieDetailsViewModel)details.Result).IsRelatedVideosLoaded = false;
            MainVMBase.InstanceBase.Navigate(string.Format(ServiceRequestIds.MovieDetailsRequest, mediaId));

        }

        /// <summary>
        /// Opens the terms page for the current region culture string in the phone's web browser.
        /// </summary>
        private void OnTermsOfUseCommand()
        {
            var webBrowserTask = new WebBrowserTask { Uri = new Uri(string.Format("http://www.xbox.com/{0}/legal/LiveTOU", MainViewModel.Instance.AppSettings.CurrentRegionCultureString)) };
            webBrowserTask.Show();
        }

        /// <summary>
        /// Returns the page to its initial state before each attempt, so values from a previous
        /// code don't carry into the new one. The offer strings become empty rather than null, and
        /// RedeemedMovie becomes null.
        /// </summary>
        private void ResetValues()
        {
            this.IsRedeemingFailed = false;
            this.ShowRedeemSuccessGrid = false;
            this.tokenType = string.Empty;
            this.mediaType = string.Empty;
            this.mediaId = string.Empty;
            this.mediaOfferId = string.Empty;
            this.OfferName = string.Empty;
            this.billingOfferId = string.Empty;
            this.VerificationErrorCode = string.Empty;
            this.VerificationErrorDescription = string.Empty;
            this.ErrorMessage = string.Empty;
            this.RedeemedMovie = null;
        }

        /// <summary>
        /// Reads the error body the same way ParseVerifiedData reads a success body, picking
        /// Description and ErrorCode at any depth. On a parse failure both stay empty from
        /// ResetValues, so the caller falls back to the generic message.
        /// </summary>
        private void ParseVerificationError(string data)
        {
            try
            {
                var doc = XDocument.Parse(data);
                if (doc != null)
                {
                    foreach (XElement node in doc.Descendants())
                    {
                        if (node.Name.LocalName == "Description")
                            this.VerificationErrorDescription = node.Value;
                        else if (node.Name.LocalName == "ErrorCode")
                            this.VerificationErrorCode = node.Value;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
                this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Completion of the verification request; an empty Error means success. On success
        /// tokenType chooses the next step: Media leads to a movie purchase, PromoPoints or Points
        /// to a points purchase, and any other value, including empty after a failed parse, marks
        /// the attempt failed.
        /// </summary>
        private void verifyTokenRequest_DownloadFinished(object sender, DownloadFinishedEventArgs de)
        {
            // Verification busy ends here in both branches; a purchase that follows sets its own
            // redeem-process busy state.
            MainViewModel.Instance.SetAppBusy("RedeemCodeVerification", false);

            if (string.IsNullOrEmpty(de.Error))
            {
                this.IsRedeemingFailed = false;
                this.ParseVerifiedData(de.Result);
                if (tokenType == "Media")
                {
                    RedeemMovie();
                }
                if (tokenType == "PromoPoints" || tokenType == "Points")
                {
                    RedeemPoints();
                }
                // The three checks are separate ifs, but the values they test don't overlap, so at
                // most one of them acts.
                if (tokenType != "Media" && tokenType != "PromoPoints" && tokenType != "Points")
                {
                    this.IsRedeemingFailed = true;
                    this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
                }
            }
            else
            {
                // On failure de.Error is itself parsed as XML for an error code. Two specific
                // codes map to their own resource strings, and every other code maps to the
                // generic message.
                this.ParseVerificationError(de.Error);
                this.IsRedeemingFailed = true;
                if (VerificationErrorCode == "C101A413")
                    this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_ErrorMessage_C101A413");
                else if (VerificationErrorCode == "C101A415")
                    this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_ErrorMessage_C101A415");
                else
                    this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
            }
        }

        /// <summary>
        /// A successful movie purchase triggers a reload of the purchase history so the redeemed
        /// title can be found. A failed one ends the busy state and reports the generic error.
        /// </summary>
        private void redeemMovieRequest_DownloadFinished(object sender, DownloadFinishedEventArgs de)
        {
            if (string.IsNullOrEmpty(de.Error))
            {
                // The busy flag "RedeemCodeProcess" stays set until the purchase history has
                // loaded, so the app keeps showing busy across both downloads.
                // The handler removes itself when the history has loaded.
                PurchaseHistoryHelper.DownloadCompleted += PurchaseHistoryHelper_DownloadCompleted;
                PurchaseHistoryHelper.LoadPurchaseHistory(false, null);
            }
            else
            {
                MainViewModel.Instance.SetAppBusy("RedeemCodeProcess", false);
                this.IsRedeemingFailed = true;
                this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
            }
        }

        /// <summary>
        /// Unsubscribes itself first, so a later history load doesn't run it again. It picks the
        /// history entry whose OfferId equals mediaOfferId and, when one is found, its DisplayName
        /// replaces the verified offer name. The success grid is shown even when no entry matches.
        /// </summary>
        void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            PurchaseHistoryHelper.DownloadCompleted -= PurchaseHistoryHelper_DownloadCompleted;
            MainViewModel.Instance.SetAppBusy("RedeemCodeProcess", false);
            this.RedeemedMovie = MainViewModel.Instance.PurchaseHistory.FirstOrDefault(p => p.OfferId == this.mediaOfferId);
            if (this.RedeemedMovie != null)
                OfferName = this.redeemedMovie.DisplayName;
            this.ShowRedeemSuccessGrid = true;
        }

        /// <summary>
        /// A points purchase needs no follow-up load, so busy ends here and the outcome is shown
        /// directly.
        /// </summary>
        private void redeemPointsRequest_DownloadFinished(object sender, DownloadFinishedEventArgs de)
        {
            MainViewModel.Instance.SetAppBusy("RedeemCodeProcess", false);
            if (string.IsNullOrEmpty(de.Error))
            {
                this.ShowRedeemSuccessGrid = true;
            }
            else
            {
                this.IsRedeemingFailed = true;
                this.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText");
            }
        }
        #endregion
    }
}
