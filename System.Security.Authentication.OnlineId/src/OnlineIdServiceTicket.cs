/*
 * Defines the public read-only view of a service ticket and the internal ticket that holds its
 * value, lifetime and error details. A ticket either carries an error code or must carry a value,
 * a positive lifetime and an authentication instant, which the constructor enforces. IsValid turns
 * these into a yes or no for a given safety window, and CopyTo overwrites one ticket's fields with
 * another's.
 */
namespace System.Security.Authentication.OnlineId
{
    using System;

    public abstract class OnlineIdServiceTicket
    {
        public abstract string ErrorCode { get; }
        public abstract string ErrorDescription { get; }
        public abstract Nullable<Int32> ExpiresIn { get; set; }
        public abstract OnlineIdServiceTicketRequest Request { get; }
        public abstract string Value { get; }
    }

    /// <summary>
    /// Fields are set only by the constructor or CopyTo, except ExpiresIn, which callers can also
    /// set.
    /// </summary>
    internal sealed class OnlineIdServiceTicketInternal : OnlineIdServiceTicket
    {
        private string errorCode;
        private string errorDescription;
        private string errorCodeInternal;
        private OnlineIdServiceTicketRequest request;
        private string value;
        private Nullable<DateTime> authInstant;
        private Nullable<Int32> expiresIn;

        public override string ErrorCode
        {
            get { return this.errorCode; }
        }

        public string ErrorCodeInternal
        {
            get { return this.errorCodeInternal; }
        }

        public override string ErrorDescription
        {
            get { return this.errorDescription; }
        }

        public override OnlineIdServiceTicketRequest Request
        {
            get
            {
                return this.request;
            }
        }

        public override string Value
        {
            get
            {
                return this.value;
            }
        }

        public Nullable<DateTime> AuthenticationInstant
        {
            get
            {
                return this.authInstant;
            }
        }

        public override Nullable<Int32> ExpiresIn
        {
            get { return this.expiresIn; }
            set { this.expiresIn = value; }
        }

        private OnlineIdServiceTicketInternal()
        {
        }

        public OnlineIdServiceTicketInternal(
            string value,
            OnlineIdServiceTicketRequest request,
            Nullable<int> expiresIn,
            Nullable<DateTime> authInstant,
            string errorCode,
            string errorCodeInternal,
            string errorDescription)
        {
            if (request == null)
            {
                throw new ArgumentNullException("request");
            }

            // The success fields are checked only when there is no error code, so an error ticket
            // may lack a value, lifetime or instant.
            if (string.IsNullOrWhiteSpace(errorCode))
            {
                if (string.IsNullOrWhiteSpace(value))
                {
                    throw new ArgumentException("Value cannot be null or empty", "value");
                }

                if (!expiresIn.HasValue || expiresIn <= 0)
                {
                    throw new ArgumentException("Expires in must be greater than 0", "expiresIn");
                }

                if (!authInstant.HasValue)
                {
                    throw new ArgumentNullException("Authentication instant cannot be null", "authInstant");
                }
            }

            this.value = value;
            this.request = request;
            this.expiresIn = expiresIn;
            this.authInstant = authInstant;

            // Lowercased so ErrorCode matches lowercase codes such as "invalid_grant" whatever
            // case was received; null stays null.
            this.errorCode = errorCode == null ? null : errorCode.ToLower();
            this.errorCodeInternal = errorCodeInternal;
            this.errorDescription = errorDescription;
        }

        /// <summary>
        /// Valid means no error code and an expiry, authInstant plus ExpiresIn seconds, no earlier
        /// than now plus expiryWindow seconds. Example: issued at 12:00:00 with ExpiresIn 3600, it
        /// expires at 13:00:00; with a window of 300 it becomes invalid once the local clock passes
        /// 12:55:00.
        /// </summary>
        public bool IsValid(int expiryWindow)
        {
            // Returning here first means the lifetime values are read only for error-free tickets,
            // which the constructor required to have them.
            if (!string.IsNullOrWhiteSpace(this.ErrorCode))
            {
                return false;
            }
            else if (this.authInstant.Value.AddSeconds(this.ExpiresIn.Value) < DateTime.Now.AddSeconds(expiryWindow))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Writes every field of this ticket, private ones included, into the given existing
        /// ticket, so the target object keeps its identity while its content is replaced.
        /// </summary>
        public void CopyTo(OnlineIdServiceTicketInternal ticket)
        {
            ticket.authInstant = this.authInstant;
            ticket.errorCode = this.errorCode;
            ticket.errorDescription = this.errorDescription;
            ticket.errorCodeInternal = this.errorCodeInternal;
            ticket.expiresIn = this.expiresIn;
            ticket.request = this.request;
            ticket.value = this.value;
        }
    }
}
