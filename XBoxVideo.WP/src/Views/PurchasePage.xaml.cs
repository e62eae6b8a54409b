using System;
using System.Text;
using System.Web;
using System.Windows;
using System.Windows.Navigation;

using BrataLio.ViewModel;

using Microsoft.Phone.Controls;

using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// The purchase web page for a PurchaseViewModel, hosted as AcceptTOSPage hosts the terms: its
    /// flow is posted with the signed offer and the view model's flow id, its authRequest is
    /// answered with a token for the party it names, and its last message ends the purchase (done)
    /// or shows why it failed (error).
    /// </summary>
    public partial class PurchasePage
    {
        private PurchaseViewModel datacontext;

        public PurchasePage()
        {
            InitializeComponent();
            Loaded += PurchasePage_Loaded;
        }

        private void PurchasePage_Loaded(object sender, RoutedEventArgs e)
        {
            BrowserControl.Navigated += BrowserControl_Navigated;
            BrowserControl.ScriptNotify += BrowserControl_ScriptNotify;
            datacontext = DataContext as PurchaseViewModel;

            string postBody = string.Format(Constants.PurchaseFormData, Uri.EscapeDataString(datacontext.SignedOffer ?? string.Empty), datacontext.FlowId);
            BrowserControl.Navigate(new Uri(string.Format(Constants.PurchaseUrl_NewMarketplace, datacontext.PurchaseAction)), Encoding.UTF8.GetBytes(postBody), Constants.FormHttpHeader);
        }

        private void BrowserControl_Navigated(object sender, NavigationEventArgs e)
        {
            datacontext.IsBusy = false;
            BrowserControl.InvokeScript("eval", new string[] { "window.onmessage = function (event) { window.external.notify(event.data); };" });
        }

        private void BrowserControl_ScriptNotify(object sender, NotifyEventArgs e)
        {
            PurchasePostMessage message = PurchaseHelper.ParseNewMktPlcPurchaseBrowserPostMessage(e.Value);
            switch (message.MessageType)
            {
                case PostMessageType.AuthRequest:
                    if (string.IsNullOrEmpty(message.RelyingParty) || !IsPurchaseOriginLoaded())
                    {
                        break;
                    }

                    MainViewModel.Instance.AuthenticationHelper.GetXToken(MainViewModel.Instance.AuthenticatedUser.MSATicket, message.RelyingParty, "live.xbox.com", "RETAIL",
                        (bool success, XASTokenResponse token, string error) =>
                        {
                            if (success && IsPurchaseOriginLoaded())
                            {
                                // The page's relying party, and then the whole answer, are escaped for the script's string literals.
                                string answer = string.Format(Constants.PurchaseAuthResponseFormat, HttpUtility.JavaScriptStringEncode(message.RelyingParty), token.DisplayClaims.Xui[0].Uhs, token.Token, datacontext.FlowId);
                                BrowserControl.InvokeScript("eval", new string[] { string.Format(Constants.PurchaseAuthResponseArgsFormat, HttpUtility.JavaScriptStringEncode(answer), Constants.PurchaseUrl_Base) });
                            }
                        });
                    break;
                case PostMessageType.Done:
                    PurchaseHistoryHelper.LoadPurchaseHistory();
                    UIHelper.HandleBackNavigation();
                    break;
                case PostMessageType.Error:
                    MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_ErrorMessage_C101A002"));
                    break;
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            BrowserControl.Source = null;
            BrowserControl.Navigated -= BrowserControl_Navigated;
            BrowserControl.ScriptNotify -= BrowserControl_ScriptNotify;
        }

        /// <summary>
        /// Tokens go only to the purchase site's own page.
        /// </summary>
        private bool IsPurchaseOriginLoaded()
        {
            Uri source = BrowserControl.Source;
            return source != null && string.Equals(source.GetLeftPart(UriPartial.Authority), Constants.PurchaseUrl_Base, StringComparison.OrdinalIgnoreCase);
        }
    }
}
