namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Represents an Online Id environment the client consumes.  The identity providers do not support cross-environment consumption of user identities.
    /// For example, user identities obtained from the <see cref="PROD" /> environment cannot be used with the <see cref="Integration" />.
    /// </summary>
    public enum OnlineIdEnvironment
    {
        /// <summary>
        /// Integration environment for test purposes only.
        /// </summary>
        Integration,

        /// <summary>
        /// Production environment for external consumption.
        /// </summary>
        PROD,
    }
}
