namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Represents the result of an authentication operation started by calling <see cref="OnlineIdWebAuthenticationBroker.AuthenticateAsync"/>.
    /// </summary>
    public class OnlineIdWebAuthenticationResult
    {
        /// <summary>
        /// Represents the Online Id Web Authentication Status
        /// </summary>
        public const string ERR_ONL_AUTHRS_USER_CANCELLED = "ERR_ONL_AUTHRS_USER_CANCELLED";

        /// <summary>
        /// Gets the response data from the authentication operation.
        /// </summary>
        /// <remarks>If the authentication operation returns tokens (which are used for server-based
        /// authentication), then the tokens are returned in this property as a string. Because the response may be long,
        /// you should use the <see cref="Uri"/> type to parse the returned values.</remarks>
        public string ResponseData { get; private set; }

        /// <summary>
        /// Gets the response status from the authentication operation.
        /// </summary>
        /// <remarks>The property's value is a status string, such as <see cref="ERR_ONL_AUTHRS_USER_CANCELLED"/>.</remarks>
        public string ResponseStatus { get; private set; }

        /// <summary>
        /// Initializes a new instance of the OnlineIdWebAuthenticationResult type.
        /// </summary>
        /// <param name="responseData">A string containing authentication tokens.</param>
        /// <param name="responseStatus">The authentication response status value.</param>
        public OnlineIdWebAuthenticationResult(string responseData, string responseStatus)
        {
            // Either value may be null or empty; the broker passes a null status on a normal
            // redirect.
            this.ResponseData = responseData;
            this.ResponseStatus = responseStatus;
        }
    }
}
