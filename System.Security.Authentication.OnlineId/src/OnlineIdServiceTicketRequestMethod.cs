namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Represent the type of the ticket request.
    /// </summary>
    internal enum OnlineIdServiceTicketRequestMethod
    {
        /// <summary>
        /// Authorization ticket request type
        /// </summary>
        Authorization,

        /// <summary>
        /// Token ticket request type
        /// </summary>
        Token,
    }
}
