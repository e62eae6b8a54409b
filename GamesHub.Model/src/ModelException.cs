namespace GamesHub.Model
{
    using System;
    using GamesHub.Contracts;

    /// <summary>Represents Model Exceptions</summary>
    public class ModelException : Exception
    {
        /// <summary>Initializes a new instance of the ModelException class.</summary>
        public ModelException()
        {
            // Without a code, the exception is marked Unknown so ErrorCode is never left unset.
            this.ErrorCode = GamesHubErrorCode.Unknown;
        }

        /// <summary>Initializes a new instance of the ModelException class.</summary>
        /// <param name="code">Error code to raise</param>
        /// <param name="message">Exception message.</param>
        public ModelException(GamesHubErrorCode code, string message)
            : base(message)
        {
            this.ErrorCode = code;
        }

        /// <summary>Initializes a new instance of the ModelException class.</summary>
        /// <param name="errorCode">Error code to raise</param>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">inner exception.</param>
        public ModelException(GamesHubErrorCode errorCode, string message, Exception innerException)
            : base(message, innerException)
        {
            // The inner exception is kept so callers can read the underlying failure together with
            // the error code.
            this.ErrorCode = errorCode;
        }

        /// <summary>Initializes a new instance of the ModelException class.</summary>
        /// <param name="message">Exception message.</param>
        public ModelException(string message)
            : this(GamesHubErrorCode.Unknown, message)
        {
        }

        /// <summary>Initializes a new instance of the ModelException class.</summary>
        /// <param name="message">Exception message.</param>
        /// <param name="innerException">inner exception.</param>
        public ModelException(string message, Exception innerException)
            : this(GamesHubErrorCode.Unknown, message, innerException)
        {
        }

        /// <summary>
        /// Gets or sets the error code of the exception.
        /// </summary>
        public GamesHubErrorCode ErrorCode { get; set; }
    }
}
