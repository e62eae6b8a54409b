/*
 * Turns each gamer-service operation into an HTTP request and routes it through one of two core
 * methods. Most public methods format an endpoint from a constant template with invariant culture.
 * Reads go through GetElements; writes go through PerformRequest, directly or by way of
 * PostElements and DeleteElements. Both core methods check the locale, raise and then lower the
 * shared network activity count around the call, set the locale on the request, await the service
 * invoker and parse the XML reply into the requested type unless parsing is switched off. A
 * WebException is handed to the error parser and rethrown unchanged.
 */
namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Threading.Tasks;
    using Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Holds no instance state, since every field is a constant. Calls on one instance therefore
    /// share nothing except the services returned by the container.
    /// </summary>
    public class XboxLiveServiceManager : IXboxLiveServiceManager
    {
        /// <summary>
        /// Also used as the notification count in GetInviteNotifications, so changing it changes
        /// both page sizes.
        /// </summary>
        public const uint GamesDataNumGamesPerPage = 20;

        //
        // XboxLiveServiceManager Constants
        //
        private const string TrueBoolString = "true";
        private const string FalseBoolString = "false";
        private const string ComponentName = "XboxLiveServiceManager";
        /// <summary>
        /// Read only by the two-gamertag GetGames overload to build the comma-joined gamertags
        /// value.
        /// </summary>
        private const string GamertagSeparator = ",";
        private const int NotificationCategoryVal = 0;

        //
        // XboxLive Uri Strings and String Format
        //
        private const string AcceptFriendUriBase = "https://uds-part.xboxlive.com/Friend.svc/accept?gamertag={0}"; // POST
        /// <summary>
        /// The trailing comment on each template names a verb, but the verb actually sent comes
        /// from the helper each caller uses: CreatePostRequest, CreateDeleteRequest,
        /// CreateGetRequest or an explicit MethodType. Each template's placeholder count must match
        /// the arguments its callers pass to String.Format. For example, the profile template has
        /// three placeholders, and all three of its callers pass three values.
        /// </summary>
        private const string AddFriendUriBase = "https://uds-part.xboxlive.com/Friend.svc/add?gamertag={0}"; //POST
        private const string BlockSenderUriBase = "https://uds-part.xboxlive.com/Message.svc/block?messageId={0}"; //DELETE
        private const string DeclineFriendUriBase = "https://uds-part.xboxlive.com/Friend.svc/decline?gamertag={0}"; //POST
        private const string DeleteMessageUriBase = "https://uds-part.xboxlive.com/Message.svc/delete?messageId={0}"; //DELETE
        private const string DeleteNotificationUriBase = "https://notifications.xboxlive.com/Notifications.svc/delete/?notification={0}"; //DELETE
        private const string GetGamerContextBase = "https://pdlc.xboxlive.com/pdlc.svc/v1/context"; // GET
        private const string GetGamesUriBase = "https://uds-part.xboxlive.com/GameData.svc/games?gamertags={0}&pageStart={1}&pageCount={2}"; //GET
        private const string GetAchievementsUriBase = "https://uds-part.xboxlive.com/GameData.svc/achievements?gamertags={0}&gameId={1}"; // GET
        private const string GetNotificationsUriBase = "https://notifications.xboxlive.com/Notifications.svc/?count={0}&category={1}&userVisibleOnly={2}"; //GET
        private const string GetProfileUriBase = "https://uds-part.xboxlive.com/Profile.svc/profile?sectionFlags={0}&friendsSectionFlags={1}&gamerTag={2}"; //GET
        private const string GetSpotlightFeedBase = "https://windowsphone.xbox.com/{0}/Spotlight/HubFeed"; //GET
        private const string GetMeManifestBase = "https://avatarread-part.xboxlive.com/Manifest.svc/GetManifest"; //GET
        private const string GetYouManifestBase = "http://avatarread.xboxlive.com/Manifest.svc/?gt={0}"; //GET
        private const string GetMessageSummaryUriBase = "https://uds-part.xboxlive.com/Message.svc/summarylist?"; //GET
        private const string GetMessageDetailsUriBase = "https://uds-part.xboxlive.com/Message.svc/messagedetails?messageId={0}"; //GET
        private const string RemoveFriendUriBase = "https://uds-part.xboxlive.com/Friend.svc/remove?gamertag={0}"; //POST
        private const string SendMessageUriBase = "https://uds-part.xboxlive.com/Message.svc/send"; //POST
        private const string SendNotificationInviteUriBase = "https://notifications.xboxlive.com/Notifications.svc/invite/"; //POST
        private const string SendProfileUpdateUriBase = "https://uds-part.xboxlive.com/Profile.svc/"; //POST
        private const string UpdateViewedNotificationUriBase = "https://notifications.xboxlive.com/Notifications.svc/update/?notification={0}&status=Viewed"; //PUT
        
        public Task<string> AcceptFriend(string gamertag, string serviceLocale)
        {
            // Gamertags default to XUID by the service so don't explicitly UrlEscape them
            string endpoint = String.Format(CultureInfo.InvariantCulture, AcceptFriendUriBase, gamertag);
            // No body is sent and parsing is off, so on success the task's result is null. Callers
            // learn of failure only through a thrown exception.
            return PostElements<string>(endpoint, null, serviceLocale, false);
        }

        public Task<string> AddFriend(string gamertag, string serviceLocale)
        {
            // Gamertags default to XUID by the service so don't explicitly UrlEscape them
            string endpoint = String.Format(CultureInfo.InvariantCulture, AddFriendUriBase, gamertag);
            return PostElements<string>(endpoint, null, serviceLocale, false);
        }

        public Task<ResponseWithErrorCode> BlockSender(uint messageId, string serviceLocale)
        {
            // The uint id is formatted with invariant culture, so 42 becomes messageId=42 with no
            // grouping separators. DeleteElements leaves parsing on, so the reply is read as
            // ResponseWithErrorCode.
            string endpoint = String.Format(CultureInfo.InvariantCulture, BlockSenderUriBase, messageId);
            return DeleteElements<ResponseWithErrorCode>(endpoint, serviceLocale);
        }

        public Task<string> DeclineFriend(string gamertag, string serviceLocale)
        {
            string endpoint = String.Format(CultureInfo.InvariantCulture, DeclineFriendUriBase, gamertag);
            return PostElements<string>(endpoint, null, serviceLocale, false);
        }

        public Task<object> DeleteNotification(string id, string serviceLocale)
        {
            string endpoint = String.Format(CultureInfo.InvariantCulture, DeleteNotificationUriBase, id);
            // Builds its own delete request with a JSON token instead of the one DeleteElements
            // would create. Parsing is off, so success yields null.
            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Delete, endpoint, TokenType.JSON);
            return PerformRequest<object>(request, serviceLocale, false);
        }

        public Task<ResponseWithErrorCode> DeleteMessage(uint messageId, string serviceLocale)
        {
            string endpoint = String.Format(CultureInfo.InvariantCulture, DeleteMessageUriBase, messageId);
            return DeleteElements<ResponseWithErrorCode>(endpoint, serviceLocale);
        }

        /// <summary>
        /// A null or empty gamertag fetches the signed-in user's manifest with a token; any other
        /// gamertag goes to the public endpoint without a token.
        /// </summary>
        public Task<AvatarManifests> GetAvatarManifests(string gamertag, string serviceLocale)
        {
            string endpoint;
            bool useToken;

            if (String.IsNullOrEmpty(gamertag))
            {
                endpoint = GetMeManifestBase;
                useToken = true;
            }
            else
            {
                // For example, gamertag "abc" produces the public query with gt=abc, while null or
                // "" takes the branch above.
                endpoint = String.Format(CultureInfo.InvariantCulture, GetYouManifestBase, gamertag);
                useToken = false;
            }
            
            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Get, endpoint, TokenType.JSON, null, useToken);
            // The prebuilt request is passed, so the endpoint argument is not used to build
            // another request here.
            return GetElements<AvatarManifests>(endpoint, serviceLocale, request);
        }

        public Task<FullFriendList> GetFriendList(string serviceLocale)
        {
            // Only the friends section is requested, and the empty gamertag leaves the gamertag
            // parameter blank in the query.
            const long sectionFlags = (long)ProfileSections.Friends;
            const long friendSectionFlags = (long)FriendsSectionFlags.None;

            string endpoint = String.Format(CultureInfo.InvariantCulture, GetProfileUriBase, sectionFlags, friendSectionFlags, String.Empty);
            return GetElements<FullFriendList>(endpoint, serviceLocale);
        }

        public Task<GamerContext> GetGamerContext()
        {
            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Get, GetGamerContextBase, TokenType.JSON);
            // Passes a null locale and turns locale validation off; this is the only call that
            // skips the locale check.
            return GetElements<GamerContext>(GetGamerContextBase, null, request, false);
        }

        public Task<Games> GetGames(string gamertag, uint page, string serviceLocale)
        {
            // The page number is sent unchanged as pageStart, so page 2 produces
            // pageStart=2&pageCount=20.
            string endpoint = String.Format(CultureInfo.InvariantCulture, GetGamesUriBase, gamertag, page, GamesDataNumGamesPerPage);
            return GetElements<Games>(endpoint, serviceLocale);
        }

        public Task<Games> GetGames(string gamertagOne, string gamertagTwo, uint page, string serviceLocale)
        {
            // Two gamertags joined as "a,b" in one query give both players' games in one call.
            var gamertags = String.Join(GamertagSeparator, gamertagOne, gamertagTwo);
            // String.Join treats a null or empty second gamertag as empty but still adds the
            // separator, so "abc" with null produces "abc,".
            string endpoint = String.Format(CultureInfo.InvariantCulture, GetGamesUriBase, gamertags, page, GamesDataNumGamesPerPage);
            return GetElements<Games>(endpoint, serviceLocale);
        }

        public Task<Achievements> GetGameAchievements(string gamertag, uint gameId, string serviceLocale)
        {
            var endpoint = String.Format(CultureInfo.InvariantCulture, GetAchievementsUriBase, gamertag, gameId);
            return GetElements<Achievements>(endpoint, serviceLocale);
        }

        public Task<MessageDetails> GetMessageDetails(uint messageId, string serviceLocale)
        {
            string endpoint = String.Format(CultureInfo.InvariantCulture, GetMessageDetailsUriBase, messageId);
            return GetElements<MessageDetails>(endpoint, serviceLocale);
        }

        public Task<MessageSummariesResponse> GetMessagesSummary(string serviceLocale)
        {
            // The template has no placeholders and is used as the endpoint exactly as written.
            return GetElements<MessageSummariesResponse>(GetMessageSummaryUriBase, serviceLocale);
        }

        /// <summary>
        /// Section flags 5 and, in GetProfile, 41 are passed as given to the profile query.
        /// </summary>
        public Task<ProfileEx> GetMyProfile(string serviceLocale)
        {
            // Checks the thread before the query is formatted; GetElements repeats the same check.
            Container.Instance.ThreadManager().UIThread.AssertIsNotCurrentThread();
            return GetProfileInternal(String.Empty, 5L, serviceLocale);
        }

        public Task<NotificationList> GetInviteNotifications(bool userVisibleOnly, string serviceLocale)
        {
            // Example query: count=20, category=0, userVisibleOnly=true.
            string endpoint = String.Format(
                CultureInfo.InvariantCulture, 
                GetNotificationsUriBase, 
                GamesDataNumGamesPerPage, 
                NotificationCategoryVal, 
                userVisibleOnly ? TrueBoolString : FalseBoolString);

            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Get, endpoint, TokenType.JSON);
            // The request already holds the formatted endpoint, so only the request decides the
            // URL that is sent.
            return GetElements<NotificationList>(GetNotificationsUriBase, serviceLocale, request);
        }

        public Task<ProfileEx> GetProfile(string gamertag, string serviceLocale)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsNotCurrentThread();
            return GetProfileInternal(gamertag, 41L, serviceLocale);
        }

        public Task<SpotlightFeed> GetSpotlightFeed(string serviceLocale)
        {
            // The locale is part of the path here, so it is checked before formatting rather than
            // later in GetElements.
            if (String.IsNullOrWhiteSpace(serviceLocale))
            {
                throw new ArgumentNullException("serviceLocale");
            }
            // For example, "en-US" becomes a path segment of the feed URL, and GetElements then
            // also sets the same locale on the request.
            string endpoint = String.Format(CultureInfo.InvariantCulture, GetSpotlightFeedBase, serviceLocale);
            return GetElements<SpotlightFeed>(endpoint, serviceLocale);
        }

        public Task<string> RemoveFriend(string gamertag, string serviceLocale)
        {
            // Gamertags default to XUID by the service so don't explicitly UrlEscape them
            string endpoint = String.Format(CultureInfo.InvariantCulture, RemoveFriendUriBase, gamertag);
            return PostElements<string>(endpoint, null, serviceLocale, false);
        }

        public Task<ResponseWithErrorCode> SendMessage(List<string> recipients, string messageText, string serviceLocale)
        {
            // Both checks throw before any request is built, so invalid input never reaches the
            // network.
            if (recipients == null || recipients.Count == 0)
            {
                throw new ArgumentException("recipients list must not be null or empty");
            }

            if (String.IsNullOrWhiteSpace(messageText))
            {
                throw new ArgumentException("messageText must not be null or whitespace");
            }

            var request = new SendMessageRequest(recipients, messageText);

            // Keeps the default parsePayload, so unlike the friend calls the reply is parsed into
            // ResponseWithErrorCode. SendMessageRequest receives the caller's recipient list.
            return PostElements<ResponseWithErrorCode>(SendMessageUriBase, request, serviceLocale);
        }

        public Task<object> SendInvitation(InviteRequest notificationBody, string serviceLocale)
        {
            if (notificationBody == null)
            {
                throw new ArgumentNullException("notificationBody");
            }

            // Builds its own POST carrying the body object and a JSON token. The reply is not
            // parsed, so success yields null.
            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Post, SendNotificationInviteUriBase, TokenType.JSON, notificationBody);
            return PerformRequest<object>(request, serviceLocale, false);
        }

        public Task<ResponseWithErrorCode> UpdateProfile(SendProfileUpdate profileUpdate, string serviceLocale)
        {
            if (profileUpdate == null)
            {
                throw new ArgumentNullException("profileUpdate");
            }

            // Parsing is off, so although the declared type is ResponseWithErrorCode, the task's
            // result is null on success; only an exception signals failure.
            return PostElements<ResponseWithErrorCode>(SendProfileUpdateUriBase, profileUpdate, serviceLocale, false);
        }

        public Task<object> UpdateViewedNotification(string id, string serviceLocale)
        {
            string endpoint = String.Format(CultureInfo.InvariantCulture, UpdateViewedNotificationUriBase, id);
            // A PUT with a JSON token whose reply is not parsed, so success yields null.
            ServiceRequest request = XboxLiveServiceHelper.CreateRequest(MethodType.Put, endpoint, TokenType.JSON);
            return PerformRequest<object>(request, serviceLocale, false);
        }

        private static void TryLogServiceErrorMessage(WebException wex)
        {
            var error = WebExceptionParser.ParseForServiceErrorMessage(wex);
        }

        [SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Safe in this context")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Log and all exceptions and throw a generic user friendly error message")]
        private async Task<T> PerformRequest<T>(ServiceRequest request, string serviceLocale, bool parsePayload = true) where T : class
        {
            // Runs before the try, so a bad locale throws without touching the activity count.
            CheckForInvalidLocale(serviceLocale);

            // Stays null when parsePayload is false, and that null is what every non-parsing
            // caller receives.
            T result = default(T);
            try
            {
                // Increment happens inside the try so the finally always balances it, even when
                // sending or parsing throws.
                Container.Instance.NetworkStatusIndicator().IncrementNetworkActivityCount();

                // Overwrites whatever locale the caller-built request held.
                request.Locale = serviceLocale;

                // Awaiting inside the try keeps the activity count raised for the whole round
                // trip; the finally runs only once the response or an error arrives.
                string payload = await Container.Instance.ServiceInvoker().GetResponse(request);
                if (parsePayload)
                {
                    var parser = new XmlParser<T>();
                    // Only WebException is caught below. A parse failure or any other exception
                    // passes straight to the caller, after the finally has lowered the count.
                    result = parser.Parse(payload);
                }
            }
            catch (WebException wex)
            {
                TryLogServiceErrorMessage(wex);
                // Rethrow keeps the original WebException and stack for callers after the error is
                // read.
                throw;
            }
            finally
            {
                // Paired with the single increment in the try, so the indicator count returns to
                // its earlier value whether the request succeeds, fails with a WebException or
                // throws anything else.
                Container.Instance.NetworkStatusIndicator().DecrementNetworkActivityCount();
            }
            return result;
        }

        private Task<T> PostElements<T>(string endPoint, object requestData, string serviceLocale, bool parsePayload = true) where T : class
        {
            // The friend calls pass null as requestData, while SendMessage and UpdateProfile pass
            // a body object; both cases are handed to the helper unchanged.
            ServiceRequest request = XboxLiveServiceHelper.CreatePostRequest(endPoint, requestData);

            return PerformRequest<T>(request, serviceLocale, parsePayload);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Parent method handles exceptions")]
        private async Task<T> GetElements<T>(string endPoint, string serviceLocale, ServiceRequest request = null, bool validateLocale = true) where T : class
        {
            // When validation is off, a null locale passes through and is later set on the request
            // as null.
            if (validateLocale)
            {
                CheckForInvalidLocale(serviceLocale);
            }

            T result = default(T);

            try
            {
                // Unlike PerformRequest, reads insist on running off the UI thread.
                Container.Instance.ThreadManager().UIThread.AssertIsNotCurrentThread();
                Container.Instance.NetworkStatusIndicator().IncrementNetworkActivityCount();

                // Callers needing a JSON token or no token pass their own request; otherwise a
                // legacy-token GET is built from the endpoint.
                if (request == null)
                {
                    request = XboxLiveServiceHelper.CreateGetRequest(endPoint);
                }
                // The locale is set on the request just before sending, overriding whatever the
                // request held.
                request.Locale = serviceLocale;
                
                string payload = await Container.Instance.ServiceInvoker().GetResponse(request);
                var parser = new XmlParser<T>();
                // Reads have no parsePayload switch, so parsing runs on every successful reply and
                // T must match the reply's XML.
                result = parser.Parse(payload);
            }
            catch (WebException wex)
            {
                TryLogServiceErrorMessage(wex);
                throw;
            }
            finally
            {
                Container.Instance.NetworkStatusIndicator().DecrementNetworkActivityCount();
            }

            return result;
        }

        private Task<T> DeleteElements<T>(string endPoint, string serviceLocale, bool parsePayload = true) where T : class
        {
            // Used by BlockSender and DeleteMessage, both of which keep parsing on and read the
            // reply as ResponseWithErrorCode.
            ServiceRequest request = XboxLiveServiceHelper.CreateDeleteRequest(endPoint);
            return PerformRequest<T>(request, serviceLocale, parsePayload);
        }

        private Task<ProfileEx> GetProfileInternal(string gamertag, long sectionFlags, string serviceLocale)
        {
            // GetMyProfile, GetProfile and GetFriendList all send this same friends-section value;
            // only the section flags and the gamertag differ between them.
            const long friendSectionFlags = (long)FriendsSectionFlags.None;

            // The gamertag is inserted unescaped, like the friend endpoints.
            string endpoint = String.Format(CultureInfo.InvariantCulture, GetProfileUriBase, sectionFlags, friendSectionFlags, gamertag);
            return GetElements<ProfileEx>(endpoint, serviceLocale);
        }
        
        private static void CheckForInvalidLocale(string serviceLocale)
        {
            // Whitespace counts as missing, so " " throws just as null does, and the exception is
            // ArgumentNullException even when the value is not null.
            if (String.IsNullOrWhiteSpace(serviceLocale))
            {
                throw new ArgumentNullException("serviceLocale");
            }
        }
    }
}
