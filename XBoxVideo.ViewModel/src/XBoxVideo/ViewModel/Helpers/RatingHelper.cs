/*
 * Reads and writes the signed-in user's media ratings on the Xbox Live ratings service. It keeps
 * two shared values on MainViewModel.Instance in step: RatingHistory, a map from media id to a
 * rating string such as "4OUTOF5", and the service's SyncToken. GetRatingHistory fills the map
 * from scratch. AddRating posts one rating, updates the map and then calls GetRating with
 * UseSyncToken to refresh the token. GetRating answers media-id lookups from the map when it can;
 * otherwise it builds a URL with PrepareRequestUrl and parses the reply with GetRatingFromData or
 * GetSyncToken. Authorized requests carry an XBL3.0 header built from the user's XSTS token, plus
 * the app's User-Agent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel.Helpers
{
    public class RatingHelper
    {
        /// <summary>
        /// Posts ratingValue for one media item as an XML body with the id upper-cased; the value
        /// is followed by "OUTOF5", so a rating of 4 is sent as "4OUTOF5".
        /// </summary>
        public static async Task AddRating(double ratingValue, string id, string mediaType)
        {
            var data = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            data.Request = string.Format("https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}",
                        MainViewModel.Instance.AuthenticatedUser.XUID, 
                        MainViewModel.Instance.AppSettings.CurrentLanguage.ToUpper()) + "&deviceType=XblWinClient";

            data.PostData = string.Format("<?xml version=\"1.0\" encoding=\"UTF-8\"?><MediaRatingsPost><Ratings><UserRating><MediaId>{0}</MediaId><MediaType>{1}</MediaType><Rating>{2}OUTOF5</Rating></UserRating></Ratings></MediaRatingsPost>",
                  id.ToUpper(), mediaType, ratingValue);
            data.AcceptHeaderRequired = true;
            data.Headers = new Dictionary<string,string>();
            data.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", 
                MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, 
                MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));
            var header = MainViewModel.Instance.RequestHeaders.Where(k => k.Key == "User-Agent").FirstOrDefault();
            data.Headers.Add(header.Key, header.Value);
            await data.CallWebServiceAsync();

            // Removing before Add replaces any earlier rating for this id, since Dictionary.Add
            // throws on a key that is already present.
            if (MainViewModel.Instance.RatingHistory.ContainsKey(id))
            {
                MainViewModel.Instance.RatingHistory.Remove(id);
            }
            MainViewModel.Instance.RatingHistory.Add(id, string.Format("{0}OUTOF5", ratingValue));
            // Requests the ratings changed since the stored SyncToken; GetSyncToken stores the new
            // token from the reply.
            await RatingHelper.GetRating(id, RatingUrlType.UseSyncToken);
        }

        /// <summary>
        /// Returns a single-character rating for MediaId lookups and the service's SyncToken for
        /// ReadAll and UseSyncToken; returns an empty string when no response body comes back.
        /// </summary>
        public static async Task<string> GetRating(string id, RatingUrlType type)
        {
            var strRating = string.Empty;
            if (type == RatingUrlType.MediaId)
            {
                var pairItem = MainViewModel.Instance.RatingHistory.Where(item => item.Key == id).FirstOrDefault();
                if (!pairItem.Equals(default(KeyValuePair<string, string>)))
                {
                    // Only the first character of the stored string is kept, so "4OUTOF5" yields
                    // "4".
                    strRating = pairItem.Value[0].ToString();
                }
            }
            // The service is called when the map had no entry for a MediaId lookup, and always for
            // the other two types.
            if (strRating == string.Empty || type != RatingUrlType.MediaId)
            {
                var data = new WebRequestHelper(RequestMethod.GET);
                data.Request = PrepareRequestUrl(id, type);
                data.AcceptHeaderRequired = true;

                // Without an XSTS token the GET is sent with neither Authorization nor User-Agent
                // header.
                if (MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP != null)
                {
                    data.Headers = new Dictionary<string, string>();
                    data.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}",
                                    MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs,
                                    MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));
                    var header = MainViewModel.Instance.RequestHeaders.Where(k => k.Key == "User-Agent").FirstOrDefault();
                    data.Headers.Add(header.Key, header.Value);
                }

                var strResponse = await data.CallWebServiceAsync();
                if (!string.IsNullOrEmpty(strResponse))
                {
                    if (type == RatingUrlType.ReadAll)
                    {
                        strRating = GetSyncToken(strResponse);
                    }
                    else if (type == RatingUrlType.MediaId)
                    {
                        strRating = GetRatingFromData(strResponse);
                    }
                    else if (type == RatingUrlType.UseSyncToken)
                    {
                        strRating = GetSyncToken(strResponse);
                    }
                }
            }

            return strRating;
        }

        /// <summary>
        /// Builds the GET URL from the user's ratings path and locale, then adds MaxItems=100 for
        /// ReadAll, SyncToken plus MaxItems=100 for UseSyncToken (or only MaxItems=100 when no
        /// token is stored), and MediaId for any other type.
        /// </summary>
        static string PrepareRequestUrl(string id, RatingUrlType type)
        {
            var url = new StringBuilder();
            // The current tick count gives every call a distinct URL.
            url.Append(string.Format("https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}&dummyParameter={2}",
                        MainViewModel.Instance.AuthenticatedUser.XUID,
                        MainViewModel.Instance.AppSettings.CurrentLanguage.ToUpper(),
                        DateTime.Now.Ticks));

            if (type == RatingUrlType.ReadAll)
            {
                url.Append("&MaxItems=100");
            }
            else if(type == RatingUrlType.UseSyncToken)
            {
                if (!string.IsNullOrEmpty(MainViewModel.Instance.SyncToken))
                {
                    url.Append(string.Format("&SyncToken={0}&MaxItems=100", MainViewModel.Instance.SyncToken));
                }
                else
                {
                    url.Append("&MaxItems=100");
                }
            }
            else
            {
                url.Append(string.Format("&MediaId={0}", id.ToUpper()));
            }
            url.Append("&deviceType=XblWinClient");

            return url.ToString();
        }

        /// <summary>
        /// Returns the first character of the Rating field of the last element in the Ratings
        /// array, or "0" when the array is missing or empty or the JSON fails to parse.
        /// </summary>
        static string GetRatingFromData(string data)
        {
            var strRating = string.Empty;
            try
            {
                var response = JObject.Parse(data);
                if (response != null)
                {
                    var ratings = response["Ratings"] as JArray;
                    if (ratings != null)
                    {
                        foreach (JToken rating in ratings)
                        {
                            strRating = rating["Rating"].JsonValueToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }

            if (strRating != string.Empty)
            {
                return strRating[0].ToString();
            }
            return "0";
        }

        /// <summary>
        /// Stores a non-empty SyncToken on MainViewModel and returns what was read; the result is
        /// empty on a parse failure.
        /// </summary>
        static string GetSyncToken(string data)
        {
            string syncToken = string.Empty;
            try
            {
                var response = JObject.Parse(data);
                if (response != null)
                {
                    syncToken = response["SyncToken"].JsonValueToString();
                    if (!string.IsNullOrEmpty(syncToken))
                    {
                        MainViewModel.Instance.SyncToken = syncToken;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
            return syncToken;
        }

        /// <summary>
        /// Rebuilds RatingHistory from the first 100 ratings on the service and stores the
        /// SyncToken from the same reply; being async void, it cannot be awaited, so callers are
        /// not told when the map is filled.
        /// </summary>
        public static async void GetRatingHistory()
        {
            // Clearing first means a failed call leaves the map empty rather than holding older
            // entries.
            MainViewModel.Instance.RatingHistory.Clear();
            var req = new WebRequestHelper(RequestMethod.GET, ContentType.JSON);
            req.Headers = new Dictionary<string, string>();
            req.AcceptHeaderRequired = true;
            try
            {
                req.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}",
                    MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs,
                    MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));

                req.Request = string.Format("https://signals-ratings.xboxlive.com/users/xuid({0})/ratings?locale={1}&MaxItems=100&deviceType=XblWinClient",
                    MainViewModel.Instance.AuthenticatedUser.XUID, MainViewModel.Instance.AppSettings.CurrentLanguage.ToUpper());

                var response = await req.CallWebServiceAsync();
                var jsonData = JObject.Parse(response);
                string mediaId = string.Empty, rating = string.Empty;
                if (jsonData != null)
                {
                    var ratings = jsonData["Ratings"] as JArray;
                    if (ratings != null)
                    {
                        foreach (JToken rat in ratings)
                        {
                            mediaId = rat["MediaId"].JsonValueToString();
                            rating = rat["Rating"].JsonValueToString();
                            // Add throws on a repeated MediaId; the catch below then ends the loop
                            // and the SyncToken line is skipped.
                            MainViewModel.Instance.RatingHistory.Add(mediaId, rating);
                        }
                    }
                    MainViewModel.Instance.SyncToken = jsonData["SyncToken"].JsonValueToString();
                }
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }
    }
}
