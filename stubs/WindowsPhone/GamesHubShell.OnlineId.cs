// Stands in for the Windows Phone platform's Windows.Security.Authentication.OnlineId (the phone's
// Microsoft account sign-in that GamesHub.Shell's TokenManager asks for a service ticket). No window
// is shown: the phone's account is the one the games settings name (GAMESHUB_GAMERTAG, default
// GamesHubPlayer); when GAMESHUB_SIGNIN_STATE is SignedOut (or 0x80070525, no such user) the phone
// has no account and the authentication fails as a cancelled prompt does. A ticket names the
// account, the service and the policy it was asked for.
namespace Windows.Security.Authentication.OnlineId
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Globalization;
    using global::System.Linq;
    using global::System.Text;
    using global::System.Threading.Tasks;
    using global::Windows.Foundation;

    public enum CredentialPromptType
    {
        PromptIfNeeded = 0,
        RetypeCredentials = 1,
        DoNotPrompt = 2,
    }

    public sealed class OnlineIdServiceTicketRequest
    {
        public OnlineIdServiceTicketRequest(string service, string policy)
        {
            this.Service = service;
            this.Policy = policy;
        }

        public string Service { get; private set; }

        public string Policy { get; private set; }
    }

    public sealed class OnlineIdServiceTicket
    {
        internal OnlineIdServiceTicket(string value)
        {
            this.Value = value;
        }

        public string Value { get; private set; }
    }

    public sealed class UserIdentity
    {
        internal UserIdentity(IReadOnlyList<OnlineIdServiceTicket> tickets)
        {
            this.Tickets = tickets;
        }

        public IReadOnlyList<OnlineIdServiceTicket> Tickets { get; private set; }
    }

    public sealed class OnlineIdAuthenticator
    {
        private const string SignInStateVariable = "GAMESHUB_SIGNIN_STATE";

        private const string AccountVariable = "GAMESHUB_GAMERTAG";

        private const string DefaultAccount = "GamesHubPlayer";

        private const uint NoSuchUser = 0x80070525;

        private const int Cancelled = unchecked((int)0x800704C7);

        public IAsyncOperation<UserIdentity> AuthenticateUserAsync(IEnumerable<OnlineIdServiceTicketRequest> requests, CredentialPromptType credentialPromptType)
        {
            if (requests == null)
            {
                throw new ArgumentNullException("requests");
            }

            List<OnlineIdServiceTicketRequest> requestList = requests.ToList();
            if (requestList.Count == 0 || requestList.Any(r => r == null || string.IsNullOrWhiteSpace(r.Service) || string.IsNullOrWhiteSpace(r.Policy)))
            {
                throw new ArgumentException("Every ticket request names a service and a policy.", "requests");
            }

            string account = PhoneAccount();
            if (account == null)
            {
                // No account to sign in with and no window to ask for one: the prompt ends as if the
                // user had cancelled it.
                Exception cancelled = new OperationCanceledException("No Microsoft account is signed in on the phone.");
                cancelled.HResult = Cancelled;
                return Task.FromException<UserIdentity>(cancelled).AsAsyncOperation();
            }

            List<OnlineIdServiceTicket> tickets = requestList
                .Select(r => new OnlineIdServiceTicket("t=" + Convert.ToBase64String(Encoding.UTF8.GetBytes(account + "&" + r.Service + "&" + r.Policy))))
                .ToList();
            return Task.FromResult(new UserIdentity(tickets)).AsAsyncOperation();
        }

        /// <summary>
        /// The phone's account name, or null when no user is signed in.
        /// </summary>
        private static string PhoneAccount()
        {
            string state = (Environment.GetEnvironmentVariable(SignInStateVariable) ?? string.Empty).Trim();
            string hex = state.StartsWith("0x", StringComparison.OrdinalIgnoreCase) ? state.Substring(2) : state;
            uint hresult;
            if (state.Equals("SignedOut", StringComparison.OrdinalIgnoreCase)
                || (uint.TryParse(hex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out hresult) && hresult == NoSuchUser))
            {
                return null;
            }

            string account = Environment.GetEnvironmentVariable(AccountVariable);
            return string.IsNullOrWhiteSpace(account) ? DefaultAccount : account.Trim();
        }
    }
}
