// Stand-in for the native telemetry provider GamesHubTracing.CWindowsPhoneGamesAppXCEProvider.
// Reports are written to System.Diagnostics.Trace, one line each, after the user set with SetUser.
namespace GamesHubTracing
{
    using System;
    using System.Diagnostics;

    public sealed class CWindowsPhoneGamesAppXCEProvider
    {
        private static readonly CWindowsPhoneGamesAppXCEProvider current = new CWindowsPhoneGamesAppXCEProvider();

        private string user = string.Empty;

        public static CWindowsPhoneGamesAppXCEProvider Current
        {
            get { return current; }
        }

        public void ReportAppLaunch(string launchType, string deviceType)
        {
            this.Write("AppLaunch", launchType, deviceType);
        }

        public void ReportPageAction(string userId, string actionTypeId, string actionInputMethodId, string pageUri, string pageName, string pageTypeId, string templateId, string destPageUri, string destPageTypeId, string campaignId, string groupId, string content)
        {
            this.Write("PageAction", userId, actionTypeId, actionInputMethodId, pageUri, pageName, pageTypeId, templateId, destPageUri, destPageTypeId, campaignId, groupId, content);
        }

        public void ReportPageView(string userId, string pageUri, string pageName, string refererPageUri, string pageTypeId, string refererPageTypeId, string pageTags, string pageParameters, string productCatalogId, string productId, string templateId, uint resolutionWidth, uint resolutionHeight, string screenState, uint colorDepth, string skinId, string campaignId, string groupId, string content)
        {
            this.Write("PageView", userId, pageUri, pageName, refererPageUri, pageTypeId, refererPageTypeId, pageTags, pageParameters, productCatalogId, productId, templateId, resolutionWidth.ToString(), resolutionHeight.ToString(), screenState, colorDepth.ToString(), skinId, campaignId, groupId, content);
        }

        public void SetUser(string xuid)
        {
            this.user = xuid ?? string.Empty;
        }

        private void Write(string eventName, params string[] values)
        {
            foreach (string value in values)
            {
                if (value == null)
                {
                    throw new ArgumentNullException(eventName, "Telemetry fields are strings, never null");
                }
            }

            Trace.WriteLine("XCE " + eventName + " user=" + this.user + " " + string.Join("|", values));
        }
    }
}
