namespace GamesHub.Model
{
    using System;
    using System.Globalization;
    using Toolkit.Common;
    using GamesHub.Contracts;

    /// <summary>
    /// A simple helper class for XCE reporting with the correct banner metadata (client, user, etc).
    /// </summary>
    public sealed class XCEReporter
    {
        /// <summary>
        /// The component name where this XCE event occurred.
        /// </summary>
        private const string ComponentName = "XCEReporter";

        /// <summary>
        /// The current user's id string.
        /// </summary>
        private static string currentUserId;

        /// <summary>
        /// Prevents a default instance of the XCEReporter class from being created.
        /// </summary>
        private XCEReporter()
        {
        }

        /// <summary>
        /// Gets the user's device type {Console, Phone}
        /// </summary>
        public static string DeviceType
        {
            // Resolves the shell service on every read, so the value tracks the current
            // IShellCommon registration rather than one cached at startup.
            get
            {
                if (Container.Instance.Resolve<IShellCommon>().IsPhone)
                {
                    return XCEDeviceType.Phone.ToString();
                }
                else
                {
                    return XCEDeviceType.Console.ToString();
                }
            }
        }

        /// <summary>
        /// Gets the GUID that determines this browsing session.
        /// </summary>
        public static Guid AppSessionGuid { get; private set; }

        /// <summary>
        /// Gets the time at which this app session began.
        /// </summary>
        public static DateTime AppSessionStartTime { get; private set; }

        /// <summary>
        /// Never returns null: an unset id reads as an empty string, so report calls always pass a
        /// non-null user field.
        /// </summary>
        private static string CurrentUserId
        {
            get
            {
                return currentUserId == null ? string.Empty : currentUserId;
            }

            set
            {
                currentUserId = value;
            }
        }

        /// <summary>
        /// Begins a new browsing session by refreshing the GUID that determines an XCE session.
        /// </summary>
        public static void StartNewSession()
        {
            // Calling this again replaces both the session GUID and start time; events reported
            // afterwards belong to the new session.
            AppSessionGuid = Guid.NewGuid();
            AppSessionStartTime = DateTime.UtcNow;
        }

        /// <summary>
        /// Applies the current user's xuid to the log header.
        /// </summary>
        /// <param name="xuid">Current user's xuid.</param>
        public static void SetUser(ulong xuid)
        {
            // The local copy is updated before the provider is told, so page reports that follow
            // use the same id string the provider has.
            CurrentUserId = GetUserIdString(xuid);

            Container.Instance.GamesHubXCEProvider().SetUser(CurrentUserId);
        }

        /// <summary>
        /// Zero maps to an empty string rather than "x:0"; for example xuid 2533274 becomes
        /// "x:2533274".
        /// </summary>
        public static string GetUserIdString(ulong xuid)
        {
            return xuid == 0 ? string.Empty : string.Format(CultureInfo.InvariantCulture, "x:{0}", xuid);
        }

        /// <summary>
        /// A null, empty or whitespace gamertag gives an empty string; otherwise the gamertag gets
        /// the same "x:" prefix used for xuids.
        /// </summary>
        public static string GetUserGamerTagString(string gamerTag)
        {
            return string.IsNullOrWhiteSpace(gamerTag) ? string.Empty : string.Format(CultureInfo.InvariantCulture, "x:{0}", gamerTag);
        }

        /// <summary>
        /// Formats as eight upper-case hex digits with leading zeros, for example 0x1A2B becomes
        /// "00001A2B".
        /// </summary>
        public static string GetTitleIdString(uint titleId)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:X8}", titleId);
        }

        /// <summary>
        /// Fields left empty are passed as string.Empty, never null, and a null content is turned
        /// into an empty string too.
        /// </summary>
        public static void ReportPageAction(string actionTypeId, string content = null)
        {
            // The arguments are positional, so their order must match the provider's
            // ReportPageAction parameter list exactly.
            Container.Instance.GamesHubXCEProvider().ReportPageAction(
                CurrentUserId,
                string.Empty,
                "7",
                string.Empty,
                actionTypeId,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                content == null ? string.Empty : content);
        }

        /// <summary>
        /// Only the user id, page name and content carry data; the remaining fields are sent as
        /// empty strings or zero.
        /// </summary>
        public static void ReportPageView(string pageName, string content = null)
        {
            Container.Instance.GamesHubXCEProvider().ReportPageView(
                CurrentUserId,
                string.Empty,
                pageName,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                string.Empty,
                0u,
                0u,
                string.Empty,
                0u,
                string.Empty,
                string.Empty,
                string.Empty,
                content == null ? string.Empty : content);
        }
    }
}
