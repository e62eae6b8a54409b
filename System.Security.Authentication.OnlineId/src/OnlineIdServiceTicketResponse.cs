using System;

namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Provides a container class to hold a user's service ticket (and subsequent refresh token).
    /// </summary>
    internal class OnlineIdServiceTicketResponse
    {
        /// <summary>
        /// Gets an OnlineIdServiceTicketInternal instance.
        /// </summary>
        public OnlineIdServiceTicketInternal Ticket { get; private set; }

        /// <summary>
        /// Gets the refresh token. The refresh token is used to refresh access tokens after they expire.
        /// </summary>
        public String RefreshToken { get; private set; }

        /// <summary>
        /// Gets the user's ID.
        /// </summary>
        public String UserId { get; private set; }

        /// <summary>
        /// Constructs an OnlineIdServiceTicketResponse container.
        /// </summary>
        /// <param name="ticket">Service ticket to deliver to caller.</param>
        /// <param name="refreshToken">The refresh token.</param>
        /// <param name="userId">The user's id.</param>
        public OnlineIdServiceTicketResponse(OnlineIdServiceTicketInternal ticket, String refreshToken, String userId)
        {
            // Every response must carry a ticket. The refresh token and user id may be null or
            // empty.
            if (ticket == null)
            {
                throw new ArgumentNullException("ticket");
            }

            this.Ticket = ticket;
            this.RefreshToken = refreshToken;
            this.UserId = userId;
        }
    }
}
