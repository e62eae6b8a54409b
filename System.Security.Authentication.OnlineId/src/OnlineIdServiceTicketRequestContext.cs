/*
 * Carries one GetResponse call's inputs, from client id to broker, through the send and process
 * methods of the ticket request.
 */
using System;

namespace System.Security.Authentication.OnlineId
{
    internal class OnlineIdServiceTicketRequestContext
    {
        public String ApplicationId { get; set; }
        public OnlineIdEnvironment Environment { get; set; }
        public OnlineIdServiceTicketRequestMethod Method { get; set; }
        public String RefreshToken { get; set; }
        public OnlineIdServiceTicketRequest Request { get; set; }
        public OnlineIdWebAuthenticationBroker WebAuthBroker { get; set; }
    }
}
