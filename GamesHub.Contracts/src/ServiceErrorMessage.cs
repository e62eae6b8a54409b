namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Error body the services send with a failed status.
    /// </summary>
    [DataContract(Name = "ServiceErrorMessage", Namespace = "")]
    public class ServiceErrorMessage
    {
        /// <summary>Gets or sets the Xbox Live error code (HRESULT).</summary>
        [DataMember(Order = 1)]
        public uint LIVEnErrorCode { get; set; }
    }
}
