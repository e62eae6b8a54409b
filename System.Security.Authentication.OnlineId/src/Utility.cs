namespace System.Security.Authentication.OnlineId
{ 
    using System.Collections.Generic;
    using System.Text.RegularExpressions;

    public static class Utility
    {
        /// <summary>
        /// Names need one or more characters and values may be empty; '#', '&amp;' and '=' end a
        /// part. For "#a=1&amp;b=" this gives a="1", b="".
        /// </summary>
        private static readonly Regex QueryStringRegex = new Regex(
            "(?<name>([^#&=])+)=(?<value>([^#&=])*)");

        public static Dictionary<string, string> ParseUrlQueryString(string queryString)
        {
            Dictionary<string, string> returnValue = new Dictionary<string, string>();
            for (Match m = QueryStringRegex.Match(queryString); m.Success; m = m.NextMatch())
            {
                // A repeated name throws, since Add rejects duplicate keys; values are not
                // URL-decoded.
                returnValue.Add(m.Groups["name"].Value, m.Groups["value"].Value);
            }

            return returnValue;
        }

        /// <summary>
        /// With the SERVICE_ROOT environment variable set (e.g. http://127.0.0.1:5123), maps
        /// https://host/path?query to SERVICE_ROOT/host/path?query, so that requests reach a
        /// server on this machine. Unset, the URI is returned as it is.
        /// </summary>
        public static Uri MapToServiceRoot(Uri uri)
        {
            string serviceRoot = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            if (string.IsNullOrEmpty(serviceRoot) || uri == null || !uri.IsAbsoluteUri)
            {
                return uri;
            }

            return new Uri(serviceRoot.TrimEnd('/') + "/" + uri.Host + uri.PathAndQuery);
        }
    }
}
