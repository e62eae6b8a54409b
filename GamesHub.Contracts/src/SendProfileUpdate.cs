namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;
    using Toolkit.Common;

    /// <summary>
    /// Body of a profile update: the sections changed and the new values.
    /// </summary>
    [DataContract(Name = "SendProfileUpdate", Namespace = "")]
    public class SendProfileUpdate
    {
        /// <summary>Gets or sets the sections being updated (see <see cref="UpdateProfileSection"/>).</summary>
        [DataMember(Order = 1)]
        public long SectionFlags { get; set; }

        /// <summary>Gets or sets the new values by property.</summary>
        [DataMember(Order = 2)]
        public XmlSerializableDictionary<ProfileProperty, object> ProfileProperties { get; set; }
    }
}
