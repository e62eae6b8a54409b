namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Specifies user prompt behavior for authentication operations.
    /// </summary>
    public enum CredentialPromptType
    {
        /// <summary>
        /// The default credential prompt behavior for the identity provider is used. If there is no identity credential
        /// cache, the user will be prompted for their credentials. If there is a cached identity credential, the credentials
        /// are used for the operation.
        /// </summary>
        PromptIfNeeded,

        /// <summary>
        /// The identity provider is forced to not prompt the user for their credentials. If a cached identity credential exists,
        /// the cached credential value is used. If there is no cached identity credential, the operation fails.
        /// </summary>
        DoNotPrompt,

        /// <summary>
        /// The identity provider is forced to prompt the user for their credentials. If a cached credential exists it is not used. This 
        /// setting is useful when you are certain that the user credentials value is incorrect or must be refreshed for security reasons.
        /// </summary>
        AlwaysPrompt,
    }
}
