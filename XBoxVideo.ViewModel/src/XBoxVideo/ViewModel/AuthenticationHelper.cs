/*
 * Signs a user in with a Microsoft account web login and turns the resulting ticket into Xbox Live
 * tokens, which are stored on a User and published through MainViewModel. Authenticate chains the
 * steps through callbacks. GetMSATicket gets the service ticket, GetXToken exchanges it (via
 * GetUToken) for an XSTS token for xboxlive.com, GetUserProfile reads the locale with that token,
 * and a second GetXToken call fetches a licensing token. The user, IsAuthenticated, the callback
 * and LoginWithTokensCompleted are delivered only when every step succeeds, and each failure path
 * clears IsSigningIn. RefreshUserTokens repeats only the two XSTS exchanges, and the authenticator
 * field lets OnBackKeyPress close a login window that GetMSATicket opened.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrataLio.Phone.Controls;
using System.Threading.Tasks;
using System.Security.Authentication.OnlineId;
using BrataLio.ViewModel;
using Microsoft.Phone.Tasks;
using System.Net;
using System.Windows;
using Newtonsoft.Json;
using System.Web;

namespace XBoxVideo.ViewModel
{
    public class AuthenticationHelper
    {

        /// <summary>
        /// Built up step by step inside Authenticate's nested callbacks. GetUserProfile reads this
        /// field's XSTS token and writes its Locale, so it may run only after XSTSToken_MMP has
        /// been set.
        /// </summary>
        private User authenticatedUser;
        /// <summary>
        /// Replaced on every GetMSATicket call and kept afterwards, so OnBackKeyPress reaches the
        /// most recent login window; null until the first sign-in attempt.
        /// </summary>
        private OnlineIdAuthenticator authenticator;

        /// <summary>
        /// Raised by both Authenticate and RefreshUserTokens after the optional callback, carrying
        /// the same User just stored in MainViewModel.
        /// </summary>
        public event EventHandler<LoginEventArgs> LoginWithTokensCompleted;
        /// <summary>
        /// Relays the broker's open/closed state with a null sender.
        /// </summary>
        public event EventHandler<AuthenticationWindowEventArgs> OnLoginWindowVisibilityChanged;

        /// <summary>
        /// Only MBI_SSL is used here: its enum name becomes the ticket policy string in
        /// GetMSATicket.
        /// </summary>
        public enum AuthenticationPolicy
        {
            HBI = 0,
            MBI = 1,
            MBI_SSL = 2
        }
        /// <summary>
        /// Expiry times are computed locally rather than read from the token response; a token
        /// received at 10:00 is stamped to expire at 11:00.
        /// </summary>
        private readonly TimeSpan XSTSTokenLifetime = TimeSpan.FromHours(1);

        public bool IsTOSTried { get; set; }

        public EventHandler<LoginEventArgs> RefreshAcessTokenCompleted;

        /// <summary>
        /// When the window closes and the response contains "error" in any letter case, the user is
        /// signed out and IsSigningIn is cleared. The open/closed state is forwarded to subscribers
        /// in every case.
        /// </summary>
        private void WebAuthBroker_OnLoginWindowVisibilityChanged(object sender, LoginWindowEventArgs e)
        {
            if (!e.IsWindowOpened && !string.IsNullOrEmpty(e.Response) && e.Response.ToLower().Contains("error"))
            {
                LogoutAndGetTicket();
                MainViewModel.Instance.IsSigningIn = false;
            }

            if (OnLoginWindowVisibilityChanged != null)
                OnLoginWindowVisibilityChanged(null, new AuthenticationWindowEventArgs(e.IsWindowOpened));
        }

        /// <summary>
        /// Returns true only when it closed an open login window, meaning the back key was
        /// consumed. It returns false when no sign-in has been attempted or the window is already
        /// closed. It also detaches the visibility handler from this authenticator.
        /// </summary>
        public bool OnBackKeyPress()
        {
            bool result = false;

            if (authenticator != null && authenticator.WebAuthBroker.IsWindowOpened)
            {
                authenticator.WebAuthBroker.OnBackNavigation();
                MainViewModel.Instance.IsSigningIn = false;
                result = true;

                authenticator.WebAuthBroker.OnLoginWindowVisibilityChanged -= WebAuthBroker_OnLoginWindowVisibilityChanged;
            }

            return result;
        }

        /// <summary>
        /// Only signs out through SignOutAll; no ticket is requested.
        /// </summary>
        public async Task LogoutAndGetTicket()
        {
            await SignOutAll();
        }

        /// <summary>
        /// Sets IsSigningIn, then returns as soon as Authenticate has started the chain. Completion
        /// shows up later through the callback, LoginWithTokensCompleted, or IsSigningIn turning
        /// false.
        /// </summary>
        public async Task LoginAndGetTicket(Action callback = null)
        {
            MainViewModel.Instance.IsSigningIn = true;
            Authenticate(callback);
        }

        /// <summary>
        /// Uses its own local authenticator rather than the field, so the login window tracked for
        /// OnBackKeyPress is left untouched.
        /// </summary>
        private async Task SignOutAll()
        {
            var authenticator = new OnlineIdAuthenticator("YOUR_MSA_CLIENT_ID", new WindowsPhoneOnlineIdWebAuthenticationBroker(), OnlineIdEnvironment.Integration);
            await authenticator.SignOutUserAsync(authenticator);
        }

        /// <summary>
        /// The order is required: the profile request is authorized with the first XSTS token, and
        /// the same MSA ticket feeds both XSTS exchanges. A successful ticket creates a new User
        /// that replaces the field's previous value, but MainViewModel receives it only after all
        /// four steps succeed.
        /// </summary>
        public void Authenticate(Action callback = null)
        {
            GetMSATicket((isSuccess, msaTicket, mbiTicket) =>
            {
                if (isSuccess)
                {
                    authenticatedUser = new User();
                    authenticatedUser.MSATicket = msaTicket.Value;
                    // ExpiresIn is read as seconds; for example, "3600" gives an expiry one hour
                    // from now.
                    authenticatedUser.MSAExpiresIn = DateTime.Now.AddSeconds(Convert.ToDouble(msaTicket.ExpiresIn));

                    GetXToken(authenticatedUser.MSATicket, "http://xboxlive.com", "live.xbox.com", "RETAIL",
                        (xstsSuccess, xstsTokenResponse, error) =>
                        {
                            if (xstsSuccess)
                            {
                                // Only the first identity claim supplies the gamertag and XUID.
                                var xuiData = xstsTokenResponse.DisplayClaims.Xui.FirstOrDefault();

                                authenticatedUser.UserName = xuiData.Gamertag;
                                authenticatedUser.XUID = xuiData.Xid;

                                authenticatedUser.XSTSToken_MMP = xstsTokenResponse;
                                // The token is kept both as an object and as serialized JSON text.
                                authenticatedUser.XSTSToken_Response = Serializer.SerializeToJsonString(xstsTokenResponse);
                                authenticatedUser.XSTSTokenExpiresIn = DateTime.Now.Add(XSTSTokenLifetime);

                                GetUserProfile((isProfileSuccess, profileError) =>
                                {
                                    if (isProfileSuccess)
                                    {

                                        // Second exchange with the same MSA ticket, this time for
                                        // the licensing relying party. It runs only after the
                                        // profile succeeds, so a profile failure leaves the user
                                        // without a licensing token.
                                        GetXToken(authenticatedUser.MSATicket, "http://licensing.xboxlive.com", "live.xbox.com", "RETAIL",
                                            (xstsLicensingSuccess, xstsLicensingTokenResponse, userTokenError) =>
                                            {
                                                if (xstsLicensingSuccess)
                                                {
                                                    authenticatedUser.XSTSLicensingToken = xstsLicensingTokenResponse;
                                                    authenticatedUser.XSTSLicensingToken_Response = Serializer.SerializeToJsonString(xstsLicensingTokenResponse);
                                                    authenticatedUser.XSTSLicensingTokenExpiresIn = DateTime.Now.Add(XSTSTokenLifetime);

                                                    MainViewModel.Instance.AuthenticatedUser = authenticatedUser;
                                                    MainViewModel.Instance.IsAuthenticated = true;
                                                    MainViewModel.Instance.IsSigningIn = false;

                                                    // The callback runs after MainViewModel already
                                                    // holds the user and IsAuthenticated is true, and
                                                    // before the event is raised.
                                                    if (callback != null)
                                                        callback();

                                                    if (LoginWithTokensCompleted != null)
                                                        LoginWithTokensCompleted(this, new LoginEventArgs(authenticatedUser));

                                                }
                                                else
                                                {
                                                    MainViewModel.Instance.IsSigningIn = false;
                                                    ExceptionHandler.HandleError_DefaultErrorMessageEnabled(userTokenError);
                                                }

                                            });
                                    }
                                    else
                                    {
                                        MainViewModel.Instance.IsSigningIn = false;
                                        ExceptionHandler.HandleError_DefaultErrorMessageEnabled(profileError);
                                    }
                                });
                            }
                            else
                            {
                                ExceptionHandler.HandleError_DefaultErrorMessageEnabled(error, null, authenticatedUser.MSATicket);
                                // Ended after the handler, so those waiting on the end see whether
                                // it opened the terms page (IsTOSTried).
                                MainViewModel.Instance.IsSigningIn = false;
                            }

                        });
                }
                else
                {
                    // GetMSATicket reports failure without error text, so a generic resource
                    // message is shown instead.
                    MainViewModel.Instance.IsSigningIn = false;
                    MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"));
                }
            });
        }

        /// <summary>
        /// Sends a GET to the current-profile endpoint. The Authorization header is built from the
        /// first claim's Uhs and the XSTS token: a Uhs of "123" and token "abc" give "XBL3.0
        /// x=123;abc". On success it stores the locale and reports (true, null). A parse exception
        /// reports the generic error text.
        /// </summary>
        private void GetUserProfile(Action<bool, string> callback)
        {
            var wrHelper = new WebRequestHelper(RequestMethod.Get);
            wrHelper.PostContentType = ContentType.JSON;
            wrHelper.Request = "https://accounts.xboxlive.com/users/current/profile";
            wrHelper.AcceptHeaderRequired = true;
            wrHelper.Headers = new Dictionary<string, string>();
            wrHelper.Headers.Add("x-xbl-contract-version", "1");
            wrHelper.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", authenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, authenticatedUser.XSTSToken_MMP.Token));
            wrHelper.DownloadFinished += (s, de) =>
            {
                // Success needs both no error text and a non-empty body; an empty body goes to the
                // failure branch with whatever de.Error holds.
                if (string.IsNullOrEmpty(de.Error) && !string.IsNullOrEmpty(de.Result))
                {
                    Newtonsoft.Json.Linq.JObject result = null;

                    try
                    {
                        result = Newtonsoft.Json.Linq.JObject.Parse(de.Result);

                        if (result != null)
                        {
                            authenticatedUser.Locale = result["locale"].JsonValueToString();
                            callback.Invoke(true, null);
                        }
                    }
                    catch (Exception e)
                    {
                        e.Unhandled();
                        callback.Invoke(false, MainViewModel.Instance.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"));
                    }
                }
                else
                {
                    callback.Invoke(false, de.Error);
                }
            };

            wrHelper.CallWebService();
        }

        /// <summary>
        /// Works on the passed user, which shadows the field. It keeps that user's MSA ticket,
        /// gamertag, XUID and locale, and replaces only the two XSTS tokens and their expiry times.
        /// The MSA ticket itself is not renewed here. Failures show the raw error text through
        /// MessageHelper rather than ExceptionHandler.
        /// </summary>
        public void RefreshUserTokens(User authenticatedUser, Action callback)
        {
            MainViewModel.Instance.IsSigningIn = true;

            GetXToken(authenticatedUser.MSATicket, "http://xboxlive.com", "live.xbox.com", "RETAIL",
                        (xstsSuccess, xstsTokenResponse, error) =>
                        {
                            if (xstsSuccess)
                            {
                                authenticatedUser.XSTSToken_MMP = xstsTokenResponse;
                                authenticatedUser.XSTSToken_Response = Serializer.SerializeToJsonString(xstsTokenResponse);
                                authenticatedUser.XSTSTokenExpiresIn = DateTime.Now.Add(XSTSTokenLifetime);

                                GetXToken(authenticatedUser.MSATicket, "http://licensing.xboxlive.com", "live.xbox.com", "RETAIL", (xstsLicensingSuccess, xstsLicensingTokenResponse, userTokenError) =>
                                {
                                    if (xstsLicensingSuccess)
                                    {
                                        authenticatedUser.XSTSLicensingToken = xstsLicensingTokenResponse;
                                        authenticatedUser.XSTSLicensingToken_Response = Serializer.SerializeToJsonString(xstsLicensingTokenResponse);
                                        authenticatedUser.XSTSLicensingTokenExpiresIn = DateTime.Now.Add(XSTSTokenLifetime);

                                        // Only MainViewModel receives the refreshed user; the
                                        // helper's own authenticatedUser field is not reassigned
                                        // here.
                                        MainViewModel.Instance.AuthenticatedUser = authenticatedUser;
                                        MainViewModel.Instance.IsAuthenticated = true;
                                        MainViewModel.Instance.IsSigningIn = false;

                                        if (callback != null)
                                            callback();

                                        if (LoginWithTokensCompleted != null)
                                            LoginWithTokensCompleted(this, new LoginEventArgs(authenticatedUser));
                                    }
                                    else
                                    {
                                        MessageHelper.ShowMessage(userTokenError);
                                        MainViewModel.Instance.IsSigningIn = false;
                                    }

                                });
                            }
                            else
                            {
                                MessageHelper.ShowMessage(error);
                                MainViewModel.Instance.IsSigningIn = false;
                            }

                        });
        }

        /// <summary>
        /// Runs a two-step exchange. GetUToken first trades the RPS ticket for a user token at
        /// auth.xboxlive.com. That user token is then posted to the XSTS authorize endpoint for the
        /// requested relying party and sandbox. siteName is used only in the first step and
        /// sandboxId only in the second. A failure at either step reaches the callback as (false,
        /// null, error), and the XSTS request is skipped if the user token fails.
        /// </summary>
        public void GetXToken(string rpsTicket, string relyingParty, string siteName, string sandboxId, Action<bool, XASTokenResponse, string> callback)
        {
            GetUToken(rpsTicket, "http://auth.xboxlive.com", siteName,
                (isSuccess, uTokenResponse, error) =>
                {
                    if (isSuccess)
                    {
                        // Asks for a JWT and carries exactly one user token, the one just
                        // obtained.
                        var xstsRequest = new XSTSRequest()
                        {
                            RelyingParty = relyingParty,
                            TokenType = "JWT",
                            Properties = new PropertyBag()
                            {
                                UserTokens = new List<string> { uTokenResponse.Token },
                                SandboxId = sandboxId
                            }
                        };

                        var wrHelper = new WebRequestHelper(RequestMethod.Post);
                        wrHelper.PostContentType = ContentType.JSON;
                        wrHelper.AcceptHeaderRequired = true;
                        wrHelper.Request = "https://xsts.auth.xboxlive.com/xsts/authorize";
                        wrHelper.Headers = new Dictionary<string, string>();
                        wrHelper.Headers.Add("x-xbl-contract-version", "1");
                        wrHelper.Headers.Add("X-XBL-build-version", "current");
                        wrHelper.PostData = Serializer.SerializeToJsonString(xstsRequest);
                        wrHelper.DownloadFinished += (s, de) =>
                        {
                            // Uses the same success test as GetUToken: no error text and a
                            // non-empty body.
                            if (string.IsNullOrEmpty(de.Error) && !string.IsNullOrEmpty(de.Result))
                                callback.Invoke(true, Serializer.DeserializeJson<XASTokenResponse>(de.Result), null);
                            else
                                callback.Invoke(false, null, de.Error);
                        };
                        wrHelper.CallWebService();
                    }
                    else
                    {
                        callback.Invoke(false, null, error);
                    }
                });
        }

        /// <summary>
        /// Each call creates and stores a fresh authenticator, attaches the window handler only for
        /// the duration of the login, and requests one ticket for "live.xbox.com". Every callback
        /// invocation passes null as the third argument.
        /// </summary>
        private async Task GetMSATicket(Action<bool, OnlineIdServiceTicket, OnlineIdServiceTicket> callback = null)
        {
            authenticator = new OnlineIdAuthenticator("YOUR_MSA_CLIENT_ID", new WindowsPhoneOnlineIdWebAuthenticationBroker(), OnlineIdEnvironment.Integration);

            authenticator.WebAuthBroker.OnLoginWindowVisibilityChanged += WebAuthBroker_OnLoginWindowVisibilityChanged;
            // The policy string comes from the enum member's name, so renaming MBI_SSL would
            // change the requested policy.
            var request = new OnlineIdServiceTicketRequest("live.xbox.com", AuthenticationPolicy.MBI_SSL.ToString(), false);

            UserIdentity userIdentity = null;
            try
            {
                userIdentity = await authenticator.AuthenticateUserAsync(new OnlineIdServiceTicketRequest[] { request });
            }
            catch (Exception e)
            {
                // A wrong password or unknown account, a cancelled window or no network: the
                // sign-in fails like a missing ticket.
                e.Unhandled();
            }

            // Reached after both success and a caught exception, so the handler stays attached
            // only while the login is in progress.
            authenticator.WebAuthBroker.OnLoginWindowVisibilityChanged -= WebAuthBroker_OnLoginWindowVisibilityChanged;

            if (userIdentity != null)
            {
                // FirstOrDefault returns null when no ticket matches this service, which fails
                // the sign-in like a missing ticket value.
                var xboxTicket = userIdentity.Tickets.FirstOrDefault(t => t.Request.Service == "live.xbox.com");

                if (xboxTicket != null && xboxTicket.Value != null)
                    callback.Invoke(true, xboxTicket, null);
                else
                    callback.Invoke(false, null, null);
            }
            else
            {
                callback.Invoke(false, null, null);
            }

        }

        /// <summary>
        /// Requests a JWT using the RPS auth method. The ticket gets a "t=" prefix unless it
        /// already has one: "abc" becomes "t=abc", while "t=abc" is left as is. GetXToken always
        /// passes auth.xboxlive.com as the relying party.
        /// </summary>
        private void GetUToken(string msaTicket, string relyingParty, string siteName, Action<bool, XASTokenResponse, string> callback)
        {
            var uTokenRequest = new XASTokenRequest()
            {
                TokenTypeValue = XASTokenType.JWT,
                AuthMethod = XASAuthMethod.RPS,
                RelyingParty = relyingParty,
                SiteName = siteName,
                RpsTicket = msaTicket.StartsWith("t=") ? msaTicket : "t=" + msaTicket
            };

            var wrHelper = new WebRequestHelper(RequestMethod.Post);
            wrHelper.PostContentType = ContentType.JSON;
            wrHelper.AcceptHeaderRequired = true;
            wrHelper.Request = "https://user.auth.xboxlive.com/user/authenticate";
            wrHelper.Headers = new Dictionary<string, string>();
            wrHelper.Headers.Add("x-xbl-contract-version", "1");
            wrHelper.PostData = Serializer.SerializeToJsonString(uTokenRequest);
            wrHelper.DownloadFinished += (s, de) =>
            {
                if (string.IsNullOrEmpty(de.Error) && !string.IsNullOrEmpty(de.Result))
                    callback.Invoke(true, Serializer.DeserializeJson<XASTokenResponse>(de.Result), null);
                else
                    callback.Invoke(false, null, de.Error);
            };
            wrHelper.CallWebService();
        }

        /// <summary>
        /// Starts sign-out without awaiting it, then shows the provisioning message. The action
        /// handed to MessageHelper opens the system browser at a Microsoft account login URL. That
        /// URL's wreply goes through the Xbox cookie page on to account creation.
        /// </summary>
        public void CreateAccountProvisioning()
        {
            MainViewModel.Instance.AuthenticationHelper.LogoutAndGetTicket();
            MessageHelper.ShowMessage(MainViewModel.Instance.GetStringResource("WP8_VIDEO_AccountProvisioningErrorMessage"), MainViewModel.Instance.GetStringResource("WP8_VIDEO_AccountProvisioningHeader"),
                () =>
                {
                    // The account-creation URL is encoded into rru here, and this whole URL is
                    // encoded again into wreply below, so the innermost URL ends up encoded twice.
                    string setCookieUrl = string.Format("https://live.xbox.com:443/xweb/live/passport/setCookies.ashx?rru={0}", HttpUtility.UrlEncode("https://live.xbox.com/Flows/AccountCreation/AccountInformation.aspx"));
                    string createAccountUrl = string.Format("https://login.live.com/login.srf?wa=wsignin1.0&rpsnv=11&ct=1386198827&rver=6.4.6456.0&wp=MBI_SSL&wreply={0}", HttpUtility.UrlEncode(setCookieUrl));

                    WebBrowserTask web = new WebBrowserTask()
                    {
                        Uri = new Uri(createAccountUrl, UriKind.Absolute),
                    };
                    web.Show();
                });
        }

    }
}
