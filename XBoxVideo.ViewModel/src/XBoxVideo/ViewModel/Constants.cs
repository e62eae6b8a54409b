/*
 * Gathers the fixed text the view models use to build web requests, request bodies and keys for
 * pages, saved state and service calls. Most entries are string.Format templates whose numbered
 * placeholders the caller fills in order. Nothing here formats, escapes or checks the inserted
 * values, so a value that needs URL or XML encoding must be encoded before it is inserted.
 * NameValuePair is a plain property bag with no behavior. ServiceRequestIds holds request keys,
 * several with a {0} slot so one kind of request can get a separate key per item.
 */
using System;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A plain data holder: a name and value, a culture string, and three flags for whether the
    /// movie store, the TV store and the last-night-shows feed are available. It has no logic, and
    /// every property defaults to null or false until set.
    /// </summary>
    public class NameValuePair
    {
        public string Name { get; set; }
        public string Value { get; set; }
        public string CultureString { get; set; }
        public bool IsSupportingMovieStore { get; set; }
        public bool IsSupportingTVStore { get; set; }
        public bool IsSupportingLastNightShow { get; set; }
    }

    /// <summary>
    /// Every const here is copied into calling code at compile time, so changing one means
    /// rebuilding whatever reads it. The few static string fields further down are read at run time
    /// instead, and they can be reassigned.
    /// </summary>
    public static class Constants
    {
        public const string AppName = "XBoxVideo_WP";
        public const string ApplicationId = "YOUR_APPLICATION_ID";
        public const string HomePageIdentifier = "HomePage";
        public const string DefaultAppSettingsId = "XboxVideoAppSettings";
        public const string UserStoreId = "AuthenticatedUser";
        /// <summary>
        /// Measured in seconds, so a timer needs 120 × 1000 = 120000 milliseconds.
        /// </summary>
        public const int PersonalVideosPollingInterval_Seconds = 120;
        public const string LocalVideoImagePath = "/localvideoimages/";
        public const string State_LocalVideosLoading = "LocalVideosLoading";        
        public const string VideoDownloadFolderName = "Xbox Video";
        /// <summary>
        /// Also in seconds: 60 gives a one-minute tick.
        /// </summary>
        public const int RentalExpiryTimerInterval_Seconds = 60;

        /// urls & control constants
        public const string Atomns = @"http://www.w3.org/2005/Atom";
        /// <summary>
        /// The surrounding braces give the expanded-name form that LINQ to XML parses.
        /// SignInResponseXmlNamespace + "Name" therefore converts straight to an XName in that
        /// namespace.
        /// </summary>
        public const string SignInResponseXmlNamespace = "{http://schemas.zune.net/commerce/2009/01}";
        public const string HtmlNamespace = @"http://www.w3.org/1999/xhtml";

        /// <summary>
        /// Unlike SignInResponseXmlNamespace, these namespace strings have no braces. They suit
        /// XNamespace handling and cannot simply be prefixed to a local name.
        /// </summary>
        public const string XmlNamespace = @"http://schemas.microsoft.com/eds/2012/05/01/eds";

        /// <summary>
        /// The feed templates below repeat this host as literal text rather than building on this
        /// constant, so editing it leaves them unchanged.
        /// </summary>
        public const string MediaDiscoveryBaseUrl = @"http://mediadiscovery.xboxlive.com/";
        /// <summary>
        /// The same "2.0" also appears literally inside each feed template's path and query.
        /// </summary>
        public const string SchemaValue = "2.0";
        public const string TunetConfigUrl_Apollo = @"https://settings-ssl.xboxlive.com/XBLWinClient/v1.0_video3/configuration.xml";
        /// <summary>
        /// Differs from TunetConfigUrl_Apollo only in one path segment.
        /// </summary>
        public const string TunetConfigUrl_Blue = @"https://settings-ssl.xboxlive.com/XBLWinClient/v2.0_video3/configuration.xml";
        /// <summary>
        /// The single slot becomes the first path segment after the host.
        /// string.Format(MovieStoreUrl, c) places c just before "/video/feeds".
        /// </summary>
        public const string MovieStoreUrl = @"http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/movie?schema=2.0";
        public const string TVStoreUrl = @"http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/tvshow?schema=2.0";
        /// <summary>
        /// {1} is glued directly onto "lastnightontv" before the query, so an empty {1} requests
        /// the bare feed name.
        /// </summary>
        public const string LastNightShowsUrl = @"http://mediadiscovery.xboxlive.com/{0}/Video/Feeds/2.0/lastnightontv{1}?schema=2.0";
        /// <summary>
        /// These two begin with '?', so they must be appended to an image address that has no query
        /// yet.
        /// </summary>
        public const string ImageUrlParameters = "?resize=true&width=234&height=320&contenttype=image/jpeg";
        public const string SetsImageUrlParameters = "?resize=true&width=584&height=800&contenttype=image/jpeg";
        /// <summary>
        /// These begin with '&amp;', so they can only follow an address that already carries a
        /// query string.
        /// </summary>
        public const string MovieImageParams = "&width=219&height=300&contenttype=image/jpeg&resize=true";
        public const string TVImageParams = "&width=200&height=200&contenttype=image/jpeg&resize=true";
        /// <summary>
        /// Same text as MovieImageParams, and TVImageParams_MusicHub matches TVImageParams. They
        /// are kept separate so one can change without the other.
        /// </summary>
        public const string MovieImageParams_MusicHub = "&width=219&height=300&contenttype=image/jpeg&resize=true";
        public const string TVImageParams_MusicHub = "&width=200&height=200&contenttype=image/jpeg&resize=true";
        public const string SpotlightUrl = @"http://mediadiscovery.xboxlive.com/{0}/video/feeds/2.0/spotlight?schema=2.0";

        /// <summary>
        /// Both bases end in "media/". In the templates below, {0} is written right before {1}, so
        /// a base like these supplies the separating slash.
        /// </summary>
        public const string EdsAnonXboxLiveUrl = "http://eds-anon.xboxlive.com/media/";
        public const string EdsXboxLiveUrl = "https://eds.xboxlive.com/media/";
        /// <summary>
        /// Four slots: base, path segment, maxItems, fields. Media types are joined with '.', as in
        /// "Movie.TVSeries".
        /// </summary>
        public const string RecommendedUrl = @"{0}{1}/recommendations?desiredMediaItemTypes=Movie.TVSeries&firstPartyOnly=true&maxItems={2}&targetDevices=WindowsPC&fields={3}";

        /// <summary>
        /// {2} and {3} sit right before "orderBy=" with no '&amp;', so each filled value must end
        /// in '&amp;' or be empty. With {2} = "genre=Drama&amp;" and {3} = "", the query starts
        /// "browse?genre=Drama&amp;orderBy=". Paging uses {5} = maxItems and {6} = skipItems.
        /// </summary>
        public const string MovieStoreVideosByFilterOptionsUrl = @"{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}";
        public const string TVStoreVideosByFilterOptionsUrl = @"{0}{1}/browse?{2}{3}orderBy={4}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={5}&skipItems={6}&targetDevices=WindowsPC&fields={7}";
        /// <summary>
        /// The refiner templates fix maxItems at 100 in the text and take only the base and segment
        /// slots.
        /// </summary>
        public const string MovieStoreGenresRefinersUrl = @"{0}{1}/metadata/mediaItemTypes/Movie/queryRefiners/genre?maxItems=100&targetDevices=WindowsPC";
        public const string TVStoreGenresRefinersUrl = @"{0}{1}/metadata/mediaItemTypes/TVSeries/queryRefiners/genre?maxItems=100&targetDevices=WindowsPC";
        /// <summary>
        /// Six slots: base, segment, genre, orderBy, maxItems, skipItems. There is no fields
        /// parameter here, unlike the filter-option templates.
        /// </summary>
        public const string MovieStoreGenresUrl = @"{0}{1}/browse?genre={2}&orderBy={3}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC";
        public const string TVStoreGenresUrl = @"{0}{1}/browse?genre={2}&orderBy={3}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC";
        public const string StudiosRefinersUrl = @"{0}{1}/metadata/mediaItemTypes/Movie/queryRefiners/studio?maxItems=100&targetDevices=WindowsPC";
        public const string NetworksRefinersUrl = @"{0}{1}/metadata/mediaItemTypes/TVSeries/queryRefiners/network?maxItems=100&targetDevices=WindowsPC";
        public const string StudiosUrl = @"{0}{1}/browse?studio={2}&orderBy={3}&desiredMediaItemTypes=Movie&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC";
        public const string NetworksUrl = @"{0}{1}/browse?network={2}&orderBy={3}&desiredMediaItemTypes=TVSeries&firstPartyOnly=true&maxItems={4}&skipItems={5}&targetDevices=WindowsPC";
        /// <summary>
        /// {2} is inserted raw into the query, so a search term with spaces or '&amp;' must be
        /// URL-encoded first.
        /// </summary>
        public const string SearchUrl = @"{0}{1}/crossMediaGroupSearch?q={2}&desiredMediaItemTypes=Movie.TVSeries&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}";
        public const string SearchSuggestUrl = @"https://ssl-api.bing.com/qsonhs.aspx?mkt={0}&FORM=XBOXQ5&q={1}&ds={2} ";
        public const string SearchSuggestTVSupported = "bbxvideofirstparty";
        public const string SearchSuggestTVUnsupported = "bbxmoviesfirstparty";
        /// <summary>
        /// Movie details look items up with idType=ZuneCatalog, so {2} must be an id of that kind.
        /// </summary>
        public const string MovieDetailsUrl = @"{0}{1}/details?mediaGroup=MovieType&ids={2}&idType=ZuneCatalog&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}";
        /// <summary>
        /// {3} appears twice, so the same media type fills both mediaItemType and
        /// desiredMediaItemTypes. The call takes five arguments: string.Format(RelatedVideosUrl, b,
        /// s, id, "Movie", f) asks for movies related to a movie.
        /// </summary>
        public const string RelatedVideosUrl = @"{0}{1}/related?id={2}&mediaItemType={3}&desiredMediaItemTypes={3}&firstPartyOnly=true&targetDevices=WindowsPC&fields={4}";
        /// <summary>
        /// TVDetailsUrl and CanonicalTVDetailsUrl differ only in idType, so the id passed in {2}
        /// must match the template chosen.
        /// </summary>
        public const string TVDetailsUrl = @"{0}{1}/details?ids={2}&idType=ZuneCatalog&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}";
        public const string CanonicalTVDetailsUrl = @"{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}";
        /// <summary>
        /// Browses the seasons under a series id, with paging in {3} and {4} and fields in {5}.
        /// </summary>
        public const string SeasonsUrl = @" {0}{1}/browse?id={2}&desiredMediaItemTypes=TVSeason&mediaItemType=TVSeries&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}";
        /// <summary>
        /// Same text as CanonicalTVDetailsUrl and EpisodeDetailsUrl. Each uses Canonical ids.
        /// </summary>
        public const string SeasonDetailsUrl = @"{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}";
        /// <summary>
        /// Same shape as SeasonsUrl, but it lists TVEpisode items under a TVSeason id.
        /// </summary>
        public const string EpisodeUrl = @"{0}{1}/browse?id={2}&desiredMediaItemTypes=TVEpisode&mediaItemType=TVSeason&firstPartyOnly=true&maxItems={3}&skipItems={4}&targetDevices=WindowsPC&fields={5}";
        public const string EpisodeDetailsUrl = @"{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}";
        /// <summary>
        /// The page size is fixed at 200 in the text. Only the item type is supplied.
        /// </summary>
        public const string PurchaseHistoryInventory = @"https://inventory.xboxlive.com/users/me/inventory?itemType={0}&maxItems=200";
        /// <summary>
        /// The host is written out here rather than taken from a {0} base, so {0} is the path
        /// segment. {1} holds Offer-type ids, {2} the media group and {3} the fields.
        /// </summary>
        public const string PurchaseHistoryUrl = @"https://eds.xboxlive.com/media/{0}/details?ids={1}&idType=Offer&mediaGroup={2}&firstPartyOnly=true&targetDevices=WindowsPC&Fields={3}";
        public const string InventoryUrl_ProductIds = @"https://inventory.xboxlive.com/users/me/inventory?productIds={0}";

        /// <summary>
        /// These request field lists. The names after "desired=" are joined with '.', so adding a
        /// field means appending ".FieldName".
        /// </summary>
        public const string HashEdsGenericUrl = @"{0}{1}/fields?desired=ID.Images.MediaGroup.Name.VuiDisplayName.ZuneId.Explanations";
        public const string HashEdsDetailsUrl = @"{0}{1}/fields?desired=ID.Name.AllTimeRatingCount.AllTimeAverageRating.Duration.ParentalRating.Studios.Description.ReleaseDate.Images.Genres.ReviewSources.Contributors.Providers.ZuneId.SeasonNumber.IsSeasonComplete.Networks.EpisodeCount.LatestEpisode.ParentSeries.ParentSeason.EpisodeNumber.PreviewUrl";
        public const string HashEdsBrowseUrl = @"{0}{1}/fields?desired=ID.ZuneId.ParentSeason.Name.EpisodeNumber.Duration.ReleaseDate.ParentSeries.Providers.SeasonNumber.Images";
        public const string HashPurchaseHistoryUrl = @"{0}{1}/fields?desired=VuiDisplayName.Images.Providers.ZuneId.ParentSeries.ParentSeason.SeasonNumber.EpisodeNumber.Contributors";

        #region Ratings constants
        /// <summary>
        /// {0} lands inside "xuid(...)". AddRatingUrl and GetRatingUrl share a path, but
        /// GetRatingUrl takes a third value in {2}.
        /// </summary>
        public const string AddRatingUrl = @"https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}";
        public const string GetRatingUrl = @"https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}&dummyParameter={2}";
        public const string RatingHistoryUrl = @"https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}&MaxItems=100&deviceType=XblWinClient";
        #endregion

        #region Authentication Constants
        /// <summary>
        /// These three are bare host names with no scheme or path, unlike the other addresses.
        /// LiveHBITokenUrl and MSATokenSiteName hold the same text.
        /// </summary>
        public const string LiveMBITokenUrl = @"kdc.xboxlive.com";
        public const string LiveHBITokenUrl = "live.xbox.com";
        public const string MSATokenSiteName = @"live.xbox.com";
        public const string XSTSRequestUrl = @"https://xsts.auth.xboxlive.com/xsts/authorize";
        public const string UTokenUrl = @"https://user.auth.xboxlive.com/user/authenticate";
        public const string UTokenRelyingPartyUrl = @"http://auth.xboxlive.com";
        public const string XSTSRelyingPartyUrl = @"http://xboxlive.com";
        public const string XSTSLicensingRelyingPartyUrl = @"http://licensing.xboxlive.com";
        /// <summary>
        /// The return address goes into {0} unescaped, so it must be URL-encoded before formatting.
        /// </summary>
        public const string SigninUrl = @"https://live.xbox.com/Account/Signin?returnUrl={0}";
        public const string SigninSuccessUrl = @"https://live.xbox.com/{0}/player";
        public const string UserProfileUrl = @"https://accounts.xboxlive.com/users/current/profile";
        public const string ZuneSigninCookieUrl = @"https://commerce.zune.net/v3/{0}/account/signin";
        public const string ZuneECommerceCookieName = "ZuneECommerce";

        /// <summary>
        /// Same text as XSTSRelyingPartyUrl.
        /// </summary>
        public const string XSTSTokenSoapRequestAddressUrl = @"http://xboxlive.com";
        public const string XSTSTokenUrl = @"https://auth.xboxlive.com/XSts/xsts.svc/IWSTrust13";
        /// <summary>
        /// A verbatim string, so each doubled quote becomes a single quote. {0} follows "urn:uuid:"
        /// and takes a GUID-style message id. {1} is the Address inside AppliesTo. The template has
        /// no other braces, so it needs no escaping for string.Format.
        /// </summary>
        public const string XstsRequest =
            @"<s:Envelope xmlns:s=""http://www.w3.org/2003/05/soap-envelope"" xmlns:a=""http://www.w3.org/2005/08/addressing"">
              <s:Header>
                <a:Action s:mustUnderstand=""1"">http://docs.oasis-open.org/ws-sx/ws-trust/200512/RST/Issue</a:Action>
                <a:MessageID>urn:uuid:{0}</a:MessageID>
                <a:ReplyTo>
                  <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>
                </a:ReplyTo>
                <a:To s:mustUnderstand=""1"">http://activeauth.xboxlive.com/XSts/xsts.svc/IWSTrust13</a:To>
              </s:Header>
              <s:Body>
                <trust:RequestSecurityToken xmlns:trust=""http://docs.oasis-open.org/ws-sx/ws-trust/200512"">
                  <wsp:AppliesTo xmlns:wsp=""http://schemas.xmlsoap.org/ws/2004/09/policy"">
                    <EndpointReference xmlns=""http://www.w3.org/2005/08/addressing"">
                      <Address>{1}</Address>
                    </EndpointReference>
                  </wsp:AppliesTo>
                  <trust:KeyType>http://docs.oasis-open.org/ws-sx/ws-trust/200512/Bearer</trust:KeyType>
                  <trust:RequestType>http://docs.oasis-open.org/ws-sx/ws-trust/200512/Issue</trust:RequestType>
                  <trust:TokenType>http://docs.oasis-open.org/wss/oasis-wss-saml-token-profile-1.1#SAMLV2.0</trust:TokenType>
                </trust:RequestSecurityToken>
              </s:Body>
            </s:Envelope>";

        public const string AccountProvisioning_AccountCreationUrl = @"https://live.xbox.com/Flows/AccountCreation/AccountInformation.aspx";
        /// <summary>
        /// {0} is the rru query value and must already be URL-encoded.
        /// </summary>
        public const string AccountProvisioning_SetCookiesUrl = @"https://live.xbox.com:443/xweb/live/passport/setCookies.ashx?rru={0}";
        /// <summary>
        /// {0} is the wreply value. All other query values are fixed text.
        /// </summary>
        public const string AccountProvisioning_LoginUrl = @"https://login.live.com/login.srf?wa=wsignin1.0&rpsnv=11&ct=1386198827&rver=6.4.6456.0&wp=MBI_SSL&wreply={0}";
        public const string TOSAcceptUrl = @"https://start.ui.xboxlive.com/AcceptTou?client=Phone";
        /// <summary>
        /// A URL-encoded form body. {0} is the offer and {1} the flow id, and the culture is fixed
        /// in the text. Inserted values are not encoded here.
        /// </summary>
        public const string TOSFormData = @"Offer={0}&FlowId={1}&Culture=en-US&Aumid=Xbox_Video_Phone_V1_App&client=Phone";

        /// <summary>
        /// The movie and episode templates take locale, id and purchase action.
        /// PurchaseUrl_TVSeason adds seasonNumber at {2}, which pushes purchaseAction to {3}, so
        /// its arguments are in a different order.
        /// </summary>
        public const string PurchaseUrl_Movie = @"https://live.xbox.com/{0}/purchase/Video/{1}?productType=Movie&watchOn=X8&purchaseAction={2}&skin=x8&client=x8&hev=1.0&clientRelease=X8GA&clientVersion=1.4.19.0&appId=video&dialog=true";
        public const string PurchaseUrl_TVEpisode = @"https://live.xbox.com/{0}/purchase/Video/{1}?productType=TVEpisode&watchOn=X8&purchaseAction={2}&skin=x8&client=x8&hev=1.0&clientRelease=X8GA&clientVersion=1.4.19.0&appId=video&dialog=true";
        public const string PurchaseUrl_TVSeason = @"https://live.xbox.com/{0}/purchase/Video/{1}?productType=TVSeason&watchOn=X8&seasonNumber={2}&purchaseAction={3}&skin=x8&client=x8&hev=1.0&clientRelease=X8GA&clientVersion=1.4.19.0&appId=video&dialog=true";

        /// <summary>
        /// t={0} and rru={1} are both inserted raw, so each must be URL-encoded.
        /// </summary>
        public const string PurchaseUrl = @"https://live.xbox.com/xweb/live/passport/setCookies.ashx?t={0}&skin=x8&client=x8&hev=1.0&clientRelease=X8GA&clientVersion=1.4.19.0&appId=video&dialog=true&rru={1}";
        public const string PurchaseUrl_FreeVideo = @"https://purchase-gw.xboxlive.com/purchases";
        public const string VerifyTokenUrl = @"https://commerce.zune.net/{0}/billing/verifytoken";
        /// <summary>
        /// An XML body whose attributes use single quotes, so the string needs no escaping. The
        /// token in {0} is inserted raw and must not contain XML markup characters.
        /// </summary>
        public const string VerifyTokenRequestData = @"<VerifyTokenRequest xmlns:i='http://www.w3.org/2001/XMLSchema-instance' xmlns='http://schemas.zune.net/commerce/2009/01'><BillingToken>{0}</BillingToken></VerifyTokenRequest>";
        /// <summary>
        /// The offer id goes in {0} and the token in {1}. The expected price is fixed at zero.
        /// </summary>
        public const string RedeemMovieRequestData = @"<PurchaseRequest xmlns='http://schemas.zune.net/commerce/2009/01' xmlns:usg='http://schemas.zune.net/usage/2008/09'><Offers><Offer><ExpectedPrice><Amount>0</Amount><Currency>Points</Currency></ExpectedPrice><OfferID>{0}</OfferID></Offer></Offers><PaymentInfo><PaymentInstrumentID></PaymentInstrumentID><PaymentType>Token</PaymentType><Token>{1}</Token></PaymentInfo></PurchaseRequest>";
        public const string RedeemPointsUrl = @"https://commerce.zune.net/{0}/billing/purchasepointsbundle";
        /// <summary>
        /// The price elements are sent as nil, so the body carries only the offer id {0} and token
        /// {1}.
        /// </summary>
        public const string RedeemPointsRequestData = @"<BillingPurchaseRequest xmlns:i='http://www.w3.org/2001/XMLSchema-instance' xmlns='http://schemas.zune.net/commerce/2009/01'><Offer><ExpectedPrice><Amount i:nil='true' /><Currency i:nil='true' /></ExpectedPrice><OfferID>{0}</OfferID></Offer><PaymentInfo><PaymentInstrumentID></PaymentInstrumentID><PaymentType>Token</PaymentType><Token>{1}</Token></PaymentInfo></BillingPurchaseRequest>";
        /// <summary>
        /// Same text as TOSUrl further down.
        /// </summary>
        public const string TermsOfUseUrl = @"http://www.xbox.com/{0}/legal/LiveTOU";
        /// <summary>
        /// The origin shared by TOSAcceptUrl and PurchaseUrl_NewMarketplace.
        /// </summary>
        public const string PurchaseUrl_Base = "https://start.ui.xboxlive.com";
        public const string PurchaseUrl_NewMarketplace = @"https://start.ui.xboxlive.com/Purchase?client=Phone&purchaseAction={0}";

        public const string PurchaseFormData = @"Offer={0}&FlowId={1}&client=Phone";
        /// <summary>
        /// The doubled braces are string.Format escapes for literal JSON braces. For example,
        /// Format(x, "rp", "123", "tok", "f1") yields { "message": "authResponse", "relyingParty":
        /// "rp", "auth": "XBL3.0 x=123;tok", "flowId": "f1" }.
        /// </summary>
        public const string PurchaseAuthResponseFormat = "{{ \"message\": \"authResponse\", \"relyingParty\": \"{0}\", \"auth\": \"XBL3.0 x={1};{2}\", \"flowId\": \"{3}\" }}";
        /// <summary>
        /// {0} sits inside single quotes. The JSON from PurchaseAuthResponseFormat uses only double
        /// quotes, so it fits there without ending the literal. {1} is the target origin passed to
        /// postMessage.
        /// </summary>
        public const string PurchaseAuthResponseArgsFormat = @"var frame = window.postMessage('{0}', '{1}');";

        #endregion

        #region Page ClassIDs
        /// <summary>
        /// These page class ids are all distinct strings.
        /// </summary>
        public const string MovieStoreClassID = "StoreViewModel_MovieStore";
        public const string TVStoreClassID = "StoreViewModel_TVStore";
        public const string LastNightShowsClassID = "VideoCollection_LastNightShows";
        public const string SearchClassID = "StoreSearchViewModel_Search";

        public const string MovieStoreGenreClassID = "Genre_MovieStore";
        public const string TVStoreGenreClassID = "Genre_TVStore";
        public const string MovieStoreStudioClassID = "Studio_MovieStore";
        public const string TVStoreStudioClassID = "Studio_TVStore";
        public const string MovieStudioClassID = "MovieStudio_VideoList";
        public const string TVStudioClassID = "TVStudio_VideoList";
        public const string MovieGenreClassID = "MovieGenre_VideoList";
        public const string TVGenreClassID = "TVGenre_VideoList";

        /// <summary>
        /// Unlike the surrounding consts, these three are static fields, read at run time and open
        /// to reassignment.
        /// </summary>
        public static string PlayerClassId = "PlayerView";
        public static string MusicHubClassId = "MusicHubView";
        public const string ActiveDownloadsClassID = "ActiveDownloads";
        public const string SetsClassID = "StoreViewModel_Sets";
        public const string CollectionSearchClassID = "CollectionSearchViewModel_Search";
        public const string FeedbackClassID = "FeedbackViewModel";
        public const string StoreRecommendedClassID = "StoreRecommendedViewModel";
        public const string RedeemCodeClassID = "RedeemCodeViewModel";
        public const string PurchaseOptionsClassID = "PurchaseOptionsViewModel";
        public const string AcceptTOSClassID = "AcceptTOSViewModel";
        public static string AccountClassId = "AccountInfo";
        /// <summary>
        /// Names for values saved in page state. The spellings, including "IsSignningIn", are the
        /// exact keys, so renaming one loses access to values already stored under the old key.
        /// </summary>
        public const string SelectedPivotStateKey = "SelectedPivotIndex";
        public const string PlayerPausedStateKey = "PlayerPaused";
        public const string PlayerTimelinePositionStateKey = "PlayerPosition";
        public const string AuthenticationIsSignningInStateKey = "IsSignningIn";
        public const string PlayerSelectedCaptionIndex = "SelectedCaptionIndex";
        public const string PlayerRepeatOnStateKey = "RepeatOnStateKey";

        public const string SelectedHomePanoStateKey = "SelectedHomePanoStateKey";
        public const string PlayerDuration = "PlayerDuration";
        #endregion
        #region Web view URL's
        public const string PaymentOptionsUrl = @"https://live.xbox.com/{0}/ManagePaymentOptions";
        public const string BillingInfoUrl = @"https://live.xbox.com/{0}/Account/BillingAccountInformation";
        public const string BillingHistoryUrl = @"https://billing.microsoft.com/";
        public const string PrivacyOnlineSettingsUrl = @"https://live.xbox.com/{0}/Account/Settings";
        public const string ContactPreferencesUrl = @"https://live.xbox.com/{0}/MyXbox/ContactPreferences";
        public const string SupportUrl = @"http://support.xbox.com/{0}/music-and-video/video/video-info";
        public const string TOSUrl = @"http://www.xbox.com/{0}/legal/LiveTOU";
        public const string PrivacyStatementUrl = @"http://www.microsoft.com/privacystatement/{0}/xbox/default.aspx";
        public const string CodeOfConductUrl = @"http://www.xbox.com/{0}/Legal/CodeOfConduct";
        public const string AboutAdsUrl = @"https://choice.microsoft.com/{0}";
        public const string RedeemCodeUrl = @"https://live.xbox.com/RedeemCode";
        #endregion

        #region LiveTile_Related
        /// <summary>
        /// Every tile image lives under the same shared folder.
        /// </summary>
        public const string MediaHistoryTileImage = "/shared/ShellContent/MediaHistoryTile.jpg";
        public const string LiveTile_BackBackground_FileName = "/shared/ShellContent/LiveTileBackBackground.jpg";
        public const string LiveTile_Background_FileName = "/shared/ShellContent/LiveTileBackground.jpg";
        public const string LiveTile_WideBackBackground_FileName = "/shared/ShellContent/LiveTileWideBackBackground.jpg";
        public const string LiveTile_WideBackground_FileName = "/shared/ShellContent/LiveTileWideBackground.jpg";
        /// <summary>
        /// {0} is inserted just before ".jpg", so Format(MediumTileBackgroundFileName, 2) gives a
        /// file name ending "MediumTileBackground2.jpg".
        /// </summary>
        public const string MediumTileBackBackgroundFileName = "/shared/ShellContent/MediumTileBackBackground{0}.jpg";
        public const string MediumTileBackgroundFileName = "/shared/ShellContent/MediumTileBackground{0}.jpg";
        public const string WideTileBackBackgroundFileName = "/shared/ShellContent/WideTileBackBackground{0}.jpg";
        public const string WideTileBackgroundFileName = "/shared/ShellContent/WideTileBackground{0}.jpg";
        #endregion
        #region Sharing Urls
        public const string MovieShareUrl = @"http://marketplace.xbox.com/{0}/Movie/details/{1}";
        public const string SeasonShareUrl = @"http://marketplace.xbox.com/{0}/TVShow/details/Season/{1}/{2}";
        /// <summary>
        /// Five slots. {4} follows "#Ep", so the episode number ends up in the fragment rather than
        /// the path.
        /// </summary>
        public const string EpisodeShareUrl = @"http://marketplace.xbox.com/{0}/TVShow/{1}/Season/{2}/{3}#Ep{4}";
        #endregion
        #region Analytic Urls
        /// <summary>
        /// Development and production differ only in host.
        /// </summary>
        public const string AnalyticsDevUrl = @"https://data.vint.xboxlive.com/event/auth0/YOUR_ANALYTICS_ID/0/data";
        public const string AnalyticsProductionUrl = @"https://data.xboxlive.com/event/auth0/YOUR_ANALYTICS_ID/0/data";
        #endregion

        /// <summary>
        /// Two path segments under /data, filled in order {0} then {1}.
        /// </summary>
        public const string VideoFileDownloadedPath = "/data/{0}/{1}";

        public const string AssetLocationUrl = "https://musicdelivery-ssl.xboxlive.com/v2/{0}/video/asset/location";
        /// <summary>
        /// Four slots, in the order instance id, license right, download-history flag and tuner
        /// name. The tuner ID, type and version are fixed text.
        /// </summary>
        public const string AssetLocationRequest = @"<LocationRequest xmlns='http://schemas.zune.net/commerce/2009/01' xmlns:i='http://www.w3.org/2001/XMLSchema-instance'><LocationInputs><LocationInput><InstanceID>{0}</InstanceID><LicenseRight>{1}</LicenseRight><LogToDownloadHistory>{2}</LogToDownloadHistory></LocationInput></LocationInputs> <TunerInfo><ID>YOUR_TUNER_ID</ID><Name>{3}</Name><Type>WinPhone8Video</Type><Version>1.0.0</Version></TunerInfo></LocationRequest>";
        public const string AcquireLicenseUrl = @"https://licensing.xboxlive.com/licenses/playReady";

        /// <summary>
        /// Format(InventoryDeviceNameFormat, "abc") gives "XboxVideoWP8-abc".
        /// </summary>
        public const string InventoryDeviceNameFormat = "XboxVideoWP8-{0}";
        #region State IDs

        /// <summary>
        /// State ids. Each value here is distinct, so two states never share a name.
        /// </summary>
        public const string State_PageNavigation = "PageNavigation";       
        public const string State_Authenticating = "Authenticating";                
        public const string State_HomePage_NewTV = "HomePage_NewTV";
        public const string State_HomePage_NewMovies = "HomePage_NewMovies";
        public const string State_HomePage_Collection = "HomePage_Collection";
        public const string State_HomePage_Spotlight = "HomePage_Spotlight";
        public const string State_TVDetails_LoadSeasons = "TVDetails_LoadSeasons";
        public const string State_TVDetails_SeasonChanged = "TVDetails_SeasonChanged";
        public const string State_TVDetails_LoadEpisodes = "TVDetails_LoadEpisodes";
        public const string State_RedeemCodeVerification = "RedeemCodeVerification";
        public const string State_RedeemCodeProcess = "RedeemCodeProcess";
        public const string State_TunerConfigProcess = "TunerConfig";
        public const string State_CollectionLoading = "CollectionLoading";
        public const string State_AssetLocationInProcess = "AssetLocationInProcess";
        public const string State_SeasonBlackListInProcess = "SeasonBlackListInProcess";
        
        #endregion

        public const string State_Navigation = "Navigation";
        /// <summary>
        /// Format(PlaybackWideImage, "x") gives "x_Wide", and PlaybackHubImage gives "x_Hub".
        /// </summary>
        public const string PlaybackWideImage = "{0}_Wide";
        public const string PlaybackHubImage = "{0}_Hub";

        /// <summary>
        /// {0} and {1} become two nested folders under /Captions.
        /// </summary>
        public const string ClosedCaptionIsolatedDirectory = "/Captions/{0}/{1}";

        //Movie store genre option parameters
        public const string MovieStoreTopSellingOption = "SevenDaysPurchaseCount";
        /// <summary>
        /// Movie "top selling" and "top rentals" use seven-day counts, while TV "top selling" uses
        /// an all-time count.
        /// </summary>
        public const string MovieStoreTopRentalsOption = "SevenDaysRentalCount";
        public const string TVStoreTopSellingOption = "AllTimePurchaseCount";
        public const string StoreNewReleasesOption = "ReleaseDate";
        public const string StoreTopRatedOption = "AllTimeAverageRating";
        //Form header Html request 
        public const string FormHttpHeader = "Content-Type: application/x-www-form-urlencoded;";
        /// <summary>
        /// Lowercase pivot names, so a comparison must match this exact case.
        /// </summary>
        public const string CollectionPageMoviePivotName = "movie";
        public const string CollectionPageTVPivotName = "tv";
    }

    /// <summary>
    /// These keys are static fields, not consts. Entries ending in {0} are formatted with an item
    /// value to make one key per item.
    /// </summary>
    public static class ServiceRequestIds
    {
        public static string HomeRequest = "HomePageServiceRequest";
        public static string MovieStoreRequest = "MovieStoreServiceRequest";
        public static string TVStoreRequest = "TVStoreServiceRequest";
        public static string SpotlightRequest = "SpotlightServiceRequest";

        /// <summary>
        /// Format(MovieStoreVideosByFilterOptionsRequest, 3) gives
        /// "MovieStoreVideosByFilterOptionsServiceRequest3", so each filter option gets its own
        /// key.
        /// </summary>
        public static string MovieStoreVideosByFilterOptionsRequest = "MovieStoreVideosByFilterOptionsServiceRequest{0}";
        public static string TVStoreVideosByFilterOptionsRequest = "TVStoreVideosByFilterOptionsServiceRequest{0}";
        public static string MovieStoreGenresRefinersRequest = "MovieStoreGenresRefinersServiceRequest";
        public static string TVStoreGenresRefinersRequest = "TVStoreGenresRefinersServiceRequest";
        public static string MovieStoreGenresRequest = "MovieStoreGenresServiceRequest{0}";
        public static string TVStoreGenresRequest = "TVStoreGenresServiceRequest{0}";

        public static string StudiosRefinersRequest = "StudiosRefinersServiceRequest";
        public static string NetworksRefinersRequest = "NetworksRefinersServiceRequest";

        public static string StudiosRequest = "StudiosServiceRequest{0}";
        public static string NetworksRequest = "NetworksServiceRequest{0}";

        public static string LastNightShowsRequest = "LastNightShowsServiceRequest";
        public static string SearchRequest = "StoreSearchServiceRequest";
        public static string SuggestedSearchRequest = "SuggestedSearchRequest";
        public static string RelatedVideosRequest = "RelatedVideosServiceRequest";

        public static string TVDetailsRequest = "TVDetailsServiceRequest{0}";
        public static string MovieDetailsRequest = "MovieDetailsServiceRequest{0}";
        public static string PlayerRequest = "PlayerRequest{0}";
        public static string MusicHubRequest = "MusicHubRequest{0}";        
        public static string SettingsRequest = "SettingsServiceRequest";
        public static string AuthenticationRequest = "AuthenticationServiceRequest";
        public static string PurchaseHistoryRequest = "PurchaseHistoryServiceRequest";
        public static string CollectionRequest = "CollectionRequest";
        public static string AccountInfoRequest = "AccountInfoServiceRequest";
        public static string MovieStoreSetsDetailsRequest = "MovieStoreSetsDetailsServiceRequest";
        public static string EpisodeDetailsRequest = "EpisodeDetailsServiceRequest{0}";
        public static string CollectionSearchRequest = "CollectionSearchServiceRequest";
        public static string ActiveDownloadsRequest = "ActiveDownloadsRequest";
        public static string FeedbackRequest = "FeedbackServiceRequest";
        public static string PurchaseRequest = "PurchaseServiceRequest{0}";
        public static string RecommendedRequest = "RecommendedServiceRequest{0}";
        public static string SeasonRequest = "SeasonServiceRequest{0}";
        public static string SeasonDetailsRequest = "SeasonDetailsServiceRequest{0}";
        public static string EpisodesRequest = "EpisodesServiceRequest{0}";
        public static string ExtrasEpisodesRequest = "ExtraEpisodesServiceRequest{0}";
        public static string RedeemCodeRequest = "RedeemCodeRequest";
        public static string NewTVRequest = "NewTVServiceRequest";
        public static string NewMoviesRequest = "NewMoviesServiceRequest";
        public static string PurchaseHistoryInventoryRequest = "PurchaseHistoryInventoryRequest";
        public static string PurchaseOptionsRequest = "PurchaseOptionsServiceRequest";
        public static string AcceptTOSRequest = "AcceptTOSServiceRequest";
    }
}
