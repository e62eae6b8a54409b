/*
 * Keeps per-user playback records in the app settings, converts durations between "h:m:s" text,
 * seconds and localized labels, reads caption files saved in isolated storage, and fetches caption
 * text and streaming locations from web services. Every history and caption lookup is scoped to
 * the signed-in user's XUID from MainViewModel. FormatCaptions rewrites downloaded caption text
 * before it is returned. Getting a streaming location takes two steps: the public
 * GetAssetLocationForStreaming finds a media instance for the video and sets the app busy flag
 * around the private overload, which posts the XML location request and reports back through the
 * callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using BrataLio.ViewModel;
using System.IO.IsolatedStorage;
using System.Xml.Serialization;
using System.IO;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class PlaybackHelper
    {
        #region Public Members

        /// <summary>
        /// Finds the entry matching both the id and the current user, or appends a new one starting
        /// at position 0. durationinSeconds is used only when a new entry is created, so an
        /// existing entry keeps its stored duration.
        /// </summary>
        public static PlaybackHistoryItem GetPlaybackItemInstance(string id, double durationinSeconds)
        {
            var playbackItem = MainViewModel.Instance.AppSettings.PlaybackHistory.Where(p => p.Id == id && p.XUID == MainViewModel.Instance.AuthenticatedUser.XUID).FirstOrDefault();

            if (playbackItem == null)
            {
                playbackItem = new PlaybackHistoryItem() { Id = id, DurationinSeconds = durationinSeconds, StartupPositioninSeconds = 0, XUID = MainViewModel.Instance.AuthenticatedUser.XUID };

                MainViewModel.Instance.AppSettings.PlaybackHistory.Add(playbackItem);
            }

            return playbackItem;
        }

        public static Video GetRecentlyPlayedItem()
        {
            // The entry with the newest LastPlayedDate among the current user's entries wins. The
            // returned Video has only Id set, and null means the user has no history.
            var playbackItem = MainViewModel.Instance.AppSettings.PlaybackHistory.Where(p => p.XUID == MainViewModel.Instance.AuthenticatedUser.XUID).OrderByDescending(dt=>dt.LastPlayedDate).FirstOrDefault();

            Video video = null;

            if( playbackItem != null)
            {
                video = new Video();
                video.Id = playbackItem.Id;
            }

            return video;
        }


        public static string GetRecentlyPlayedEpisode(List<string> episodeIdList)
        {
            // Uses the same ordering as GetRecentlyPlayedItem but only looks at ids in
            // episodeIdList. An empty string, not null, means none of the episodes has any
            // history.
            var playbackItem = MainViewModel.Instance.AppSettings.PlaybackHistory.Where(p => p.XUID == MainViewModel.Instance.AuthenticatedUser.XUID && episodeIdList.Contains(p.Id)).OrderByDescending(dt => dt.LastPlayedDate).FirstOrDefault();

            if (playbackItem != null)
            {
                return playbackItem.Id;
            }

            return string.Empty;
        }


        /// <summary>
        /// Expects "h:m:s". For "01:30:05" the parts give 1 h 30 min 5 s, so the result is 5405.
        /// Null, text without a colon, or fewer than three parts (such as "90:05") give 0, and any
        /// parts after the third are ignored. A part that is not an integer, such as "05.5", makes
        /// Convert.ToInt32 throw, and nothing here catches it.
        /// </summary>
        public static double ConvertDurationtoSeconds(string duration)
        {
            TimeSpan ts = new TimeSpan();

            if (duration != null)
            {
                if (duration.Contains(':'))
                {
                    string[] parts = duration.Split(':');

                    if (parts.Count() >= 3)
                    {
                        ts = new TimeSpan(Convert.ToInt32(parts[0]), Convert.ToInt32(parts[1]), Convert.ToInt32(parts[2]));
                    }
                }
            }

            return ts.TotalSeconds;
        }


        /// <summary>
        /// Fractional seconds are dropped by the int casts. For example, 5405 gives 1 h, 30 min, 5
        /// s. Without showTwoFields, hours are folded into the minutes count, so 5405 renders as
        /// 90 minutes.
        /// </summary>
        public static string ConvertToDurationFormat(double duration, bool showTwoFields = false)
        {

            int hours = (int)(duration) / 3600;
            int minutes = ((int)(duration) % 3600) / 60;
            int seconds = ((int)(duration) % 3600) % 60;

            // Two-field mode shows the largest nonzero pair of units: 5405 gives hours and minutes
            // (1, 30) and drops the seconds, while 125 gives minutes and seconds (2, 5).
            if (hours > 0 && showTwoFields)
            {
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_DurationText_HoursAndMinutes"), hours, minutes);
            }
            else if (minutes > 0 && showTwoFields)
            {
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_DurationText_MinutesAndSeconds"), minutes, seconds);
            }
            else if (minutes > 0 || hours > 0)
            {
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_DurationText_MinutesCount"), hours * 60 + minutes);
            }
            else
            {
                return string.Format(MainViewModel.Instance.GetStringResource("WP8_VIDEO_DurationText_SecondsCount"), seconds);
            }
        }


        /// <summary>
        /// Each ClosedCaption holds only the file name as GetFileNames returns it, which is the
        /// captionName that GetDownloadedCaption expects. A missing folder gives an empty list. An
        /// exception is passed to Unhandled, and whatever entries were gathered so far are
        /// returned.
        /// </summary>
        public static List<ClosedCaption> GetCaptionsListForDownloadedVideo(string videoId)
        {
            List<ClosedCaption> captionsList = new List<ClosedCaption>();

            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                try
                {
                    string directoryName = string.Format("/Captions/{0}/{1}", MainViewModel.Instance.AuthenticatedUser.XUID, videoId);

                    if (isoStore.DirectoryExists(directoryName))
                    {
                        string[] files = isoStore.GetFileNames(directoryName + "\\*.*");

                        foreach (string file in files)
                        {
                            ClosedCaption caption = new ClosedCaption();
                            caption.Name = file;
                            captionsList.Add(caption);
                        }
                    }
                }
                catch (Exception e)
                {
                    e.Unhandled();
                }
            }

            return captionsList;
        }



        /// <summary>
        /// The method has no await, so it completes synchronously. It returns the whole file as
        /// text, or null when the file is absent or reading throws, with the exception passed to
        /// Unhandled.
        /// </summary>
        public static async Task<string> GetDownloadedCaption(string videoId, string captionName)
        {
            string data = null;

            using (IsolatedStorageFile isoStore = IsolatedStorageFile.GetUserStoreForApplication())
            {
                try
                {
                    string directoryName = string.Format("/Captions/{0}/{1}", MainViewModel.Instance.AuthenticatedUser.XUID, videoId);

                    if (isoStore.FileExists(directoryName + "\\" + captionName))
                    {
                        var isoReceiveStream = isoStore.OpenFile(directoryName + "\\" + captionName, FileMode.Open, FileAccess.Read);
                        StreamReader reader = new StreamReader(isoReceiveStream);
                        data = reader.ReadToEnd();
                        reader.Close();
                    }
                }
                catch (Exception e)
                {
                    e.Unhandled();
                }
            }

            return data;
        }
        #endregion

        #region Async

        /// <summary>
        /// A null response makes the regex call in FormatCaptions throw. The catch there handles
        /// it, so null is returned.
        /// </summary>
        public async static Task<string> DownloadClosedCaption(string url)
        {
            WebRequestHelper wrh = new WebRequestHelper(RequestMethod.GET);
            wrh.Request = url;
            return FormatCaptions(await wrh.CallWebServiceAsync());
        }

        private static string FormatCaptions(string data)
        {
            string Styleingstr = "<styling><style xml:id='s1' tts:color='white' tts:fontSize='22px' tts:fontFamily='sansSerif' tts:backgroundColor='transparent' tts:textOutline='black 1px 0px'/></styling>";
            try
            {
                // The pattern is greedy and does not cross line breaks, so a match runs from
                // tts:origin=' to the last %' on that line. For example, tts:origin='10% 80%'
                // becomes tts:origin='0% 75%'. Each matched text is replaced everywhere it occurs.
                foreach (System.Text.RegularExpressions.Match m in System.Text.RegularExpressions.Regex.Matches(data, "tts:origin='.*%'"))
                {
                    data = data.Replace(m.Value, "tts:origin='0% 75%'");
                }

                // Replaces the first <styling>...</styling> block, end tag included, with the
                // fixed style in Styleingstr, and String.Replace also swaps any identical copy of
                // that block. Text without a styling block keeps its own. Any exception goes to
                // Unhandled, and the text as rewritten so far is returned.
                if (data.Contains("<styling"))
                {
                    int Startindex = data.IndexOf("<styling>");
                    int EndIndex = data.IndexOf("</styling>");
                    EndIndex = EndIndex + "</styling>".Length;
                    string oldstyleing = data.Substring(Startindex, EndIndex - Startindex);
                    data = data.Replace(oldstyleing, Styleingstr);
                }

            }
            catch (Exception e)
            {
                e.Unhandled();
            }

            return data;
        }

        /// <summary>
        /// If there is no streaming media instance, the callback fails at once with a fixed message
        /// and the busy flag is never touched. Otherwise the flag is raised on the dispatcher when
        /// online and cleared on the dispatcher after the callback has run. Success also requires a
        /// non-null PlaybackUrl.
        /// </summary>
        public static void GetAssetLocationForStreaming(string videoId, Action<bool, LocationInfo, string> callback)
        {
            var mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(videoId);

            if (mediaInstance != null)
            {
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                {
                    if (MainViewModel.Instance.IsInternetAvailable)
                    {
                        MainViewModel.Instance.SetAppBusy("AssetLocationInProcess", true);
                    }

                }), "");

                var instanceId = mediaInstance.MediaInstanceId;
                var licenseRight = mediaInstance.LicenseRight.ToString();

                GetAssetLocationForStreaming(instanceId, licenseRight, (bool isSuccess, LocationInfo assetLocation, string error) =>
                {
                    if (isSuccess && assetLocation != null && assetLocation.PlaybackUrl != null)
                    {
                        callback(true, assetLocation, null);
                    }
                    else
                    {
                        callback(false, null, error);
                    }

                    MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>((s) =>
                    {
                        MainViewModel.Instance.SetAppBusy("AssetLocationInProcess", false);
                    }), "");
                });
            }
            else
            {
                callback(false, null, "H264 format unavailable");
            }
        }

        private static void GetAssetLocationForStreaming(string instanceId, string licenseRight, Action<bool, LocationInfo, string> callback)
        {
            // With no connection, the method returns without sending a request or calling the
            // callback.
            if (!MainViewModel.Instance.IsInternetAvailable)
            {
                return;
            }

            string requestInput = "<LocationRequest xmlns='http://schemas.zune.net/commerce/2009/01' xmlns:i='http://www.w3.org/2001/XMLSchema-instance'><LocationInputs><LocationInput><InstanceID>{0}</InstanceID><LicenseRight>{1}</LicenseRight><LogToDownloadHistory>{2}</LogToDownloadHistory></LocationInput></LocationInputs> <TunerInfo><ID>00000000-0000-0000-0000-000000000000</ID><Name>{3}</Name><Type>WinPhone8Video</Type><Version>1.0.0</Version></TunerInfo></LocationRequest>";

            // The instance id loses its urn:uuid: prefix and is upper-cased, so urn:uuid:ab12
            // becomes AB12. The remaining placeholders take the license right, true for logging to
            // download history, and the device id as the tuner name.
            string requestBody = string.Format(requestInput, instanceId.Replace("urn:uuid:", "").ToUpper(), licenseRight, "true", MainViewModel.Instance.DeviceUniqueId);

            string baseUrl = @"https://musicdelivery-ssl.xboxlive.com/v2/{0}/video/asset/location";

            var wrh = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            // The region culture string fills the path segment of the location URL.
            wrh.Request = string.Format(baseUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            
            wrh.AcceptHeaderRequired = true;

            // The Authorization header is added only when an XSTS token exists. It is built from
            // the first Xui claim's Uhs and the token.
            if (MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP != null)
            {
                wrh.Headers = new Dictionary<string, string>();
                wrh.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));
            }

            wrh.PostData = requestBody;
            // The handler is subscribed before CallWebService runs, so the completion is not
            // missed. A response that parses but has no PlaybackUrl counts as a failure, with the
            // raw response text passed as the error.
            wrh.DownloadFinished += (s, de) =>
            {
                if (string.IsNullOrEmpty(de.Error))
                {
                    var assetLocation = LocationInfo.Parse(de.Result);

                    if (assetLocation != null && assetLocation.PlaybackUrl != null)
                    {
                        callback(true, assetLocation, null);
                    }
                    else
                    {
                        callback(false, null, de.Result);
                    }
                }
                else
                {
                    callback(false, null, de.Error);
                }
            };

            wrh.CallWebService();
        }
        #endregion
    }
}
