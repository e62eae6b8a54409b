namespace Toolkit.Common
{
    using System.Collections.Generic;
    using System.Net;
    using System.Text;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Utility class providing common utility methods for html.
    /// </summary>
    public static class HtmlUtility
    {
        private const string ComponentName = "HtmlUtility";

        /// <summary>
        /// Remove the html tag.
        /// </summary>
        /// <param name="html">
        /// html content string.
        /// </param>
        /// <returns>
        /// Get string without html tag.
        /// </returns>
        public static string RemoveHtmlTag(string html)
        {
            // Null and empty input both give an empty string.
            if (string.IsNullOrEmpty(html))
            {
                return string.Empty;
            }

            // Decoding runs before tag removal, so encoded tags are stripped too: "a&lt;b&gt;c"
            // becomes "ac". '.' does not match '\n', so a tag that spans lines stays. '\r' is
            // removed and '\n' is kept.
            string plainString = Regex.Replace(WebUtility.HtmlDecode(html), @"<.+?>|\r", string.Empty);
            StringBuilder rndData = new StringBuilder(plainString);
            // These replacements run after the tag strip, so any '<' they produce survives. For
            // example, "&amp;lt;" decodes to "&lt;" and then becomes "<".
            rndData = rndData.Replace("&apos;", "'");
            rndData = rndData.Replace("&amp;", "&");
            rndData = rndData.Replace("&lt;", "<");
            rndData = rndData.Replace("&gt;", ">");

            return rndData.ToString();
        }

        /// <summary>
        /// Get key value pair parameters from query string.
        /// </summary>
        /// <param name="queryString">
        /// query string to search key and value pair.
        /// </param>
        /// <param name="ignoreCase">
        /// indicating whether the key case is ignored.
        /// </param>
        /// <returns>
        /// Dictionary containing all key and values
        /// </returns>
        public static Dictionary<string, string> GetQueryParams(string queryString, bool ignoreCase)
        {
            // The comparer also decides duplicates. With ignoreCase, "A=1&a=2" holds the same key
            // twice.
            Dictionary<string, string> result = ignoreCase ? new Dictionary<string, string>(System.StringComparer.OrdinalIgnoreCase) : new Dictionary<string, string>();
            // Only text after the last '?' is parsed; a string with no '?' gives an empty
            // dictionary.
            if (queryString == null || queryString.LastIndexOf('?') == -1)
            {
                return result;
            }

            // search parameter list from given queryString
            try
            {
                string parametes = queryString.Substring(queryString.LastIndexOf('?') + 1);

                // split parameter by '&'
                string[] parameterArray = parametes.Split('&');
                string[] keyValueArray;

                // split parameter name and value by '='
                foreach (string parameter in parameterArray)
                {
                    // "a=b=c" and a bare "flag" are skipped, and "a=" gives an empty value. Keys
                    // and values are not URL-decoded.
                    keyValueArray = parameter.Split('=');

                    // if it is not key/value pair, continue
                    if (keyValueArray != null && keyValueArray.Length == 2)
                    {
                        // A duplicate key keeps the value of its last occurrence.
                        result[keyValueArray[0]] = keyValueArray[1];
                    }
                }
            }
            catch (System.ArgumentOutOfRangeException)
            {
            }

            return result;
        }
    }
}
