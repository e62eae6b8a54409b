namespace GamesHub.Contracts
{
    /// <summary>
    /// Kind of token a request carries. Legacy and JSON name the header a service request uses; the XboxLive* values name the token the token manager hands out.
    /// </summary>
    public enum TokenType
    {
        /// <summary>Partner token in X-PartnerAuthorization.</summary>
        Legacy,

        /// <summary>Token in X-Authorization.</summary>
        JSON,

        /// <summary>Partner token for the avatar services.</summary>
        XboxLiveAvatarToken,

        /// <summary>Partner token for the user data services.</summary>
        XboxLiveUserDataToken,

        /// <summary>User security ticket.</summary>
        XboxLiveUserSecurityTicket
    }
}
