/*
 * Holds service error details parsed from a WebException, filled in through a static helper that
 * does nothing when no target is given.
 */
namespace GamesHub.Model
{
    using System;
    using System.Net;

    public class ServiceErrorDetails
    {
        private const string ComponentName = "ServiceErrorDetails";

        public GamesHub.Contracts.ServiceErrorMessage ErrorDetails { get; private set; }

        public static void SetFromException(Exception ex, ServiceErrorDetails errorDetails = null)
        {
            if (errorDetails == null)
            {
                return;
            }

            // An exception that is not a WebException becomes null here, so ErrorDetails keeps its
            // previous value.
            errorDetails.SetFromException(ex as WebException);
        }

        private void SetFromException(WebException wex)
        {
            if (wex != null)
            {
                this.ErrorDetails = WebExceptionParser.ParseForServiceErrorMessage(wex);
            }
        }
    }
}
