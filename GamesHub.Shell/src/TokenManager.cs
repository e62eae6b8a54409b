/*
 * Supplies the account status and security tokens by calling a native interop layer and the
 * platform's online-ID authenticator. AccountStatus turns the native authentication status code
 * into an XboxAccountStatus value and saves that value's name in isolated storage; when the
 * network is unreachable, it returns the last saved status instead. IsXboxAccountSetUpAndSignedIn
 * reads AccountStatus, so each read repeats the native query and the cache write. GetToken waits
 * for the initialization manager's GameFoundationReady task before asking the interop layer for a
 * token, while GetMsaTicket goes straight to the authenticator. Failures inside these calls are
 * caught and come back as Unknown, as a ModelException, or as null, depending on the member.
 */
namespace GamesHub.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Reflection;
    using System.Security;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHubNative;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit.Common;
    using Windows.Security.Authentication.OnlineId;

    /// <summary>
    /// <para>Class defining an object that manages security tokens for the user's account.</para>
    /// </summary>
    public class TokenManager : ITokenManager
    {
        /// <summary>
        /// A value indicating whether the use test token.
        /// </summary>
        public static bool UseTestToken
        {
            // Decides which branch GetToken takes: false means real tokens from the interop layer,
            // and true means tokens read from embedded text resources.
            get { return false; }
        }

        /// <summary>
        /// The name of this type for logging purposes.
        /// </summary>
        private const string ComponentName = "TokenManager";

        /// <summary>
        /// The service we target during MSA authentication
        /// </summary>
        private const string MsaService = "kdc.xboxlive.com";

        /// <summary>
        /// The policy we need to use for a successful ticket retrieval
        /// </summary>
        private const string MsaPolicy = "MBI_SSL";

        /// <summary>
        /// Key used for the account stats cache.
        /// </summary>
        private const string StatusCacheKey = "AccountStatusCache";

        /// <summary>
        /// The title ID of the app.
        /// </summary>
        private const uint TitleId = 1481443286; // Hex Value: 584114D6

        /// <summary>
        /// <para>Gets the account status.</para>
        /// </summary>
        /// <value><placeholder>The account status.</placeholder></value>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all")]
        public XboxAccountStatus AccountStatus
        {
            // Computed on every read, with no field holding the result: each access calls the
            // native status query and, unless the cached value was used, rewrites the cache.
            get
            {
                uint status;
                XboxAccountStatus accountStatus;
                // Set only when the network-unreachable branch reads the cache successfully, so
                // that the cached value is not written back as if it were fresh.
                var usedCachedResult = false;

                try
                {
                    // The native result is cast to uint so that the switch can match codes with
                    // the high bit set, since hex literals such as 0x80153F38 are uint constants
                    // in C#.
                    status = (uint)WindowsPhoneInterop.GetAuthenticationStatus();
                    accountStatus = XboxAccountStatus.Unknown;

                    // Any code not listed falls to the default and yields Unknown.
                    switch (status)
                    {
                        case 0x0: // S_OK
                            accountStatus = XboxAccountStatus.Active;
                            break;
                        case 0x80153F38:
                            accountStatus = XboxAccountStatus.Offline;
                            break;
                        case 0x805AB10E:
                            accountStatus = XboxAccountStatus.InsufficentPrivlieges;
                            break;
                        case 0x80153F39:
                            accountStatus = XboxAccountStatus.AccountRestricted;
                            break;
                        case 0x80153F3A:
                            accountStatus = XboxAccountStatus.AccountSuspended;
                            break;
                        case 0x80153F40:
                            accountStatus = XboxAccountStatus.MustSetUpXboxAccount;
                            break;
                        case 0x80153F41:
                            accountStatus = XboxAccountStatus.TermsOfUseRequired;
                            break;
                        case 0x8015190D:
                            accountStatus = XboxAccountStatus.InsufficentBuffer;
                            break;
                        case 0x80151200:
                            accountStatus = XboxAccountStatus.Developer;
                            break;
                        case 0x805A0191:
                            accountStatus = XboxAccountStatus.AppNotRegistered;
                            break;
                        case 0x800704CF: // ERROR_NETWORK_UNREACHABLE, use the cached result.
                            try
                            {
                                // Reads the status name saved by an earlier query; if none was
                                // saved, the default is the name of Unknown, so an offline read
                                // before any saved status reports Unknown.
                                string statusCache = Toolkit.Common.ContainerExtensions.IsolatedStorageManager(Container.Instance).TryGetSetting<string>(StatusCacheKey, XboxAccountStatus.Unknown.ToString());
                                // Enum.Parse throws if the stored text names no member of the
                                // enum, and the catch below maps that to Unknown.
                                accountStatus = (XboxAccountStatus)Enum.Parse(typeof(XboxAccountStatus), statusCache);
                                usedCachedResult = true;
                            }
                            catch
                            {
                                accountStatus = XboxAccountStatus.Unknown;
                            }
                            
                            break;
                        case 0x80070525: // ERROR_NO_SUCH_USER
                            accountStatus = XboxAccountStatus.SignedOut;
                            break;
                        case 0x80670000:
                            accountStatus = XboxAccountStatus.AccessDenied;
                            break;
                        case 0x80860006:
                            accountStatus = XboxAccountStatus.InvalidData;
                            break;
                        case 0x805AB401:
                            accountStatus = XboxAccountStatus.XboxLiveArcadeNotInstalled;
                            break;
                        case 0x805AB402:
                            accountStatus = XboxAccountStatus.OutOfMemory;
                            break;
                        default:
                            accountStatus = XboxAccountStatus.Unknown;
                            break;
                    }

                    // Every status derived from a native code is saved, including Unknown from an
                    // unlisted code. For example, an unlisted code stores Unknown, and a later
                    // unreachable-network read then returns Unknown rather than any earlier
                    // status.
                    if (!usedCachedResult)
                    {
                        try
                        {
                            // A failed save is ignored so that the status already computed is
                            // still returned.
                            Toolkit.Common.ContainerExtensions.IsolatedStorageManager(Container.Instance).SaveSetting<string>(StatusCacheKey, accountStatus.ToString());
                        }
                        catch (Exception)
                        {                            
                        }
                    }                    
                }
                catch (Exception)
                {
                    // Any exception from the native call or the cache access yields Unknown
                    // instead of reaching the caller.
                    accountStatus = XboxAccountStatus.Unknown;
                }

                return accountStatus;
            }
        }

        /// <summary>
        /// <para>Gets a value indicating whether this instance is xbox account set up and signed in.</para>
        /// </summary>
        /// <value><placeholder>
        /// <c>true</c> if this instance is xbox account set up and signed in; otherwise, <c>false</c>.</placeholder></value>
        public bool IsXboxAccountSetUpAndSignedIn
        {
            // Only Active counts as signed in, and this includes an Active status taken from the
            // cache while the network is unreachable.
            get { return this.AccountStatus == XboxAccountStatus.Active; }
        }        

        /// <summary>
        /// <para>Initializes this instance.</para>
        /// </summary>
        public void Initialize()
        {
        }       

        /// <summary>
        /// <para>Refreshes this instance.</para>
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        ///  <para>Gets the token asynchronous.</para>
        ///</summary>
        ///<param name="tokenType"><para>The type of token to get.</para></param>
        /// <returns><placeholder>The waitable <see cref="Task" />.</placeholder></returns>
        public async Task<string> GetToken(TokenType tokenType)
        {
            // The test branch returns the resource text as read, without the empty check or the
            // null-character removal applied below.
            if (!UseTestToken)
            {
                string token = string.Empty;

                // Token requests wait on the GameFoundationReady task, so this call does not
                // complete until that task does.
                await GamesHub.Contracts.ContainerExtensions.InitializationManager(Container.Instance).GameFoundationReady;

                try
                {
                    // The two partner tokens are requested asynchronously for different scopes,
                    // while the security ticket is read synchronously.
                    switch (tokenType)
                    {
                        case TokenType.XboxLiveAvatarToken:
                            token = await WindowsPhoneInterop.GetPartnerTokenAsync("http://xboxlive.com/avatar");
                            break;
                        case TokenType.XboxLiveUserDataToken:
                            token = await WindowsPhoneInterop.GetPartnerTokenAsync("http://xboxlive.com/userdata");
                            break;
                        case TokenType.XboxLiveUserSecurityTicket:
                            token = WindowsPhoneInterop.GetUserSecurityTicket();
                            break;
                        default:
                            // This is thrown inside the try, so the catch below absorbs it and the
                            // caller sees the TokenError ModelException instead of an
                            // ArgumentException.
                            throw new ArgumentException("Unknown token type specified", "tokenType");
                    }
                }
                catch (Exception)
                {
                }

                // A null, empty or whitespace token and any exception caught above all end here as
                // the same TokenError ModelException.
                if (String.IsNullOrWhiteSpace(token))
                {
                    throw new ModelException(GamesHubErrorCode.TokenError, "Token error");
                }

                // Every null character is removed, so a native value that ends in one is returned
                // without it.
                token = token.Replace("\0", string.Empty);

                return token;
            }
            else
            {
                if (tokenType == TokenType.XboxLiveUserSecurityTicket)
                {
                    return await TokenManager.GetTestUserSecurityTicket();
                }
                else
                {
                    return await TokenManager.GetTestToken();
                }
            }
        }

        /// <summary>
        /// Retrieves an Microsoft Account Service security ticket for Xbox Live services
        /// </summary>
        /// <returns>The MSA security ticket</returns>
        public async Task<string> GetMsaTicket(bool retypeCredentials = false)
        {
            // A new authenticator and a one-element request list are built on each call, and only
            // the first ticket in the result is used.
            OnlineIdAuthenticator authenticator = new OnlineIdAuthenticator();
            List<OnlineIdServiceTicketRequest> ticketRequestParams = new List<OnlineIdServiceTicketRequest>();
            ticketRequestParams.Add(new OnlineIdServiceTicketRequest(TokenManager.MsaService, TokenManager.MsaPolicy));

            try
            {
                // retypeCredentials forces the credential prompt; otherwise the user is prompted
                // only if needed.
                UserIdentity identity = await authenticator.AuthenticateUserAsync(ticketRequestParams, retypeCredentials ? CredentialPromptType.RetypeCredentials : CredentialPromptType.PromptIfNeeded);
                // Each link is checked before indexing, so a missing identity, a null or empty
                // ticket list, or an empty first ticket all fall through to null.
                if (identity != null && identity.Tickets != null && identity.Tickets.Count > 0 && !String.IsNullOrEmpty(identity.Tickets[0].Value))
                {
                    return identity.Tickets[0].Value;
                }
            }
            catch (System.Exception)
            {
            }

            // Callers get null both when authentication throws and when no usable ticket came
            // back, so they cannot tell the two cases apart.
            return null;
        }

        #region Test Token Methods

        /// <summary>
        /// <para>Gets a fake token.</para>
        /// </summary>
        /// <returns><para>The token.</para></returns>
        private static async Task<string> GetTestToken()
        {
            // The resource name must match the embedded file's manifest name exactly. If it does
            // not, GetManifestResourceStream returns null and the StreamReader constructor throws.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GamesHub.Shell.Managers.TestToken.txt"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return await reader.ReadToEndAsync();
                }
            }
        }

        /// <summary>
        /// <para>Gets a fake user security ticket.</para>
        /// </summary>
        /// <returns><para>The user security ticket.</para></returns>
        private static async Task<string> GetTestUserSecurityTicket()
        {
            // Same pattern as GetTestToken, but it reads a separate resource that is used only for
            // the security ticket token type.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream("GamesHub.Shell.Managers.TestUserSecurityTicket.txt"))
            {
                using (StreamReader reader = new StreamReader(stream))
                {
                    return await reader.ReadToEndAsync();
                }
            }
        }

        #endregion
    }
}
