namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The signed-in gamer's message list.
    /// </summary>
    [DataContract(Name = "MessageSummariesResponse", Namespace = "")]
    public class MessageSummariesResponse
    {
        /// <summary>Gets or sets the message summaries.</summary>
        [DataMember(Order = 1)]
        public List<MessageSummary> Summaries { get; set; }
    }
}
