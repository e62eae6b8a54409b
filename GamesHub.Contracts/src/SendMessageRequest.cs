namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Body of a message sent to one or more gamers.
    /// </summary>
    [DataContract(Name = "SendMessageRequest", Namespace = "")]
    public class SendMessageRequest
    {
        /// <summary>
        /// Initializes a new instance of the SendMessageRequest class.
        /// </summary>
        /// <param name="recipients">The recipients' gamertags.</param>
        /// <param name="messageText">The message text.</param>
        public SendMessageRequest(List<string> recipients, string messageText)
        {
            this.Recipients = recipients;
            this.MessageText = messageText;
        }

        /// <summary>Gets or sets the recipients' gamertags.</summary>
        [DataMember(Order = 1)]
        public List<string> Recipients { get; set; }

        /// <summary>Gets or sets the message text.</summary>
        [DataMember(Order = 2)]
        public string MessageText { get; set; }
    }
}
