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
    }
}
