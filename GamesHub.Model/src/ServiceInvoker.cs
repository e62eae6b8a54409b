namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Sends service requests over HTTP. A failed status comes back as the WebException of
    /// HttpWebRequest, whose response holds the (buffered) error body for WebExceptionParser.
    /// When the environment variable SERVICE_ROOT is set, https://host/path is sent to
    /// SERVICE_ROOT/host/path instead.
    /// </summary>
    public class ServiceInvoker : IServiceInvoker
    {
        /// <summary>
        /// Name of the environment variable that points the requests at another server.
        /// </summary>
        public const string ServiceRootVariable = "SERVICE_ROOT";

        /// <summary>
        /// Sends the request and reads the whole body.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response body.</returns>
        public async Task<string> GetResponse(ServiceRequest request)
        {
            using (Stream stream = await this.GetResponseStream(request))
            using (var reader = new StreamReader(stream))
            {
                return await reader.ReadToEndAsync();
            }
        }

        /// <summary>
        /// Sends the request.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The response body as a stream.</returns>
        public async Task<Stream> GetResponseStream(ServiceRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            if (request.Method == MethodType.Unknown)
            {
                throw new ArgumentException("The request has no method", "request");
            }

            var webRequest = (HttpWebRequest)WebRequest.Create(MapToServiceRoot(request.Endpoint));
            webRequest.Method = request.Method.ToString().ToUpperInvariant();
            webRequest.AllowReadStreamBuffering = true;

            string token = null;
            if (request.UseToken)
            {
                token = await Container.Instance.TokenManager().GetToken(GetTokenType(request));
            }

            if (request.GetHeaders != null)
            {
                foreach (KeyValuePair<string, string> header in request.GetHeaders(token, request.Locale))
                {
                    webRequest.Headers[header.Key] = header.Value;
                }
            }

            if (!string.IsNullOrEmpty(request.ContentType))
            {
                webRequest.ContentType = request.ContentType;
            }

            if (request.GetRequestBody != null)
            {
                using (Stream body = await webRequest.GetRequestStreamAsync())
                {
                    request.GetRequestBody(body);
                }
            }

            WebResponse response = await webRequest.GetResponseAsync();
            return response.GetResponseStream();
        }

        /// <summary>
        /// Maps https://host/path (or http) to SERVICE_ROOT/host/path when SERVICE_ROOT is set.
        /// </summary>
        /// <param name="endpoint">The absolute url.</param>
        /// <returns>The url to send to.</returns>
        private static string MapToServiceRoot(string endpoint)
        {
            string root = Environment.GetEnvironmentVariable(ServiceRootVariable);
            if (string.IsNullOrWhiteSpace(root))
            {
                return endpoint;
            }

            var uri = new Uri(endpoint);
            return root.TrimEnd('/') + "/" + uri.Host + uri.PathAndQuery;
        }

        /// <summary>
        /// Service requests name the header their token goes in (Legacy or JSON); the token itself is
        /// the one for the service's audience: the avatar services or the user data services.
        /// </summary>
        /// <param name="request">The request.</param>
        /// <returns>The token type to ask the token manager for.</returns>
        private static TokenType GetTokenType(ServiceRequest request)
        {
            if (request.TokenType != TokenType.Legacy && request.TokenType != TokenType.JSON)
            {
                return request.TokenType;
            }

            return new Uri(request.Endpoint).Host.StartsWith("avatar", StringComparison.OrdinalIgnoreCase)
                ? TokenType.XboxLiveAvatarToken
                : TokenType.XboxLiveUserDataToken;
        }
    }
}
