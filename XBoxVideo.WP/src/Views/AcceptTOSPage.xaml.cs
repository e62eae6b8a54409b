/*
 * Runs the terms-of-use acceptance flow inside an embedded browser. On load it posts a form
 * carrying a fresh flow id to the terms page. After each navigation it injects a script that
 * forwards the page's postMessage events through window.external.notify as 'key=value;' text,
 * which ScriptNotify parses. An authRequest is answered by fetching a token for the named relying
 * party and posting it back into the page, while done marks the terms accepted, logs in again and
 * navigates back. Leaving the page unhooks every browser handler, and going back without
 * acceptance logs out.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using BrataLio.ViewModel;

using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Views
{
    public partial class AcceptTOSPage
    {
        /// <summary>
        /// Read once on load; the browser handlers use it without a null check, so they depend on
        /// that load having set it.
        /// </summary>
        private AcceptTOSViewModel datacontext;
        /// <summary>
        /// Set when the first load completes; in FirstLaunch mode it stops the form being posted
        /// again on later Loaded events, and back navigation clears it.
        /// </summary>
        private bool isWebBlendLoaded = false;
        /// <summary>
        /// Set only by the done message; back navigation reads it to decide whether to log out.
        /// </summary>
        private bool isTermsAcceptedSuccess = false;
        /// <summary>
        /// New GUID on each load, sent in the posted form and echoed in every authResponse.
        /// </summary>
        private string _flowId = string.Empty;
        /// <summary>
        /// Scheme and authority the browser source must match before a token is sent, and the
        /// target origin passed to postMessage.
        /// </summary>
        private const string TermsOrigin = "https://start.ui.xboxlive.com";

        public AcceptTOSPage ()
        {
            InitializeComponent ();
            Loaded += PurchasePage_Loaded;
        }

        private void PurchasePage_Loaded (object sender, RoutedEventArgs e)
        {
            // In deep-link launches the terms page is not shown; the page navigates straight back.
            if (MainVMBase.AppLaunchMode == AppLaunchMode.DeepLink)
            {
                UIHelper.HandleBackNavigation ();
            }
            else
            {
                SystemTray.IsVisible = false;

                // Handlers are attached on every load and detached in OnNavigatedFrom, so each
                // visit holds one set.
                BrowserControl.Navigating += BrowserControl_Navigating;
                BrowserControl.Navigated += BrowserControl_Navigated;
                BrowserControl.LoadCompleted += BrowserControl_LoadCompleted;
                BrowserControl.ScriptNotify += BrowserControl_ScriptNotify;
                BrowserControl.NavigationFailed += BrowserControl_NavigationFailed;

                datacontext = DataContext as AcceptTOSViewModel;
                _flowId = Guid.NewGuid ().ToString ();

                // EveryLaunch always posts the form; FirstLaunch posts it only until one load has
                // completed; any other mode attaches handlers but posts nothing.
                if (MainVMBase.AppLaunchMode == AppLaunchMode.EveryLaunch || (MainVMBase.AppLaunchMode == AppLaunchMode.FirstLaunch && !isWebBlendLoaded))
                {
                    datacontext.IsBusy = false;
                    // The browser stays hidden during the initial post until Navigated or
                    // LoadCompleted shows it.
                    BrowserControl.Visibility = Visibility.Collapsed;
                    BeginTOS();
                }
            }
        }

        private void BrowserControl_NavigationFailed (object sender, NavigationFailedEventArgs e)
        {
            datacontext.IsBusy = false;
        }

        private void BrowserControl_LoadCompleted (object sender, NavigationEventArgs e)
        {
            // Only a completion while still hidden flips visibility and records that the page has
            // loaded.
            if (BrowserControl.Visibility == Visibility.Collapsed)
            {
                BrowserControl.Visibility = Visibility.Visible;
                isWebBlendLoaded = true;
            }
        }

        void BrowserControl_Navigating (object sender, NavigatingEventArgs e)
        {
            // The busy indicator is raised only for navigations the user can see, not for the
            // hidden initial post.
            if (BrowserControl.Visibility == Visibility.Visible)
            {
                datacontext.IsBusy = true;
            }
        }

        void BrowserControl_Navigated (object sender, NavigationEventArgs e)
        {
            BrowserControl.Visibility = Visibility.Visible;
            datacontext.IsBusy = false;

            // The listener JSON-parses each posted message and flattens it to
            // 'msg=...;status=...;relyingParty=...', using 'none' for absent fields, so
            // ScriptNotify can split it on ';' and '='.
            string interceptor = "var msg_listener = function(event) { var parsed = JSON.parse(event.data); window.external.notify('msg=' + parsed.message + ';status=' + (parsed.status ? parsed.status : 'none') + ';relyingParty=' + (parsed.relyingParty ? parsed.relyingParty : 'none')); }";
            BrowserControl.InvokeScript("eval", new string[] { interceptor });

            // Installed after every navigation because a newly loaded document no longer has the
            // previous page's script globals.
            string receiver = "window.onmessage = msg_listener;";
            BrowserControl.InvokeScript("eval", new string[] { receiver });
        }

        private void BrowserControl_ScriptNotify (object sender, NotifyEventArgs e)
        {
            // Example: 'msg=authRequest;status=none;relyingParty=abc' gives message 'authRequest'
            // and relyingParty 'abc'; a pair without exactly one '=' is skipped, so a value
            // containing '=' is dropped.
            string[] allStrings = e.Value.Split(new char[] { ';' });
            string message = null;
            string relyingParty = null;

            foreach (string str in allStrings)
            {
                string[] strValue = str.Split(new char[] { '=' });
                if (strValue == null || strValue.Length != 2)
                {
                    continue;
                }

                // Keys are lowercased, so 'relyingParty' from the script matches 'relyingparty'.
                switch (strValue[0].ToLower())
                {
                    case "msg":
                        {
                            message = strValue[1];
                        }
                        break;
                    case "status":
                        {
                        }
                        break;
                    case "relyingparty":
                        {
                            relyingParty = strValue[1];
                        }
                        break;
                    default:
                        break;
                }
            }

            switch (message)   // message is case sensitive
            {
                case "hashchange":
                    {

                    }
                    break;
                case "authRequest":
                    {
                        // A token is requested only while the browser is on the terms origin and a
                        // relying party was named.
                        if (!IsTermsOriginLoaded () || string.IsNullOrEmpty (relyingParty))
                        {
                            break;
                        }

                        MainViewModel.Instance.AuthenticationHelper.GetXToken(datacontext.Token, relyingParty, "live.xbox.com", "RETAIL",
                            (bool xstsLicensingSuccess, XASTokenResponse xstsLicensingTokenResponse, string userTokenError) =>
                            {
                                // The origin is checked again in the callback because the browser
                                // may have navigated elsewhere while the token was being fetched.
                                if (xstsLicensingSuccess && IsTermsOriginLoaded ())
                                {
                                    // Builds a JSON reply whose auth field has the form 'XBL3.0
                                    // x=<Uhs claim>;<token>', with every field escaped for the
                                    // JSON string.
                                    string webResponse = string.Format("{{ \"message\": \"authResponse\", \"relyingParty\": \"{0}\", \"auth\": \"XBL3.0 x={1};{2}\", \"flowId\": \"{3}\" }}",
                                                    EscapeScriptString (relyingParty), EscapeScriptString (xstsLicensingTokenResponse.DisplayClaims.Xui[0].Uhs), EscapeScriptString (xstsLicensingTokenResponse.Token), EscapeScriptString (_flowId));

                                    // The JSON is escaped again for the single-quoted script
                                    // literal and posted with the terms origin as target, so a
                                    // document from another origin does not receive it.
                                    string invokeScriptStr = string.Format("var frame = window.postMessage('{0}', '{1}');", EscapeScriptString (webResponse), TermsOrigin);
                                    string[] invokeScript = new string[] { invokeScriptStr };

                                    BrowserControl.InvokeScript("eval", invokeScript);
                                }
                            });
                    }
                    break;
                case "error":
                    {
                        MessageBox.Show ("There was an error!");
                    }
                    break;
                case "done":
                    {
                        // Set before navigating back so OnNavigatedFrom keeps the login.
                        isTermsAcceptedSuccess = true;

                        MainViewModel.Instance.AuthenticationHelper.IsTOSTried = true;
                        MainViewModel.Instance.AuthenticationHelper.LoginAndGetTicket (() => PurchaseHistoryHelper.LoadPurchaseHistory());

                        CloseDialog();
                    }
                    break;
                default:
                    break;
            }

            // Busy is cleared after every message, including unknown ones; the authRequest reply
            // arrives later in its callback.
            datacontext.IsBusy = false;
        }

        protected override void OnNavigatedFrom (NavigationEventArgs args, bool isBack)
        {
            SystemTray.IsVisible = true;

            if (datacontext != null)
            {
                datacontext.IsBusy = false;
            }

            // Clearing Source unloads the page whichever way the user leaves.
            BrowserControl.Source = null;

            if (isBack)
            {
                // Leaving backwards without a done message logs out and lets the terms be tried
                // again.
                if (!isTermsAcceptedSuccess)
                {
                    MainViewModel.Instance.AuthenticationHelper.LogoutAndGetTicket();
                    MainViewModel.Instance.AuthenticationHelper.IsTOSTried = false;
                }

                // Both flags reset so the next visit posts the form again.
                isTermsAcceptedSuccess = false;
                isWebBlendLoaded = false;
            }

            BrowserControl.Navigating -= BrowserControl_Navigating;
            BrowserControl.Navigated -= BrowserControl_Navigated;
            BrowserControl.ScriptNotify -= BrowserControl_ScriptNotify;
            BrowserControl.LoadCompleted -= BrowserControl_LoadCompleted;
            BrowserControl.NavigationFailed -= BrowserControl_NavigationFailed;
        }

        private void BeginTOS ()
        {
            // Offer is sent empty; FlowId ties this post to the later authResponse replies.
            string postBody = string.Format("Offer={0}&FlowId={1}&Culture=en-US&Aumid=Xbox_Video_Phone_V1_App&client=Phone", string.Empty, _flowId);
            Byte[] postBytes = Encoding.UTF8.GetBytes (postBody);
            string headers = "Content-Type: application/x-www-form-urlencoded;";

            // Navigate with a body and headers issues a POST of the form data.
            BrowserControl.Navigate (new Uri ("https://start.ui.xboxlive.com/AcceptTou?client=Phone"), postBytes, headers);
        }

        private void CloseDialog ()
        {
            UIHelper.HandleBackNavigation ();
        }

        private bool IsTermsOriginLoaded ()
        {
            Uri source = BrowserControl.Source;
            // GetLeftPart(Authority) yields scheme, host and any non-default port, so a different
            // scheme or port fails the case-insensitive match.
            return source != null && source.IsAbsoluteUri
                && string.Equals (source.GetLeftPart (UriPartial.Authority), TermsOrigin, StringComparison.OrdinalIgnoreCase);
        }

        private static string EscapeScriptString (string value)
        {
            if (string.IsNullOrEmpty (value))
            {
                return string.Empty;
            }

            StringBuilder builder = new StringBuilder (value.Length);
            foreach (char c in value)
            {
                if (c < 0x20 || c == 0x7F || c == '\\' || c == '"' || c == '\'' || c == '<' || c == '>' || c == '&' || c == '\u2028' || c == '\u2029')
                {
                    builder.Append ("\\u").Append (((int)c).ToString ("x4"));
                }
                else
                {
                    builder.Append (c);
                }
            }

            return builder.ToString ();
        }
    }
}
