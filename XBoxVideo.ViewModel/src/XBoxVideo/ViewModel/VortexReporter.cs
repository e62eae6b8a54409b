/*
 * Builds telemetry events for app launch, media playback, page views, page actions and survey
 * feedback, and posts each one as a single pipe-separated string. Each static method on
 * VortexReporter creates a parameters object. Its base constructor fills the common Part A fields
 * (timestamps, session, hashed device and user ids, build and locale data), and the subclass
 * constructor then adds event-specific Part B fields. FormatParams flattens both dictionaries into
 * one string, and SendData posts it on a background task. Shared static state is the event counter
 * and session id in VortexReporterCommon and the last media position and video id in
 * VortexReporter. Exceptions thrown while building or queuing an event are caught and handed to
 * Unhandled rather than rethrown.
 */
using Microsoft.Phone.Info;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Windows;
using System.Threading.Tasks;
using System.Security.Cryptography;
using DaldaVan.ViewModel;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Static entry points used by the rest of the app; each wraps event construction and sending
    /// in its own try/catch.
    /// </summary>
    public class VortexReporter
    {

        /// <summary>
        /// Playback position in seconds at the last media report, shared across all videos; it is
        /// the baseline that the next report's duration is measured from.
        /// </summary>
        static double previousMediaActionTime = 0;
       /// <summary>
       /// Id of the video in the last report that had a non-null video; null until such a report
       /// arrives.
       /// </summary>
       static string previousVideoId;

        /// <summary>
        /// Sends an AppLaunch event that carries only the common Part A fields; the user argument
        /// is not read here.
        /// </summary>
        public static void SendAppLaunched(User user)
        {
          
            try
            {
                VortexAppLaunchedParameters param = new VortexAppLaunchedParameters();
                VortexReporterCommon.SendData(VortexReporterCommon.FormatParams(param));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }

        /// <summary>
        /// Duration is the absolute distance between the new position and the stored baseline, and
        /// the new position then becomes the baseline. Example: baseline 30, a pause reported at 75
        /// gives duration 45 and stores 75. A Play action resets the baseline to 0 first, so Play
        /// at 12 reports 12. A null video skips the video-change check but still sends an event.
        /// </summary>
        public static void SendMediaUsageReport(int action, PlayBack video,double newmediaPositionSc = 0)
        {
            try
            {

                if (video != null)
                {
                    // When a different video is reported, the baseline jumps to the new position
                    // so the first report for that video has duration 0, unless the action is
                    // Play, which resets it to 0 afterwards.
                    if (previousVideoId != null && previousVideoId != video.Id)
                    {
                        previousMediaActionTime = newmediaPositionSc;
                    }
                    previousVideoId = video.Id;
                }

                //if its playback is start
                if (action == (int)MediaControlAction.Play)
                {
                    //reset variable because new video has been started
                    previousMediaActionTime = 0;
                }

                //calculate playback duration since last stop/pause
                double playbackDuration = Math.Abs(newmediaPositionSc - previousMediaActionTime);

                //update current action time for next Report
                previousMediaActionTime = newmediaPositionSc;

                //create object of vortex parameters
                VortexMediaUsageParameters param = new VortexMediaUsageParameters(action, video, newmediaPositionSc, playbackDuration);

                //send param
                VortexReporterCommon.SendData(VortexReporterCommon.FormatParams(param));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }

        /// <summary>
        /// This function use to send page view data to reporting
        /// </summary>
        public static void SendPageView()
        {
            try
            {
                // The page URI is rebuilt from the navigation back stack and current service each
                // time, so it reflects navigation state at the moment of the call.
                string pageUri = VortexReporterCommon.CreatePageURI();
                VortexPageViewParameters param = new VortexPageViewParameters(pageUri);
                VortexReporterCommon.SendData(VortexReporterCommon.FormatParams(param));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }

        /// <summary>
        /// This function use to send page action data to reporting
        /// </summary>
        public static void SendPageAction(string action)
        {
            try
            {
                 // The same path-style URI as page views; the action name is appended to it later
                 // to form the destination.
                 string pageUri = VortexReporterCommon.CreatePageURI();
                VortexPageActionParameters param = new VortexPageActionParameters(pageUri,action);
                VortexReporterCommon.SendData(VortexReporterCommon.FormatParams(param));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }

        /// <summary>
        /// This function use to send user feedback
        /// </summary>
        /// <param name="responseOrdinal">feedback ordinal</param>
        /// <param name="responseType">feedback response type such as boolean,int etc.</param>
        /// <param name="response">feedback response value</param>    
        /// <param name="surveyResponseId">Unique survey response id</param>  
        public static void SendFeedback(string responseOrdinal, string responseType, string response, string surveyResponseId)
        {
            try
            {
                // The four feedback values are copied into Part B unchanged; no validation happens
                // here.
                FeedBackParameters param = new FeedBackParameters(responseOrdinal, responseType, response, surveyResponseId);

                VortexReporterCommon.SendData(VortexReporterCommon.FormatParams(param));
            }
            catch (Exception ex)
            {
                ex.Unhandled();
            }
        }
    }

    /// <summary>
    /// Shared helpers for numbering, formatting, page-path building and posting events, plus the
    /// per-process session id.
    /// </summary>
    public class VortexReporterCommon
    {
        /// <summary>
        /// Counter shared by every event type; it advances once per parameters object constructed,
        /// whether or not the event is later sent.
        /// </summary>
        static int eventId = 0;
        /// <summary>
        /// Generated once, when the class is first used, and reused by every event for the life of
        /// the process.
        /// </summary>
        static string sessionId = Guid.NewGuid().ToString();
        public static string SessionId { get { return sessionId; } }

        /// <summary>
        /// This function use to get next event for event sequence number
        /// </summary>
        /// <returns></returns>
        public static string GetNextEventId()
        {
            // Incremented before returning, so the first event gets "1".
            eventId++;
            return eventId.ToString();
        }


        public static String GetClientAppVersion()
        {
            var p = MainViewModel.Instance.AppSettings.PackageVersion;
            // Split with no arguments splits on whitespace. "Version 1.2.3" yields "1.2.3", while
            // a single-token value such as "1.2.3" is returned whole.
            return p.Split().Length > 1 ? p.Split()[1] : p;
        }

        /// <summary>
        /// Format data time to utc in string format
        /// </summary>
        /// <param name="time"> Datetime value </param>
        /// <returns></returns>
        public static string FormatDate(DateTime time)
        {
            // Literal T and Z are escaped in the pattern, giving a UTC ISO-8601 style string with
            // milliseconds. A value whose kind is already UTC is not shifted by ToUniversalTime.
            return time.ToUniversalTime().ToString("yyyy-MM-dd\\THH:mm:ss.fff\\Z");
        }

        /// <summary>
        /// This function use to format event parameters to send
        /// </summary>
        /// <param name="parameters">Vortex event parameters</param>
        /// <returns>Format vortext event parameters </returns>
        public static string FormatParams(VortexBasicParameters parameters)
        {
            // Part A values are written without their keys, so each value's meaning depends on its
            // position in the enumeration. Part B is written as key:value pairs after all of Part
            // A. Example: Part A {x:"0", y:"Track"} and Part B {M:"1"} give "0|Track|M:1".
            StringBuilder sb = new StringBuilder();
            foreach (var data in parameters.PartAData)
            {
                sb.Append(data.Value + "|");
            }
            foreach (var data in parameters.PartBData)
            {
                sb.Append(data.Key + ":" + data.Value + "|");
            }
            // Strips the trailing pipe. Part A is always populated by the base constructor, so the
            // builder is never empty here.
            return sb.ToString().Substring(0, sb.Length - 1);
        }

        public static string CreatePageURI()
        {
            StringBuilder sb = new StringBuilder();

            // Back-stack entries are appended in reverse of the order BackStack enumerates them,
            // then the current page is added last.
            foreach (var entry in MainViewModel.Instance.AppInstance.CurrentNavigation.BackStack.Reverse())
            {
                string url = entry.Source.OriginalString;
                // A source with no "id" anywhere counts as the home page. Otherwise, the text
                // between the first "id=" and the first "Service" becomes the segment; for example
                // "...?id=MoviesService..." adds "/Movies". A source containing "redirect" also
                // adds "/HomePage" after that segment.
                if(url !=null)
                {
                //for home page
                if (!url.Contains("id"))
                {
                    sb.Append("/").Append("HomePage");
                }

                if(url.Contains("id"))
                {
                    const string from = "id=";
                    const string to = "Service"; 

                    int posFrom = url.IndexOf(from);
                    int posTo = url.IndexOf(to); 

                    // Only extracts a segment when "Service" occurs after "id=", so the substring
                    // length is positive.
                    if(posTo > posFrom)
                    {
                       string substr = url.Substring(posFrom + 3, posTo - (posFrom + 3));
                        sb.Append("/").Append(substr);
                    }

                    if (url.Contains("redirect"))
                    {
                        sb.Append("/HomePage");
                    }
                }

                  
                }
             
            }

            //current view
            string current = MainViewModel.Instance.CurrentService.Id;
            // The current service id is cut before "Service" if present, otherwise before
            // "Request". "MoviesService" becomes "Movies". An id containing neither makes
            // Substring throw, and the calling method's catch handles that.
            string currentPage = current.Contains("Service") ? current.Substring(0, current.IndexOf("Service")) : current.Substring(0, current.IndexOf("Request"));
            sb.Append("/").Append(currentPage);

            //display unique pages and ignore multiple entries

            if (sb.ToString().Contains("/HomePage/HomePage"))
            {
                // Removes the first nine characters, the length of "/HomePage".
                // "/HomePage/HomePage/Movies" becomes "/HomePage/Movies".
                return sb.ToString().Substring(9);
            }
            
            
            return sb.ToString();
            
            
        }

        

        /// <summary>
        /// This function use to find page referrer url
        /// </summary>
        /// <param name="currentPageUri">Current page url</param>
        /// <returns></returns>
        public static string CreateReferrerPageURI(string currentPageUri)
        {
            // Returns everything before the last slash, so "/HomePage/Movies" gives "/HomePage". A
            // URI whose only slash is at the start, such as "/HomePage", gives an empty referrer.
            int index = currentPageUri.LastIndexOf("/");
            if (index != 0)
            {
                return currentPageUri.Substring(0, index);
            }
            return string.Empty;
        }

        /// <summary>
        /// This function use to get current page name 
        /// </summary>
        /// <param name="pageUri">Current page url</param>
        /// <returns></returns>
        public static string GetCurrentPageName(string pageUri)
        {
            // Returns the text after the last slash, so "/HomePage/Movies" gives "Movies". With no
            // slash, index is -1 and the whole string is returned.
            int index = pageUri.LastIndexOf("/");
            return pageUri.Substring(index + 1, pageUri.Length - index - 1);
        }

        /// <summary>
        ///  Post data to the Vortex reporting services
        /// </summary>
        /// <param name="data">Vortex event data</param>
        public static void SendData(string data)
        {
            // Fire-and-forget: the caller returns at once, and connectivity and sign-in are
            // checked on the background thread at send time. Events produced while offline or
            // signed out are silently dropped, and exceptions inside the task never reach the
            // caller's catch.
            Task.Run(() =>
            {
                // send to reporting only when user is logged in only
                if (MainViewModel.Instance.IsInternetAvailable && MainViewModel.Instance.IsAuthenticated)
                {
                    // Posts the pipe-separated payload with a fixed batch id header and a text/psv
                    // content type; the payload is the FormatParams output as is.
                    var webRequestHelper = new BrataLio.ViewModel.WebRequestHelper(BrataLio.ViewModel.RequestMethod.POST, BrataLio.ViewModel.ContentType.JSON_TEXTPLAIN)
                    {
                        Request = "https://data.xboxlive.com/event/auth0/00000000-0000-0000-0000-000000000000/0/data",
                        PostData = data,
                        AcceptHeaderRequired = true,
                        Headers = new System.Collections.Generic.Dictionary<string, string>()
                    };
                    webRequestHelper.Headers.Add("X-XBL-Batch-ID", "1");
                    webRequestHelper.Headers.Add("X-Content-Type", "text/psv");
                    webRequestHelper.CallWebService();
                }
            });
        }
    }

    #region Vortex Param

    /// <summary>
    /// Base for all event payloads. The constructor fills Part A before any subclass constructor
    /// runs, so subclasses add Part B afterwards. EventName is read during base construction, so an
    /// override must not depend on subclass fields, which are still unset at that point.
    /// </summary>
    public abstract class VortexBasicParameters
    {
        /// <summary>
        /// Abstract function for event name
        /// </summary>
        protected abstract string EventName { get; }

        /// <summary>
        /// Property for Basic event parameters
        /// </summary>
        public Dictionary<string, string> PartAData
        {
            get
            {
                // Created on first access so subclasses and the base constructor can add entries
                // without separate initialisation.
                if (partAData == null)
                {
                    partAData = new Dictionary<string, string>();
                }
                return partAData;
            }
        }

        //Vortex event part A property with values 
        Dictionary<string, string> partAData;

        /// <summary>
        /// Property for Specific event parameters
        /// </summary>
        public Dictionary<string, string> PartBData
        {
            get
            {
                if (partBData == null)
                {
                    partBData = new Dictionary<string, string>();
                }
                return partBData;
            }
        }

        //Vortex event part B property with values 
        Dictionary<string, string> partBData;
        /// <summary>
        /// Assigned once per object and written into both EventSequenceNumber and SequenceNumber.
        /// </summary>
        string eventSequenceNumber;
        string eventTimeStamp;

        /// <summary>
        /// construcator initialize common parameters
        /// </summary>
        public VortexBasicParameters()
        {
            //set basic parameters
            this.eventSequenceNumber = VortexReporterCommon.GetNextEventId();
            // One timestamp is reused for EventTimestamp and GenerationTimestamp, so both are
            // always identical.
            this.eventTimeStamp = VortexReporterCommon.FormatDate(DateTime.UtcNow);
            AddBasicParameters();
        }


        #region Method
        /// <summary>
        /// Add Part A parameters
        /// </summary>
        void AddBasicParameters()
        {
            // Insertion order matters because FormatParams writes Part A values positionally.
            // Adding, removing or reordering an entry shifts every later field in the output.
            PartAData.Add("Preamble1", "0");
            PartAData.Add("Preamble2", "Track");
            PartAData.Add("EventTimestamp", eventTimeStamp);
            PartAData.Add("EventSequenceNumber", eventSequenceNumber);
            PartAData.Add("Preamble3", "0");
            PartAData.Add("Preamble4", "0");
            PartAData.Add("AppName", "Entertainment.Video3"); //assign unique app name for vortex reporting
            PartAData.Add("EventName", EventName);
            PartAData.Add("GenerationTimestamp", eventTimeStamp);
            PartAData.Add("SessionStartTimestamp", VortexReporterCommon.FormatDate(MainViewModel.Instance.AppLaunchTime));
            PartAData.Add("SessionId", VortexReporterCommon.SessionId);
            // The raw device id bytes are hashed with SHA-256 and only the hash, converted by
            // ByteToString, is sent.
            using (SHA256 shaM = new SHA256Managed())
            {
                // get unique device id
                object uniqueDeviceId = DeviceExtendedProperties.GetValue("DeviceUniqueId");
                byte[] buffer = (byte[])uniqueDeviceId;
                byte[] byteData = shaM.ComputeHash(buffer);
                string hashedId = byteData.ByteToString();
                PartAData.Add("DeviceId", hashedId);
            }
            PartAData.Add("VisitorId", string.Empty);
            // The user id is only included when authenticated; it is UTF-8 encoded and SHA-256
            // hashed, otherwise an empty field is written.
            string xuid = MainViewModel.Instance.IsAuthenticated ? MainViewModel.Instance.AuthenticatedUser.XUID : string.Empty;
            string sha256EncodeXuid = string.Empty;
            if (!string.IsNullOrEmpty(xuid))
            {
                using (SHA256 shaM = new SHA256Managed())
                {
                    sha256EncodeXuid = (shaM.ComputeHash(xuid.ToUTF8ByteArray())).ByteToString();
                }
            }
            PartAData.Add("UserXuid", sha256EncodeXuid);
            PartAData.Add("IsUserXboxLive", true.ToString());
            PartAData.Add("HardwareInfo", "Touch");
            PartAData.Add("OEMId", string.Empty);
            PartAData.Add("InstallId", MainViewModel.Instance.AppSettings.InstallId);
            PartAData.Add("SequenceNumber", eventSequenceNumber);
            PartAData.Add("BuildNumber", VortexReporterCommon.GetClientAppVersion());
            PartAData.Add("BuildBranchInfo", "wec_main_dev_indio");
            PartAData.Add("BuildArchitecture", "ARM");
            PartAData.Add("MarketplaceLocation", MainViewModel.Instance.AppSettings.CurrentRegionString);
            TimeSpan utcOffset = TimeZoneInfo.Local.GetUtcOffset(DateTime.Now);
            // Offset in hours rounded to one decimal: -300 minutes gives "-5" and +330 gives
            // "5.5". ToString uses the current culture, so the decimal separator follows it.
            var offset = Math.Round((float)utcOffset.TotalMinutes / 60d, 1).ToString();
            PartAData.Add("TimezoneOffset", offset);
            PartAData.Add("UserLanguage", MainViewModel.Instance.AppSettings.CurrentRegionCultureString ?? string.Empty);
            PartAData.Add("IsTest", "0");
            PartAData.Add("UserAge", string.Empty);
            PartAData.Add("UserGender", string.Empty);
            PartAData.Add("UserEnvironment", "PROD");
            PartAData.Add("OSLanguage", System.Globalization.CultureInfo.CurrentUICulture.Name);
            PartAData.Add("FlightId", string.Empty);
            PartAData.Add("FlightNumber", string.Empty);
            PartAData.Add("Reserved1", string.Empty);
            PartAData.Add("Reserved2", string.Empty);
            PartAData.Add("Reserved3", string.Empty);
            PartAData.Add("Reserved4", string.Empty);
        }
        #endregion
    }

    /// <summary>
    /// AppLaunch event with no Part B fields, so its payload is Part A values only.
    /// </summary>
    public class VortexAppLaunchedParameters : VortexBasicParameters
    {
        protected override string EventName { get { return "AppLaunch"; } }
    }

    public class VortexMediaUsageParameters : VortexBasicParameters
    {
        int action;
        PlayBack video;
        double newMediaPositionSc;
        double playbackDuration;
        string formattedOffset;
        TimeSpan timeZoneOffset;

        /// <summary>
        /// Fields are stored before AddOrEditEventParameters runs because that method reads them;
        /// the base constructor has already filled Part A.
        /// </summary>
        public VortexMediaUsageParameters(int action, PlayBack video, double newMediaPositionSc, double playbackDuration)
        {
            this.action = action;
            this.video = video;
            this.newMediaPositionSc = newMediaPositionSc;
            this.playbackDuration = playbackDuration;
            AddOrEditEventParameters();
        }

        protected override string EventName { get { return "MediaUsage"; } }

        /// <summary>
        /// This function use to add by default data in to parameters
        /// </summary>
        void AddOrEditEventParameters()
        {
            // "Movie" only for marketplace movies; every other type, and a null video, is reported
            // as "TVEpisode".
            PartBData.Add("MediaType", video != null && video.MediaType == VideoType.VideoMarketplaceMovie ? "Movie" : "TVEpisode");             
            if (video != null)
            {
                PartBData.Add("ProviderMediaId", video.MediaId);
                PartBData.Add("ProviderMediaInstanceId", video.Id);
                PartBData.Add("BingId", video.MediaId);
                // Duration in seconds converted to milliseconds, for example 1500 seconds gives
                // "1500000".
                PartBData.Add("MediaLengthMs", (video.DurationinSeconds * 1000).ToString());
                // Signed in with a purchase gives Purchase/Collection, signed in without one gives
                // Stream/Store, and signed out gives FreeStream/Store.
                PartBData.Add("AcquisitionType", MainViewModel.Instance.IsAuthenticated ? video.IsPurchased ? "Purchase" : "Stream" : "FreeStream");
                PartBData.Add("AcquisitionContext", MainViewModel.Instance.IsAuthenticated ? video.IsPurchased ? "Collection" : "Store" : "Store");
                PartBData.Add("AcquisitionContextType", video.MediaType == VideoType.VideoMarketplaceMovie ? "Movie" : "TVEpisode");
                PartBData.Add("AcquisitionContextId", video.MediaId);
                // Marked as streaming ("1") only when there is no offline URL and the video is not
                // local.
                PartBData.Add("PlaybackIsStream", video.OfflineUrl == null && video.MediaType != VideoType.LocalVideo ? "1" : "0");
                PartBData.Add("PlaybackIsTethered", "-1");
            }
            PartBData.Add("MediaControlAction", action.ToString());
            //set paybacl speed 1.0 for normal video playback, for stop set 0.0
            switch ((MediaControlAction)action)
            {
                // Play and PlayResume report speed 1.0, Stop reports 0.0, and every other action
                // writes an empty value.
                case MediaControlAction.Play:
                case MediaControlAction.PlayResume:   
                    PartBData.Add("PlaybackSpeed", "1.0");
                    break;
                case MediaControlAction.Stop:
                    PartBData.Add("PlaybackSpeed", "0.0");
                    break;
                default:
                    PartBData.Add("PlaybackSpeed", string.Empty);
                    break;
            }
            // Both numbers are written with default double formatting, exactly as the caller
            // passed them.
            PartBData.Add("MediaPositionMs", newMediaPositionSc.ToString());
            PartBData.Add("PlaybackDurationMs", playbackDuration.ToString());
        }
    }

    /// <summary>
    /// PageView event built from a path-style page URI.
    /// </summary>
    public class VortexPageViewParameters : VortexBasicParameters
    {
        string pageUri;

        public VortexPageViewParameters(string pageUri)
        {
            this.pageUri = pageUri;
            AddOrEditEventParameters();
        }
        
        protected override string EventName { get { return "PageView"; } }

        /// <summary>
        /// This function use to add by default data in to parameters
        /// </summary>
        void AddOrEditEventParameters()
        {
            PartBData.Add("PageURI", pageUri);
            // Name and referrer are derived from the same URI: "/HomePage/Movies" gives PageName
            // "Movies" and RefererPageURI "/HomePage".
            PartBData.Add("PageName", VortexReporterCommon.GetCurrentPageName(pageUri));
            PartBData.Add("RefererPageURI", VortexReporterCommon.CreateReferrerPageURI(pageUri));
            PartBData.Add("PageTypeId", "2");
            PartBData.Add("RefererPageTypeId", "2");
            PartBData.Add("PageTags", string.Empty);
            PartBData.Add("PageParameters", string.Empty);
            PartBData.Add("ProductCatalogId", "5");
            PartBData.Add("ProductID", "1");
            // TemplateId carries the session id, so it is the same for every page event in a
            // process.
            PartBData.Add("TemplateId", VortexReporterCommon.SessionId);
            // Size comes from the application host content's actual width and height at the time
            // the event is built.
            PartBData.Add("ResolutionWidth", Application.Current.Host.Content.ActualWidth.ToString());
            PartBData.Add("ResolutionHeight", Application.Current.Host.Content.ActualHeight.ToString());
            PartBData.Add("ScreenStateId", "1");
            PartBData.Add("ColorDepth", string.Empty);
            PartBData.Add("SkinId", string.Empty);
            PartBData.Add("CampaignId", string.Empty);
            PartBData.Add("GroupId", string.Empty);
            PartBData.Add("ContentJsonVersion", "1.1");
            PartBData.Add("Content", string.Empty);
        }
    }

    public class VortexPageActionParameters : VortexBasicParameters
    {
        string pageUri;
        string action;

        public VortexPageActionParameters(string pageUri,string action)
        {
            this.pageUri = pageUri;
            this.action = action;
            AddOrEditEventParameters();
        }

        protected override string EventName { get { return "PageAction"; } }

        /// <summary>
        /// This function use to add by default data in to parameters
        /// </summary>
        void AddOrEditEventParameters()
        {
            // Action type and input method are fixed, so every page action is reported with the
            // same type and with input method "8".
            PartBData.Add("ActionTypeId", "41");
            //button '8' = Touch
            //checkbox '7' = Touch
            //hyperlink '42' = Touch
            //browsing item '9' = Touch
            //swipe '80' = Touch
            PartBData.Add("ActionInputMethodId", "8");
            PartBData.Add("PageURI", pageUri);
            PartBData.Add("PageName", VortexReporterCommon.GetCurrentPageName(pageUri));
            // Destination is the page URI plus the action name, for example "/HomePage/Movies"
            // with "Play" gives "/HomePage/Movies/Play".
            PartBData.Add("DestinationPageURI", string.Format("{0}/{1}",pageUri,action));
            PartBData.Add("PageTypeId", "2");
            PartBData.Add("TemplateId", VortexReporterCommon.SessionId);
            PartBData.Add("ScreenStateId", "1");
            PartBData.Add("CampaignId", string.Empty);
            PartBData.Add("GroupId", string.Empty);
            PartBData.Add("ContentJsonVersion", "1.1");
            PartBData.Add("Content", string.Empty);
        }
    }

    /// <summary>
    /// SurveyResponse event; the four values start empty but are always overwritten by the
    /// constructor.
    /// </summary>
    public class FeedBackParameters : VortexBasicParameters
    {
        string responseOrdinal = string.Empty;
        string responseType = string.Empty;
        string response = string.Empty;
        string surveyResponseId = string.Empty;

        public FeedBackParameters(string responseOrdinal, string responseType, string response, string surveyResponseId)
        {
            this.responseOrdinal = responseOrdinal;
            this.responseType = responseType;
            this.response = response;
            this.surveyResponseId = surveyResponseId;
            AddOrEditEventParameters();
        }

        protected override string EventName { get { return "SurveyResponse"; } }

        /// <summary>
        /// This function use to add by default data in to parameters
        /// </summary>
        void AddOrEditEventParameters()
        {
            // The same survey id is sent with every response; only the response id, ordinal, type
            // and value vary per call.
            PartBData.Add("SurveyId", "37C2785A-F88F-4971-9D3F-E2CF7BEC75D2");
            PartBData.Add("SurveyResponseId", surveyResponseId); //get unique id for each unique response                  
            PartBData.Add("ResponseOrdinal", responseOrdinal);
            PartBData.Add("ResponseType", responseType);
            PartBData.Add("Response", response);
        }

    }


    #endregion

    #region Vortex Standalone

    public class VortexReporterStandAlone
    {
    } 
    #endregion
}
