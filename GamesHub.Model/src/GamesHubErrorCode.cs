namespace GamesHub.Model
{
    /// <summary>
    /// None is zero, so a default-initialised value means no error; values after Unknown are
    /// numbered 2 to 7 in order.
    /// </summary>
    public enum GamesHubErrorCode
    {
        None = 0,
        Unknown = 1,
        NoNetwork,
        FileReadError,
        FileWriteError,
        XboxAccountError,
        TokenError,
        AuthStateInvalid
    }
}
