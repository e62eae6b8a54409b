namespace GamesHub.Model
{
    using System;
    using System.IO;
    using GamesHub.Contracts;

    /// <summary>
    /// One request to a service: what the invoker sends, with callbacks that build the headers and
    /// the body at send time.
    /// </summary>
    public class ServiceRequest
    {
        /// <summary>
        /// Initializes a new instance of the ServiceRequest class.
        /// </summary>
        /// <param name="method">The HTTP method.</param>
        /// <param name="endpoint">The absolute url.</param>
        /// <param name="tokenType">The kind of token the request carries.</param>
        public ServiceRequest(MethodType method, string endpoint, TokenType tokenType)
        {
            if (string.IsNullOrWhiteSpace(endpoint))
            {
                throw new ArgumentNullException("endpoint");
            }

            this.Method = method;
            this.Endpoint = endpoint;
            this.TokenType = tokenType;
            this.UseToken = true;
        }

        /// <summary>Gets the HTTP method.</summary>
        public MethodType Method { get; private set; }

        /// <summary>Gets the absolute url.</summary>
        public string Endpoint { get; private set; }

        /// <summary>Gets the kind of token the request carries.</summary>
        public TokenType TokenType { get; private set; }

        /// <summary>Gets or sets the callback that builds the headers from the token and the locale.</summary>
        public GetHeadersDelegate GetHeaders { get; set; }

        /// <summary>Gets or sets the content type.</summary>
        public string ContentType { get; set; }

        /// <summary>Gets or sets a value indicating whether a token is sent.</summary>
        public bool UseToken { get; set; }

        /// <summary>Gets or sets the callback that writes the body; null sends no body.</summary>
        public Action<Stream> GetRequestBody { get; set; }

        /// <summary>Gets or sets the service locale.</summary>
        public string Locale { get; set; }
    }
}
