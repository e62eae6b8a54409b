namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Result of a send, block or delete: 0 is success.
    /// </summary>
    [DataContract(Name = "ResponseWithErrorCode", Namespace = "")]
    public class ResponseWithErrorCode
    {
        /// <summary>Gets or sets the error code; 0 means success.</summary>
        [DataMember(Order = 1)]
        public int ErrorCode { get; set; }
    }
}
