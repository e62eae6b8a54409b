/*
 * Holds shared constants for building service requests: custom header names, a locale header, a
 * platform type value, content type, and two token audience identifiers. Everything is a
 * compile-time constant, so callers get the values baked in.
 */
using Toolkit.Common;

namespace GamesHub.Model
{
    public static class ServiceCommon
    {
        public const string PartnerAuthenticationHeader = "X-PartnerAuthorization";
        public const string AuthenticationHeader = "X-Authorization";
        public const string AuthenticationPrefix = "XBL1.0 x=";
        public const string CacheControl = "Cache-Control";
        public const string LocaleHeader = "X-Locale";
        public const string MobilePlatformType = "5";
        public const string PlatformTypeHeader = "X-Platform-Type";
        public const string PragmaHeader = "PRAGMA";
        public const string XmlContentType = "application/xml";

        public const string AvatarServiceAudienceUri = "http://xboxlive.com/avatar";

        public const string XboxServiceAudienceUri = "http://xboxlive.com/userdata";
    }
}
