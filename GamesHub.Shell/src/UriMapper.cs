namespace GamesHub.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Web;
    using System.Windows.Navigation;
    using GamesHub.Contracts;
    using GamesHub.ViewModel;
    using Toolkit.Common;

    /// <summary>
    /// Url mapping for Xbox Live Dashboard
    /// </summary>
    public class UriMapper : UriMapperBase
    {
        /// <summary>
        /// Component name
        /// </summary>
        private const string ComponentName = "UriMapper";
        
        /// <summary>
        /// XBLaunch protocol for SmartGlass requests from XboxSmartGlass
        /// </summary>
        private const string XblsProtocol = "xbls:";

        /// <summary>
        /// GamesHub protocol for launch requests from XboxSmartGlass
        /// </summary>
        private const string GamesHubProtocol = "xboxgames:";

        /// <summary>
        /// Query parameter for the encoded url
        /// </summary>
        private const string EncodedUrlParam = "encodedLaunchUri";

        /// <summary>
        /// Query param for the gamertag of the profile to be shown
        /// </summary>
        private const string GamerTagQueryParam = "gamertag";
        
        /// <summary>
        /// Query param for the session ID from the deeplink.
        /// </summary>
        private const string SessionIdQueryParam = "sessionId";

        /// <summary>
        /// Query param for the game ID from the deeplink.
        /// </summary>
        private const string GameIdQueryParam = "gameId";

        /// <summary>
        /// Query param for the product ID from the deeplink.
        /// </summary>
        private const string ProductIdQueryParam = "productId";

        /// <summary>
        /// GamesHub Uri for Title ID (either protocol)
        /// </summary>
        private const string TitleIdQueryParam = "titleId";

        /// <summary>
        /// GamesHub Uri for Gamer Card
        /// </summary>
        private const string GamerCardPrefix = "/gamercard";

        /// <summary>
        /// GamesHub Uri for invite to a game
        /// </summary>
        private const string InvitePrefix = "/invite";

        /// <summary>
        /// GamesHub Uri for Xbox Live Messages
        /// </summary>
        private const string MessagesPrefix = "/messages";

        /// <summary>
        /// Xbox Live Dashboard Url fragment
        /// </summary>
        private const string ProtocolPrefix = "/Protocol";

        /// <summary>
        /// Xbox Live Game Url fragment
        /// </summary>
        private const string GamePrefix = "/game";

        /// <summary>
        /// Xbox Live Session Url fragment
        /// </summary>
        private const string SessionPrefix = "/session";

        /// <summary>
        /// A delay for all app launch scenarios to give time for the receiving app to come up
        /// </summary>
        private const int AppLaunchDelayBeforeExit = 800;

        /// <summary>
        /// Expected length of a GUID in string representation.
        /// </summary>
        private const int DefaultGuidLength = 36;

        /// <summary>
        /// The Query string identifier in a URL
        /// </summary>
        private const char QueryStringIdentifier = '?';

        /// <summary>
        /// The Query string separator in a URL
        /// </summary>
        private const char QueryStringSeparator = '&';

        /// <summary>
        /// The Query string param and value separator in a URL
        /// </summary>
        private const char ParamSeparator = '=';

        /// <summary>
        /// Maps a Deeplink to the correct app flow
        /// </summary>
        /// <param name="uri">Url to map</param>
        /// <returns>Mapped Url</returns>
        public override Uri MapUri(Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            // While in Kids Corner every incoming link, even a plain page link, goes to the error
            // page.
            if (Container.Instance.AppInfo().InKidsCorner)
            {
                return PageUri.KidsCornerError;
            }

            string decodedUrl = uri.ToString();

            // If the Uri doesn't start with /Protocol, then we don't need to
            // handle it specially.
            if (!decodedUrl.StartsWith(ProtocolPrefix, StringComparison.OrdinalIgnoreCase))
            {
                return uri;
            }

            // After decoding, the launch URI's own query string joins the outer one, which is why
            // GetUriParameters takes everything after encodedLaunchUri as that parameter's value.
            decodedUrl = HttpUtility.UrlDecode(decodedUrl);

            Dictionary<string, string> queryParams = GetUriParameters(decodedUrl);

            if (!queryParams.ContainsKey(EncodedUrlParam))
            {
                return PageUri.Main;
            }

            string encodedLaunchUri = queryParams[EncodedUrlParam];

            bool isSmartGlassProtocol = encodedLaunchUri.StartsWith(GamesHubProtocol, StringComparison.OrdinalIgnoreCase);
            bool isXblsProtocol = encodedLaunchUri.StartsWith(XblsProtocol, StringComparison.OrdinalIgnoreCase);

            // Unknown Protocol, return app main page
            if (!isSmartGlassProtocol && !isXblsProtocol)
            {
                return PageUri.Main;
            }

            Dictionary<string, string> launchUriQueryParams = Toolkit.Common.HtmlUtility.GetQueryParams(encodedLaunchUri, true);

            Uri retVal = null;

            // The messages, profile and invite routes are honored only for the xboxgames: scheme;
            // under xbls: those paths fall through to the game and session checks.
            if (encodedLaunchUri.Contains(UriMapper.MessagesPrefix) && isSmartGlassProtocol)
            {
                retVal = SetupForMessages();
            }
            else if (encodedLaunchUri.Contains(UriMapper.GamerCardPrefix) && isSmartGlassProtocol)
            {
                retVal = SetupForProfile(launchUriQueryParams);
            }
            else if (encodedLaunchUri.Contains(UriMapper.InvitePrefix) && isSmartGlassProtocol)
            {
                retVal = SetupForInvite(launchUriQueryParams);
            }
            else
            {
                // Contains matches anywhere in the string, so a link with both "/game" and
                // "/session" is handled as a game launch, the earlier check.
                if (encodedLaunchUri.Contains(UriMapper.GamePrefix))
                {
                    if (isXblsProtocol)
                    {
                        TryLaunchGame(launchUriQueryParams);
                        // The launch runs as an async void call and is not awaited; the main page
                        // is returned at once while the launch, delay and exit go on in the
                        // background.
                        return PageUri.Main;
                    }
                }

                if (encodedLaunchUri.Contains(UriMapper.SessionPrefix))
                {
                    if (isXblsProtocol)
                    {
                        TryLaunchGameSession(launchUriQueryParams);
                        return PageUri.Main;
                    }
                }
            }

            if (retVal != null)
            {
                return retVal;
            }

            return PageUri.Main;
        }

        /// <summary>
        /// Parses a uri and extracts query parameters. The Uri passed in must contain the query string embedded within it.
        /// Duplicate query string keys in the uri may result in only a single key/value pair being parsed into the dictionary
        /// </summary>
        /// <param name="uriToParse">the uri to extract query param keys/values from</param>
        /// <returns>Populated dictionary object containing query param keys and values</returns>
        private static Dictionary<string, string> GetUriParameters(string uriToParse)
        {            
            Dictionary<string, string> uriParameters = new Dictionary<string, string>();
            
            if (!string.IsNullOrEmpty(uriToParse))
            {
                int queryStringLocation = uriToParse.IndexOf(QueryStringIdentifier);

                if (queryStringLocation >= 0)
                {
                    string[] queryParams = uriToParse.Substring(queryStringLocation + 1).Split(
                                               new char[] { QueryStringSeparator }, 
                                               StringSplitOptions.RemoveEmptyEntries);
                    if (queryParams != null && queryParams.Length > 0)
                    {
                        foreach (string param in queryParams)
                        {
                            if (!string.IsNullOrEmpty(param))
                            {
                                int firstEqualsIndex = param.IndexOf(ParamSeparator);
                                if (firstEqualsIndex >= 0)
                                {
                                    string paramName      = param.Substring(0, firstEqualsIndex);
                                    // The length is the part after the first '=', so for "a=b=c"
                                    // the value is "b=c".
                                    string paramValueTemp = param.Substring(firstEqualsIndex + 1, param.Length - (paramName.Length + 1));

                                    // The only parameter which requires special handling is the EncodedUrlParam. This is due to the fact
                                    // the SmartGlass client will include query parameters in the encoded uri and if we simply parse the value
                                    // out of the param string based on position in the uri (which is what we're doing), we would only get
                                    // an empty string for the EncodedUrlParam value if it was placed on the uri as the last query parameter
                                    // which is typically the case.
                                    if (string.Equals(paramName, EncodedUrlParam, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Get the index of the paramValue in the uri.
                                        int paramValueStartLocation = uriToParse.IndexOf(paramValueTemp, StringComparison.Ordinal);
                                        
                                        // Get the url encoded remainder of the uri which consists of the entire EncodedUrlParam value,
                                        // including all query strings associated with it.
                                        string encodedUrlRemainder = uriToParse.Substring(paramValueStartLocation);
                                        
                                        // Add it to our dictionary entry
                                        uriParameters.Add(paramName, encodedUrlRemainder);

                                        // We don't care about any other query params. They are nested into the EncodedUrlParam value
                                        // and will be properly parsed out later.
                                        break;
                                    }
                                    else
                                    {
                                        uriParameters.Add(paramName, paramValueTemp);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return uriParameters;
        }

        /// <summary>
        /// Setup an invite page.
        /// </summary>
        /// <param name="queryParams">query params from deeplink</param>
        /// <returns>The Uri to navigate to.</returns>
        private static Uri SetupForInvite(Dictionary<string, string> queryParams)
        {
            Guid guid;
            
            if (queryParams != null &&
                queryParams.ContainsKey(UriMapper.SessionIdQueryParam) &&
                queryParams.ContainsKey(UriMapper.GameIdQueryParam) &&
                queryParams.ContainsKey(UriMapper.ProductIdQueryParam) &&
                TryParseGuid(queryParams[UriMapper.ProductIdQueryParam], out guid))
            {
                try
                {
                    Container.Instance.Conductor().MappedUriDataContext = new GameInvitationSendPageViewModel(
                        guid,
                        queryParams[UriMapper.GameIdQueryParam],
                        queryParams[UriMapper.SessionIdQueryParam]);

                    return PageUri.GameInvitationSend;
                }
                catch (ArgumentException)
                {
                    return null;
                }
            }

            return null;
        }

        /// <summary>
        /// Setup a messages page.
        /// </summary>
        /// <returns>The Uri to navigate to.</returns>
        private static Uri SetupForMessages()
        {
            // Index 0 selects the first pivot of the friends summary page.
            Container.Instance.Conductor().MappedUriDataContext = new FriendsSummaryPageViewModel(0);
            return PageUri.FriendsSummary;
        }

        /// <summary>
        /// Setup a profile page.
        /// </summary>
        /// <param name="queryParams">query params from deeplink</param>
        /// <returns>The Uri to navigate to.</returns>
        private static Uri SetupForProfile(Dictionary<string, string> queryParams)
        {
            if (queryParams != null && queryParams.ContainsKey(UriMapper.GamerTagQueryParam))
            {
                try
                {
                    string gamerTag = HttpUtility.UrlDecode(queryParams[UriMapper.GamerTagQueryParam]);
                    Container.Instance.Conductor().MappedUriDataContext = new ProfileLoadPageViewModel(gamerTag);
                    return PageUri.ProfileLoad;
                }
                catch (ArgumentNullException)
                {
                    return null;
                }
            }

            // With no gamertag, the user's own profile opens on pivot index 1, the Profile tab in
            // ProfilePivotIndex.
            Container.Instance.Conductor().MappedUriDataContext = new ProfilePageViewModel(1);
            return PageUri.Profile;
        }

        /// <summary>
        /// Launch an app based on attempting to launch a /game url.
        /// </summary>
        /// <param name="queryParams">query params from deeplink</param>
        private static async void TryLaunchGame(Dictionary<string, string> queryParams)
        { 
            uint titleId = 0;
            if (queryParams != null &&
                queryParams.ContainsKey(UriMapper.TitleIdQueryParam) &&
                uint.TryParse(queryParams[UriMapper.TitleIdQueryParam], out titleId))
            {
                // We will always exit the app afterwards.
                await Container.Instance.Launcher().LaunchApp(titleId, string.Empty);
                // The wait gives the launched app 800 ms to come up before this app exits.
                await Task.Delay(UriMapper.AppLaunchDelayBeforeExit);
            }

            // The app exits even when the title ID is missing or not a valid unsigned number, so a
            // bad game link closes the app without launching anything.
            Container.Instance.AppInfo().ExitApplication();
        }

        /// <summary>
        /// Launch an app based on attempting to launch a /session url.
        /// A session URL will launch a game and join or start an existing or new session, depending on what is available.
        /// </summary>
        /// <param name="queryParams">query params from deeplink</param>
        private static async void TryLaunchGameSession(Dictionary<string, string> queryParams)
        {
            uint titleId = 0;
            string sessionId = string.Empty;
            if (queryParams != null &&
                queryParams.ContainsKey(UriMapper.TitleIdQueryParam) &&
                queryParams.ContainsKey(UriMapper.SessionIdQueryParam) &&
                uint.TryParse(queryParams[UriMapper.TitleIdQueryParam], out titleId))
            {
                // We will always exit the app afterwards.
                sessionId = UriMapper.SessionIdQueryParam + UriMapper.ParamSeparator + queryParams[UriMapper.SessionIdQueryParam];
                await Container.Instance.Launcher().LaunchApp(titleId, sessionId);
                await Task.Delay(UriMapper.AppLaunchDelayBeforeExit);
            }

            // As with game links, a session link missing either parameter still closes the app.
            Container.Instance.AppInfo().ExitApplication();
        }

        /// <summary>
        /// Try parsing a GUID from a string. If the string length is greater than the default
        /// GUID length, it will attempt to decode the string before parsing it.
        /// </summary>
        /// <param name="guidString">string which may or may not be url encoded</param>
        /// <param name="appId">the resulting GUID, or default(GUID) if failed</param>
        /// <returns>true if it could be parsed, otherwise false</returns>
        private static bool TryParseGuid(string guidString, out Guid appId)
        {
            // Only strings longer than the 36 characters of a hyphenated GUID are decoded, on the
            // assumption that extra length comes from percent escapes. A null string throws here.
            if (guidString.Length > UriMapper.DefaultGuidLength)
            {
                guidString = HttpUtility.UrlDecode(guidString);
            }

            return Guid.TryParse(guidString, out appId);
        }        
    }
}
