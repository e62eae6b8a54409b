namespace GamesHub.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Summary of one message; the details are loaded separately.
    /// </summary>
    [DataContract(Name = "MessageSummary", Namespace = "")]
    public class MessageSummary
    {
        /// <summary>Gets or sets the message id.</summary>
        [DataMember(Order = 1)]
        public uint MessageId { get; set; }

        /// <summary>Gets or sets the sender's gamertag.</summary>
        [DataMember(Order = 2)]
        public string SenderGamertag { get; set; }

        /// <summary>Gets or sets the subject.</summary>
        [DataMember(Order = 3)]
        public string Subject { get; set; }

        /// <summary>Gets or sets when it was sent.</summary>
        [DataMember(Order = 4)]
        public DateTime SentTime { get; set; }

        /// <summary>Gets or sets the message type (see <see cref="MessageType"/>).</summary>
        [DataMember(Order = 5)]
        public uint MessageType { get; set; }

        /// <summary>Gets or sets a value indicating whether it has been read.</summary>
        [DataMember(Order = 6)]
        public bool HasBeenRead { get; set; }

        /// <summary>Gets or sets a value indicating whether it may be deleted.</summary>
        [DataMember(Order = 7)]
        public bool CanDelete { get; set; }

        /// <summary>Gets or sets a value indicating whether this device can show it.</summary>
        [DataMember(Order = 8)]
        public bool CanDisplayOnDevice { get; set; }

        /// <summary>Gets or sets a value indicating whether it carries an image.</summary>
        [DataMember(Order = 9)]
        public bool HasImage { get; set; }

        /// <summary>Gets or sets a value indicating whether it carries voice.</summary>
        [DataMember(Order = 10)]
        public bool HasVoice { get; set; }

        /// <summary>Gets or sets the details once loaded (kept in the local cache).</summary>
        [DataMember(Order = 11)]
        public MessageDetails MessageDetails { get; set; }

        /// <summary>Gets the subject to show: never null, trimmed.</summary>
        public string DisplayableSubject
        {
            get { return this.Subject == null ? string.Empty : this.Subject.Trim(); }
        }
    }
}
