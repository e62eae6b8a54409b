namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// The body of a message.
    /// </summary>
    [DataContract(Name = "MessageDetails", Namespace = "")]
    public class MessageDetails
    {
        /// <summary>Gets or sets the message text.</summary>
        [DataMember(Order = 1)]
        public string MessageBody { get; set; }
    }
}
