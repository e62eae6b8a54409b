namespace GamesHub.Contracts
{
    using System.Threading.Tasks;

    /// <summary>
    /// Account state and security tokens of the signed-in user.
    /// </summary>
    public interface ITokenManager
    {
        /// <summary>Gets the state of the Xbox account.</summary>
        XboxAccountStatus AccountStatus { get; }

        /// <summary>Gets a value indicating whether an Xbox account is set up and signed in.</summary>
        bool IsXboxAccountSetUpAndSignedIn { get; }

        /// <summary>Gets a token of the given type.</summary>
        /// <param name="tokenType">The type of token.</param>
        /// <returns>The token.</returns>
        Task<string> GetToken(TokenType tokenType);

        /// <summary>Gets a Microsoft account ticket for the Xbox Live services.</summary>
        /// <param name="retypeCredentials">Whether the user must type the credentials again.</param>
        /// <returns>The ticket, or null.</returns>
        Task<string> GetMsaTicket(bool retypeCredentials = false);
    }
}
