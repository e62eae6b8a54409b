namespace System.Security.Authentication.OnlineId
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    /// <summary>
    /// Signs the user in for one or more service ticket requests, reusing cached tickets and the
    /// stored refresh token, and prompting only when neither can supply a ticket.
    /// </summary>
    public class OnlineIdAuthenticator
    {
        public const string OAUTH2_ERROR_INVALID_SCOPE = "invalid_scope";
        public const string OAUTH2_ERROR_INVALID_REQUEST = "invalid_request";
        public const string OAUTH2_ERROR_UNAUTHORIZED_CLIENT = "unauthorized_client";
        public const string OAUTH2_ERROR_UNSUPPORTED_RESPONSE_TYPE = "unsupported_response_type";
        public const string OAUTH2_ERROR_SERVER_ERROR = "server_error";
        public const string OAUTH2_ERROR_ACCESS_DENIED = "access_denied";
        public const string OAUTH2_ERROR_INVALID_GRANT = "invalid_grant";
        public const string OAUTH2_ERROR_UNKNOWN = "unknown_error";

        /// <summary>
        /// A cached ticket that expires within this many seconds (5 minutes) is treated as expired,
        /// so it gets refreshed before it can lapse mid-use.
        /// </summary>
        private const int TicketExpiryForceRefreshSecondsWindow = 300;

        private ICredentialStore credentialStore;
        private UserIdentityInternal userIdentity;
        private OnlineIdWebAuthenticationBroker webAuthBroker;

        public string ApplicationId { get; private set; }
        public OnlineIdEnvironment Environment { get; private set; }
        public OnlineIdWebAuthenticationBroker WebAuthBroker { get { return this.webAuthBroker; } }

        private OnlineIdAuthenticator()
        {
        }

        public OnlineIdAuthenticator(string applicationId,
            OnlineIdWebAuthenticationBroker webAuthBroker = null,
            OnlineIdEnvironment environment = OnlineIdEnvironment.PROD)
        {
            if (string.IsNullOrWhiteSpace(applicationId))
            {
                throw new InvalidOperationException("A valid Application Id must be set");
            }

            this.ApplicationId = applicationId;
            this.Environment = environment;
            this.webAuthBroker = webAuthBroker;

            if (this.webAuthBroker == null)
            {
#if WINDOWS_PHONE
                this.webAuthBroker = new WindowsPhoneOnlineIdWebAuthenticationBroker();
#else
                // The phone's browser broker is built on the phone only; elsewhere the caller
                // hands in a broker.
                throw new ArgumentNullException("webAuthBroker");
#endif
            }

            // initializes the basic credential store
            this.credentialStore = new BasicCredentialStore(this.ApplicationId, ".");
            // Restores any identity saved by an earlier session, so cached tickets and the refresh
            // token survive app restarts. It may be null when nobody is signed in.
            this.userIdentity = this.credentialStore.GetUserIdentity();
        }

        public async Task<UserIdentity> AuthenticateUserAsync(
            OnlineIdServiceTicketRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            return await this.AuthenticateUserAsync(new[] { request }, CredentialPromptType.PromptIfNeeded);
        }

        public async Task<UserIdentity> AuthenticateAgainUserAsync(
            OnlineIdServiceTicketRequest request)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            return await this.AuthenticateUserAgainAsync(new[] { request }, CredentialPromptType.AlwaysPrompt);
        }

        public async Task<UserIdentity> AuthenticateUserAsync(
            OnlineIdServiceTicketRequest[] requests,
            CredentialPromptType credentialPromptType = CredentialPromptType.PromptIfNeeded)
        {
            if (requests == null)
            {
                throw new ArgumentNullException("requests");
            }

            // Rejects the whole batch up front, so a null entry cannot fail partway through after
            // earlier requests have already prompted or changed the store.
            if (requests.Where(p => p == null).Count() > 0)
            {
                throw new ArgumentException("One or more service ticket request are null", "requests");
            }

            var requestsQueue = new Queue<OnlineIdServiceTicketRequest>(requests);
            // Only PromptIfNeeded allows UI. Any other prompt type makes a missing refresh token
            // throw PromptRequiredException.
            await this.ProcessRequestsQueueAsync(requestsQueue, credentialPromptType == CredentialPromptType.PromptIfNeeded);

            return this.userIdentity;
        }

        public async Task<UserIdentity> AuthenticateUserAgainAsync(
            OnlineIdServiceTicketRequest[] requests,
            CredentialPromptType credentialPromptType = CredentialPromptType.AlwaysPrompt)
        {
            if (requests == null)
            {
                throw new ArgumentNullException("requests");
            }

            if (requests.Where(p => p == null).Count() > 0)
            {
                throw new ArgumentException("One or more service ticket request are null", "requests");
            }

            var requestsQueue = new Queue<OnlineIdServiceTicketRequest>(requests);
            // Always allows UI, whatever credentialPromptType says, because re-authentication
            // always goes through the authorization prompt.
            await this.ProcessRequestsQueueAsyncAgain(requestsQueue, true); // this will only clear the cache for requested objects

            return this.userIdentity;
        }

        /// <summary>
        /// Works on the instance passed in, not on this. Does nothing if that instance has no
        /// signed-in user.
        /// </summary>
        public Task SignOutUserAsync(OnlineIdAuthenticator authenticator)
        {
            return Task.Run(() =>
            {
                if (authenticator.userIdentity != null)
                {
                    authenticator.userIdentity.Dispose();
                    authenticator.userIdentity = null;

                    // after the identity is set to null explicitly clear the user identity in the credential store
                    authenticator.credentialStore.ClearUserIdentity();

                    // Clears the broker's cookies so the next authorization prompt cannot sign the
                    // same account in silently.
                    authenticator.webAuthBroker.DisposeCookies();
                }
            });
        }

        /// <summary>
        /// Merges a response into the current identity and saves it. The first response carrying a
        /// user id creates the identity. With no identity and no user id, the response is dropped
        /// and nothing is saved.
        /// </summary>
        private void ProcessServiceTicketResponse(OnlineIdServiceTicketResponse response)
        {
            if (this.userIdentity == null)
            {
                if (!string.IsNullOrWhiteSpace(response.UserId))
                {
                    this.userIdentity = new UserIdentityInternal(response.UserId, null);
                }
                else
                {
                    return;
                }
            }

            // A new refresh token replaces the stored one. An empty token with any other error
            // code leaves the old token in place for a later retry.
            if (!string.IsNullOrWhiteSpace(response.RefreshToken))
            {
                this.userIdentity.RefreshToken = response.RefreshToken;
            }
            else if (response.Ticket.ErrorCode == OAUTH2_ERROR_INVALID_GRANT ||
                response.Ticket.ErrorCode == OAUTH2_ERROR_ACCESS_DENIED ||
                response.Ticket.ErrorCode == OAUTH2_ERROR_UNAUTHORIZED_CLIENT)
            {
                // These errors mean the refresh token can no longer be used. Blanking it makes the
                // next request fall back to the authorization prompt.
                this.userIdentity.RefreshToken = string.Empty;
            }

            // The ticket is stored even when it carries an error. IsValid rejects such tickets, so
            // they are fetched again next time.
            this.userIdentity.UpdateServiceTicket(response.Ticket);
            this.credentialStore.SaveUserIdentity(this.userIdentity);
        }

        private async Task ProcessRequestsQueueAsync(Queue<OnlineIdServiceTicketRequest> requestsQueue, bool allowUI)
        {
            // Each request stays at the head of the queue until it succeeds or an exception ends
            // the loop, so a failed refresh-token attempt is retried on the next pass.
            while (requestsQueue.Count > 0)
            {
                var request = requestsQueue.Peek();

                var ticket = this.userIdentity == null ? null : this.userIdentity.GetServiceTicketFromCache(request);

                // A ticket the caller reports as rejected is fetched again, even if it has not
                // expired.
                if (ticket != null && ticket.IsValid(TicketExpiryForceRefreshSecondsWindow) && !request.LastTicketIssuedRejected)
                {
                    requestsQueue.Dequeue();
                    continue;
                }

                var requestMethod = OnlineIdServiceTicketRequestMethod.Token;
                var refreshToken = string.Empty;

                // With no identity or an empty refresh token, only the authorization prompt can
                // get a ticket.
                if (this.userIdentity == null || string.IsNullOrWhiteSpace(this.userIdentity.RefreshToken))
                {
                    requestMethod = OnlineIdServiceTicketRequestMethod.Authorization;
                }
                else
                {
                    refreshToken = this.userIdentity.RefreshToken;
                }

                if (requestMethod == OnlineIdServiceTicketRequestMethod.Authorization && !allowUI)
                {
                    throw new PromptRequiredException("User interaction is required.");
                }

                var response = await request.GetResponse(this.ApplicationId, this.Environment, requestMethod, refreshToken, this.webAuthBroker);

                this.ProcessServiceTicketResponse(response);

                // Success is judged by having a refresh token, not by the ticket. After a failed
                // token grant, an invalid_grant-type error blanks the token, so the next pass
                // prompts. Any other error keeps the token and retries the same request.
                if (!string.IsNullOrWhiteSpace(response.RefreshToken) ||
                    (this.userIdentity != null && !string.IsNullOrWhiteSpace(this.userIdentity.RefreshToken)))
                {
                    requestsQueue.Dequeue();
                }
                else if (requestMethod == OnlineIdServiceTicketRequestMethod.Authorization)
                {
                    // An authorization prompt that produced no refresh token would loop forever,
                    // so it fails instead.
                    throw new AuthorizationFailedException("The user could not be authenticated");
                }
            }
        }

        /// <summary>
        /// Forces a fresh sign-in for each request, ignoring both the cached ticket and the refresh
        /// token.
        /// </summary>
        private async Task ProcessRequestsQueueAsyncAgain(Queue<OnlineIdServiceTicketRequest> requestsQueue, bool allowUI)
        {
            while (requestsQueue.Count > 0)
            {
                var request = requestsQueue.Peek();

                // Request access token through authorization
                if (this.userIdentity != null)
                {
                    // Only the cache entry for this request is cleared. Tickets for other services
                    // stay.
                    this.userIdentity.ClearServiceTicketCache(request);
                }

                var requestMethod = OnlineIdServiceTicketRequestMethod.Authorization;

                if (requestMethod == OnlineIdServiceTicketRequestMethod.Authorization && !allowUI)
                {
                    throw new PromptRequiredException("User interaction is required.");
                }

                // Without clearing the cookies, the broker could complete authorization silently
                // with the previous session, and the user would never be prompted.
                this.webAuthBroker.DisposeCookies();

                var response = await request.GetResponse(this.ApplicationId, this.Environment, requestMethod, string.Empty, this.webAuthBroker);

                this.ProcessServiceTicketResponse(response);

                if (!string.IsNullOrWhiteSpace(response.RefreshToken) ||
                    (this.userIdentity != null && !string.IsNullOrWhiteSpace(this.userIdentity.RefreshToken)))
                {
                    requestsQueue.Dequeue();
                }
                else if (requestMethod == OnlineIdServiceTicketRequestMethod.Authorization)
                {
                    throw new AuthorizationFailedException("The user could not be authenticated");
                }
            }
        }

        public class PromptRequiredException : Exception
        {
            public PromptRequiredException(string message)
                : base(message)
            {
            }
        }

        public class AuthorizationFailedException : Exception
        {
            public AuthorizationFailedException(string message)
                : base(message)
            {
            }
        }
    }
}
