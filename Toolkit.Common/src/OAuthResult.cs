namespace Toolkit.Common
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Runtime.Serialization;
    using System.Runtime.Serialization.Json;
    using System.Text;

    /// <summary>
    /// OAuthResult is the OAuth web result parser
    /// </summary>
    [DataContract]
    public class OAuthResult
    {
        /// <summary>
        /// Initializes a new instance of the OAuthResult class
        /// </summary>
        /// <param name="uri">The redirection response url received from OAuth sign-in service</param>
        public OAuthResult(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            // For "#access_token=a%2Bb&refresh_token=r" the split gives "", "access_token=a%2Bb"
            // and "refresh_token=r".
            string[] fragments = uri.Fragment.Split('#', '&');

            // When no fragment matches, UrlDecode receives null and the token property is left
            // null.
            string accessToken =
                WebUtility.UrlDecode(fragments.FirstOrDefault(f => f.StartsWith("access_token=", StringComparison.OrdinalIgnoreCase)));

            string refreshToken =
                WebUtility.UrlDecode(fragments.FirstOrDefault(f => f.StartsWith("refresh_token=", StringComparison.OrdinalIgnoreCase)));

            if (!string.IsNullOrEmpty(accessToken))
            {
                // The prefix match above ignores case but this removal is case-sensitive, so a
                // differently cased key stays in the value.
                this.AccessToken = accessToken.Replace("access_token=", string.Empty);
            }

            if (!string.IsNullOrEmpty(refreshToken))
            {
                this.RefreshToken = refreshToken.Replace("refresh_token=", string.Empty);
            }

            // If the AbsolutePath contains the path for registration form, parse the result to indicate
            // ' signup' is requested to developer.
            if (uri.AbsolutePath != null && uri.AbsolutePath.Contains("signup"))
            {
                this.SignUpRequested = true;
            }
        }

        /// <summary>
        /// Gets access token
        /// </summary>
        [DataMember(Name = "access_token")]
        public string AccessToken { get; set; }

        /// <summary>
        /// Gets refresh token
        /// </summary>
        [DataMember(Name = "refresh_token")]
        public string RefreshToken { get; set; }

        /// <summary>
        /// Gets a value indicating Whether SignUpRequested
        /// </summary>
        public bool SignUpRequested { get; private set; }

        /// <summary>
        /// Reads the answer of the token endpoint to a refresh request (JSON with access_token and,
        /// when the service issues a new one, refresh_token).
        /// </summary>
        /// <param name="refreshToken">The refresh token the request sent; kept when the answer has none.</param>
        /// <param name="responseData">The JSON answer.</param>
        /// <returns>The tokens.</returns>
        /// <exception cref="SerializationException">The answer is not such JSON.</exception>
        public static OAuthResult FromRefreshResponse(string refreshToken, string responseData)
        {
            var serializer = new DataContractJsonSerializer(typeof(OAuthResult));
            OAuthResult result;
            using (var stream = new MemoryStream(Encoding.UTF8.GetBytes(responseData)))
            {
                result = (OAuthResult)serializer.ReadObject(stream);
            }

            if (string.IsNullOrEmpty(result.RefreshToken))
            {
                result.RefreshToken = refreshToken;
            }

            return result;
        }
    }
}
