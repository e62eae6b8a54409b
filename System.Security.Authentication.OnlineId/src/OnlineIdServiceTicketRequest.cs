/*
 * Requests an OAuth 2.0 ticket from the login service for one service and optional policy, and
 * turns the reply into an OnlineIdServiceTicketResponse. GetResponse packs its arguments into a
 * context and picks one of two paths by method: Authorization sends the user through the web
 * authentication broker and reads the token from the query string of the final URI, while Token
 * posts a refresh token as a form to the token endpoint and reads a JSON body. Both paths write
 * Service and Policy into the OAuth scope through the type converter. Each path reads the scope
 * back from the reply, falling back to the original request when no scope is returned. The
 * environment in the context chooses integration or production hosts for every URI. Equality and
 * hashing use only Service and Policy.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Threading.Tasks;

namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Represents a request for a ticket for an online service.
    /// </summary>
    public class OnlineIdServiceTicketRequest : IEquatable<OnlineIdServiceTicketRequest>
    {
        /// <summary>
        /// The {0} slot in each of these three formats takes a domain suffix
        /// (LOGIN_DOMAIN_PROD_SUFFIX or LOGIN_DOMAIN_INT_SUFFIX), so each format yields one
        /// integration and one production host.
        /// </summary>
        private const string LOGIN_AUTHORIZATION_URI_FORMAT = "https://login.{0}.com/oauth20_authorize.srf";
        private const string LOGIN_TOKEN_URI_FORMAT = "https://login.{0}.com/oauth20_token.srf";
        private const string LOGIN_DESKTOP_URI_FORMAT = "https://login.{0}.com/oauth20_desktop.srf";
        /// <summary>
        /// The slots are, in order: endpoint, client id, scope string from the converter, redirect
        /// URI and display mode; response_type=token asks for the access token to come back in the
        /// redirect rather than through a code exchange.
        /// </summary>
        private const string LOGIN_AUTHORIZATION_REQUEST_FORMAT = "{0}?client_id={1}&scope={2}&response_type=token&redirect_uri={3}&display={4}";
        /// <summary>
        /// The grant_type slot and the refresh_token parameter are both filled with
        /// OAUTH2_REFRESH_TOKEN_PARAM's value and the refresh token, giving a form body such as
        /// client_id=...&amp;scope=service::svc::pol&amp;grant_type=refresh_token&amp;refresh_token=....
        /// </summary>
        private const string LOGIN_TOKEN_REQUEST_FORMAT = "client_id={0}&scope={1}&grant_type={2}&refresh_token={3}";
        private const string LOGIN_DOMAIN_PROD_SUFFIX = "live";
        private const string LOGIN_DOMAIN_INT_SUFFIX = "live-int";

        /// <summary>
        /// HTTP header read from token endpoint replies, success or error, and passed to the ticket
        /// next to the JSON error fields.
        /// </summary>
        private const string OAUTH2_ERROR_WLIDERROR = "X-WLID-Error";
        private const string OAUTH2_ERROR_PARAM = "error";
        private const string OAUTH2_ERROR_DESCRIPTION_PARAM = "error_description";
        private const string OAUTH2_ACCESS_TOKEN_PARAM = "access_token";
        private const string OAUTH2_REFRESH_TOKEN_PARAM = "refresh_token";
        private const string OAUTH2_EXPIRES_IN_PARAM = "expires_in";
        private const string OAUTH2_SCOPE_PARAM = "scope";
        private const string OAUTH2_TOKEN_TYPE_PARAM = "token_type";
        private const string OAUTH2_USER_ID_PARAM = "user_id";

        /// <summary>
        /// Built once from the formats above; SendAuthorizationRequestAsync and
        /// SendTokenRequestAsync pick between the INT and PROD pair by context.Environment.
        /// </summary>
        private static readonly Uri AuthorizationRequestINTUri = new Uri(String.Format(LOGIN_AUTHORIZATION_URI_FORMAT, LOGIN_DOMAIN_INT_SUFFIX));
        private static readonly Uri AuthorizationRequestPRODUri = new Uri(String.Format(LOGIN_AUTHORIZATION_URI_FORMAT, LOGIN_DOMAIN_PROD_SUFFIX));
        private static readonly Uri TokenRequestINTUri = new Uri(String.Format(LOGIN_TOKEN_URI_FORMAT, LOGIN_DOMAIN_INT_SUFFIX));
        private static readonly Uri TokenRequestPRODUri = new Uri(String.Format(LOGIN_TOKEN_URI_FORMAT, LOGIN_DOMAIN_PROD_SUFFIX));
        private static readonly Uri DesktopResponseINTUri = new Uri(String.Format(LOGIN_DESKTOP_URI_FORMAT, LOGIN_DOMAIN_INT_SUFFIX));
        private static readonly Uri DesktopResponsePRODUri = new Uri(String.Format(LOGIN_DESKTOP_URI_FORMAT, LOGIN_DOMAIN_PROD_SUFFIX));

        /// <summary>
        /// Shared by every ProcessTokenResponse call to read the token endpoint's JSON body.
        /// </summary>
        private static readonly DataContractJsonSerializer JsonOAuth2TokenResponseSerializer = new DataContractJsonSerializer(typeof(JsonOAuth2TokenResponse));
        private static readonly OnlineIdServiceTicketRequestTypeConverter RequestTypeConverter = new OnlineIdServiceTicketRequestTypeConverter();

        /// <summary>
        /// Maps the token endpoint's JSON keys onto properties by DataMember name; a key missing
        /// from the body leaves its string null and ExpiresIn zero.
        /// </summary>
        [DataContract]
        private class JsonOAuth2TokenResponse
        {
            [DataMember(Name = OAUTH2_ERROR_PARAM)]
            public String Error { get; set; }

            [DataMember(Name = OAUTH2_ERROR_DESCRIPTION_PARAM)]
            public String ErrorDescription { get; set; }

            [DataMember(Name = OAUTH2_ACCESS_TOKEN_PARAM)]
            public String AccessToken { get; set; }

            [DataMember(Name = OAUTH2_REFRESH_TOKEN_PARAM)]
            public String RefreshToken { get; set; }

            [DataMember(Name = OAUTH2_EXPIRES_IN_PARAM)]
            public Int32 ExpiresIn { get; set; }

            [DataMember(Name = OAUTH2_USER_ID_PARAM)]
            public String UserId { get; set; }

            [DataMember(Name = OAUTH2_SCOPE_PARAM)]
            public String Scope { get; set; }

            [DataMember(Name = OAUTH2_TOKEN_TYPE_PARAM)]
            public String TokenType { get; set; }
        }

        /// <summary>
        /// Stored the service for which a ticket is requested (e.g. voice.xboxlive.com).
        /// </summary>
        /// <returns>A string representing the service for which a ticket is requested.</returns>
        public String Service { get; private set; }

        /// <summary>
        /// Stores the policy for which a ticket is requested (e.g. mbi).
        /// </summary>
        /// <returns>A string representing the policy for which a ticket is requested.</returns>
        public String Policy { get; private set; }

        /// <summary>
        /// Determines if to provide the last issued ticket to the caller even though it was rejected.
        /// </summary>
        /// <returns>True if to provide the service's last issued ticket even though it was rejected. Otherwise false.</returns>
        internal Boolean LastTicketIssuedRejected { get; private set; }

        /// <summary>
        /// Leaves Service and Policy null; the public constructor is the one that checks its input.
        /// </summary>
        private OnlineIdServiceTicketRequest() { }


        /// <summary>
        /// Constructs a OnlineIdServiceTicketRequest representing a request for a service ticket for a given service (and policy).
        /// </summary>
        /// <param name="service">The service for which a ticket is requested (e.g. voice.xboxlive.com).</param>
        /// <param name="policy">The policy for which a ticket is requested (e.g. mbi).</param>
        /// <param name="lastTicketIssuedRejected">Determines if to provide the last issued ticket to the caller even though it was rejected.</param>
        public OnlineIdServiceTicketRequest(String service, String policy = "", Boolean lastTicketIssuedRejected = false)
        {
            // Whitespace-only names are rejected as well, so Service always has a visible
            // character when built through this constructor; Policy may still be empty or null.
            if (String.IsNullOrWhiteSpace(service))
            {
                throw new ArgumentException("Service cannot be null or empty", "service");
            }

            this.Service = service;
            this.Policy = policy;
            this.LastTicketIssuedRejected = lastTicketIssuedRejected;
        }

        /// <summary>
        /// The reference check comes first so that two nulls compare equal; a single null side
        /// returns false before Equals is called on it.
        /// </summary>
        public static Boolean operator ==(OnlineIdServiceTicketRequest left, OnlineIdServiceTicketRequest right)
        {
            if (Object.ReferenceEquals(left, right))
                return true;
            if (((Object)left == null) || ((Object)right == null))
                return false;
            return left.Equals(right);
        }

        public static Boolean operator !=(OnlineIdServiceTicketRequest left, OnlineIdServiceTicketRequest right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Any object that is null or not an OnlineIdServiceTicketRequest compares unequal.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            OnlineIdServiceTicketRequest request = obj as OnlineIdServiceTicketRequest;
            if (request == null)
                return false;

            return Equals(request);
        }

        /// <summary>
        /// Uses ordinal string equality on Policy and Service only, so requests that differ only in
        /// LastTicketIssuedRejected are equal, and an empty Policy differs from a null one.
        /// </summary>
        public Boolean Equals(OnlineIdServiceTicketRequest request)
        {
            return 
                (this.Policy == request.Policy) &&
                (this.Service == request.Service);
        }

        /// <summary>
        /// Combines the same two fields Equals compares, so equal requests always hash alike; a
        /// null field contributes zero.
        /// </summary>
        public override Int32 GetHashCode()
        {
            Int32 serviceHashCode = (this.Service == null) ? 0 : Service.GetHashCode();
            Int32 policyHashCode = (this.Policy == null) ? 0 : this.Policy.GetHashCode();

            return serviceHashCode ^ policyHashCode;
        }

        /// <summary>
        /// Retrieves an online service ticket response containing the requested ticket based on a given context.
        /// </summary>
        /// <param name="applicationId">The application id used as the OAuth client id.</param>
        /// <param name="environment">The authentication environment.</param>
        /// <param name="method">The authorization method to be used.</param>
        /// <param name="refreshToken">A refresh token to use when attemting to retrieve the online service ticket non-interactively.</param>
        /// <param name="webAuthBroker">The web authentication broker used for interactive authorization.</param>
        /// <remarks>
        /// Calling this method with a refresh token will attempt to retrieve the requested online service ticket non-interactively.
        /// To do that, however, a previous successful authentication must have been made with the web authentication broker properties set appropriately (e.g. using a Live Connect application id).
        /// </remarks>
        /// <returns>The online service ticket response containing the requested online service ticket.</returns>
        internal async Task<OnlineIdServiceTicketResponse> GetResponse(String applicationId, OnlineIdEnvironment environment, OnlineIdServiceTicketRequestMethod method, String refreshToken, OnlineIdWebAuthenticationBroker webAuthBroker)
        {
            OnlineIdServiceTicketRequestContext context = new OnlineIdServiceTicketRequestContext()
            {
                ApplicationId = applicationId,
                Environment = environment,
                Method = method,
                Request = this,
                RefreshToken = refreshToken,
                WebAuthBroker = webAuthBroker
            };

            // Stays null when method is neither Authorization nor Token, and that null is what the
            // caller gets back.
            OnlineIdServiceTicketResponse ticketResponse = null;

            switch (method)
            {
                case OnlineIdServiceTicketRequestMethod.Authorization:
                    ticketResponse = await this.SendAuthorizationRequestAsync(context);
                    break;

                case OnlineIdServiceTicketRequestMethod.Token:
                    ticketResponse = await this.SendTokenRequestAsync(context);
                    break;
            }

            return ticketResponse;
        }

        private async Task<OnlineIdServiceTicketResponse> SendAuthorizationRequestAsync(OnlineIdServiceTicketRequestContext context)
        {
            // Integration selects the live-int hosts; any other environment value falls back to
            // production. The desktop URI is both the redirect_uri sent to the server and the end
            // URI given to the broker.
            Uri responseUri = (context.Environment == OnlineIdEnvironment.Integration) ? OnlineIdServiceTicketRequest.DesktopResponseINTUri : OnlineIdServiceTicketRequest.DesktopResponsePRODUri;
            Uri authorizationRequestUri = (context.Environment == OnlineIdEnvironment.Integration) ? OnlineIdServiceTicketRequest.AuthorizationRequestINTUri : OnlineIdServiceTicketRequest.AuthorizationRequestPRODUri;

            // The scope is the converter's string form, e.g. Service "voice.xboxlive.com" with
            // Policy "mbi" becomes service::voice.xboxlive.com::mbi, and an empty or whitespace
            // Policy drops the ::mbi part; display is fixed to touch.
            String authorizationRequest = String.Format(LOGIN_AUTHORIZATION_REQUEST_FORMAT,
                                                        authorizationRequestUri.ToString(),
                                                        context.ApplicationId,
                                                        OnlineIdServiceTicketRequest.RequestTypeConverter.ConvertTo(context.Request, typeof(String)),
                                                        responseUri.ToString(),
                                                        "touch");

            // A refresh token, when present, is appended as one more query parameter; with none
            // the URI ends at display.
            if (!String.IsNullOrWhiteSpace(context.RefreshToken))
            {
                authorizationRequest += String.Format("&{0}={1}",
                                                      OnlineIdServiceTicketRequest.OAUTH2_REFRESH_TOKEN_PARAM,
                                                      context.RefreshToken);
            }

            OnlineIdWebAuthenticationResult webAuthResult = await context.WebAuthBroker.AuthenticateAsync(new Uri(authorizationRequest), responseUri);

            // Any non-empty status from the broker becomes an OnlineIdException carrying that
            // status, so only an empty status reaches the response parsing.
            if (!String.IsNullOrEmpty(webAuthResult.ResponseStatus))
            {
                throw new OnlineIdException(webAuthResult.ResponseStatus);
            }

            return this.ProcessAuthorizationResponse(context, webAuthResult);
        }

        private OnlineIdServiceTicketResponse ProcessAuthorizationResponse(OnlineIdServiceTicketRequestContext context, OnlineIdWebAuthenticationResult webAuthResult)
        {
            // Keys are matched exactly against the OAuth parameter names; unknown keys are
            // ignored, and a key that never appears leaves its empty-string or zero default in the
            // ticket.
            Dictionary<String, String> httpResponseParameters = Utility.ParseUrlQueryString(webAuthResult.ResponseData);

            String accessToken = String.Empty;
            String refreshToken = String.Empty;
            Int32 expiresIn = 0;
            // The issue time is taken locally when the reply is processed, not read from the
            // reply.
            DateTime issuedAt = System.DateTime.Now;
            String tokenType = String.Empty;
            String userId = String.Empty;
            OnlineIdServiceTicketRequest serviceTicketRequestParam = null;
            String error = String.Empty;
            String errorDescription = String.Empty;
            OnlineIdServiceTicketInternal ticket = null;

            foreach (var keyValuePair in httpResponseParameters)
            {
                switch (keyValuePair.Key)
                {
                    case OAUTH2_ACCESS_TOKEN_PARAM:
                        accessToken = keyValuePair.Value;
                        break;

                    case OAUTH2_REFRESH_TOKEN_PARAM:
                        refreshToken = keyValuePair.Value;
                        break;

                    case OAUTH2_EXPIRES_IN_PARAM:
                        // Int32.Parse throws FormatException or OverflowException if expires_in is
                        // not a 32-bit integer.
                        expiresIn = Int32.Parse(keyValuePair.Value);
                        break;

                    case OAUTH2_SCOPE_PARAM:
                        // A scope string is converted back into a request, e.g. service::a::b
                        // gives Service "a" and Policy "b"; a failed cast leaves null here.
                        serviceTicketRequestParam = RequestTypeConverter.ConvertFrom(keyValuePair.Value) as OnlineIdServiceTicketRequest;
                        break;

                    case OAUTH2_TOKEN_TYPE_PARAM:
                        tokenType = keyValuePair.Value;
                        break;

                    case OAUTH2_USER_ID_PARAM:
                        userId = keyValuePair.Value;
                        break;

                    case OAUTH2_ERROR_PARAM:
                        error = keyValuePair.Value;
                        break;

                    case OAUTH2_ERROR_DESCRIPTION_PARAM:
                        errorDescription = keyValuePair.Value;
                        break;

                    default:
                        break;
                }
            }

            // The header-error argument is empty because this path has no HTTP headers; the
            // original request stands in when no scope came back.
            ticket = new OnlineIdServiceTicketInternal(accessToken, serviceTicketRequestParam ?? context.Request, expiresIn, issuedAt, error, String.Empty, errorDescription);
           
            return new OnlineIdServiceTicketResponse(ticket, refreshToken, userId);
        }

        private async Task<OnlineIdServiceTicketResponse> SendTokenRequestAsync(OnlineIdServiceTicketRequestContext context)
        {
            // Only the application id is percent-escaped here; the scope and refresh token are
            // inserted as they are.
            String tokenRequest = String.Format(LOGIN_TOKEN_REQUEST_FORMAT,
                                                Uri.EscapeDataString(context.ApplicationId),
                                                OnlineIdServiceTicketRequest.RequestTypeConverter.ConvertTo(context.Request, typeof(String)),
                                                OAUTH2_REFRESH_TOKEN_PARAM,
                                                context.RefreshToken);

            // UTF-8 bytes of the form body; their length is the count written to the request
            // stream below.
            Byte[] requestData = Encoding.UTF8.GetBytes(tokenRequest);
            Uri tokenRequestUri = (context.Environment == OnlineIdEnvironment.Integration) ? OnlineIdServiceTicketRequest.TokenRequestINTUri : OnlineIdServiceTicketRequest.TokenRequestPRODUri;
            HttpWebRequest webRequest = (HttpWebRequest)HttpWebRequest.Create(Utility.MapToServiceRoot(tokenRequestUri));
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Method = "POST";

            // The body must be written and the stream disposed before GetResponseAsync, since the
            // request is only complete once its body is closed.
            using (Stream inputStream = await webRequest.GetRequestStreamAsync())
            {
                inputStream.Write(requestData, 0, requestData.Length);
            }

            String responseData = String.Empty;
            String headerError = String.Empty;

            try
            {
                // Non-success status codes make GetResponseAsync throw, which is why the body and
                // header are also read in the catch below.
                HttpWebResponse webResponse = (HttpWebResponse)await webRequest.GetResponseAsync();

                using (StreamReader sr = new StreamReader(webResponse.GetResponseStream()))
                {
                    responseData = sr.ReadToEnd();
                }

                // The header indexer gives null when X-WLID-Error is absent, so headerError may
                // reach the ticket as null.
                headerError = webResponse.Headers[OAUTH2_ERROR_WLIDERROR];
            }
            catch (WebException we) when (we.Response != null)
            {
                // Error status codes arrive as a WebException. Their body still holds the JSON
                // error fields, so it is read the same way as a success body. With no reply at
                // all (no network, a timeout) the WebException itself reaches the caller.
                using (StreamReader sr = new StreamReader(we.Response.GetResponseStream()))
                {
                    responseData = sr.ReadToEnd();
                }

                headerError = we.Response.Headers[OAUTH2_ERROR_WLIDERROR];
            }            

            // Both the success and error paths end here with the raw body text and whatever header
            // error was found.
            return this.ProcessTokenResponse(context, responseData, headerError);
        }
       
        private OnlineIdServiceTicketResponse ProcessTokenResponse(OnlineIdServiceTicketRequestContext context, String responseData, String headerError)
        {
            OnlineIdServiceTicketResponse ticketResponse = null;

            // The text is written to a memory stream because the serializer reads from a stream,
            // not a string.
            using (MemoryStream ms = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(ms))
                {
                    writer.Write(responseData);
                    // Flush pushes the buffered text into the stream and resetting Position to 0
                    // makes ReadObject start at the first character; without either it would find
                    // no JSON to read.
                    writer.Flush();
                    ms.Position = 0;
                    // A body that is not valid JSON for this contract makes ReadObject throw a
                    // SerializationException.
                    JsonOAuth2TokenResponse jsonTicketResponse = OnlineIdServiceTicketRequest.JsonOAuth2TokenResponseSerializer.ReadObject(ms) as JsonOAuth2TokenResponse;
                    // A missing scope yields null from ConvertFrom, so the original request is
                    // used; a missing error becomes an empty string, while ErrorDescription stays
                    // null.
                    OnlineIdServiceTicketInternal ticket = new OnlineIdServiceTicketInternal(jsonTicketResponse.AccessToken, RequestTypeConverter.ConvertFrom(jsonTicketResponse.Scope) as OnlineIdServiceTicketRequest ?? context.Request, jsonTicketResponse.ExpiresIn, DateTime.Now, jsonTicketResponse.Error ?? String.Empty, headerError, jsonTicketResponse.ErrorDescription);

                    ticketResponse = new OnlineIdServiceTicketResponse(ticket, jsonTicketResponse.RefreshToken, jsonTicketResponse.UserId);
                }
            }

            return ticketResponse;
        }
    }
}
