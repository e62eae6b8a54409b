/*
 * Turns the HTTP response of a WebException into a ServiceErrorMessage by reading the body as text
 * and parsing it as XML. Any missing piece or failure ends in null rather than an exception.
 */
namespace GamesHub.Model
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.IO;
    using System.Net;
    using GamesHub.Contracts;
    using Toolkit.Common;

    public static class WebExceptionParser
    {
        /// <summary>
        /// Error codes exposed for callers to compare against; this class does not use them itself.
        /// </summary>
        public const uint GamertagDoesNotExistError = 2151475815u;
        public const uint LiveServiceFrontDoorReturnedError = 2151475811u;
        public const uint InvalidArgumentOrBadRequest = 2151475810u;

        private const string ComponentName = "WebExceptionParser";

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch general Stream reading and Xml parsing exceptions")]
        public static ServiceErrorMessage ParseForServiceErrorMessage(WebException webException)
        {
            if (webException == null)
            {
                return null;
            }

            // Only an HttpWebResponse gives a content type to check; any other kind of response
            // returns null.
            var response = webException.Response as HttpWebResponse;

            if (response == null)
            {
                return null;
            }

            // This is a case-sensitive substring match, so a value such as "application/xml;
            // charset=utf-8" passes.
            if (!response.ContentType.Contains("application/xml"))
            {
                return null;
            }

            ServiceErrorMessage serviceErrorMessage = null;
            string responseString = null;

            Stream responseStream = null;

            // Any reading or parsing exception is swallowed. The result is then null, since
            // serviceErrorMessage is set only by a Parse call that returns.
            try
            {
                responseStream = response.GetResponseStream();

                if (responseStream != null)
                {
                    var sr = new StreamReader(responseStream);
                    responseString = sr.ReadToEnd();

                    // Rewinds the stream so other readers can still read the body from the start;
                    // a stream that cannot seek is left as it is.
                    if (responseStream.CanSeek)
                    {
                        responseStream.Seek(0, SeekOrigin.Begin);
                    }
                }

                // An empty or unread body skips parsing, and the method returns null.
                if (!string.IsNullOrEmpty(responseString))
                {
                    var parser = new XmlParser<ServiceErrorMessage>();
                    serviceErrorMessage = parser.Parse(responseString, null);
                }
            }
            catch (Exception)
            {
            }

            return serviceErrorMessage;
        }
    }
}
