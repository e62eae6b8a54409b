namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Presence section of a profile.
    /// </summary>
    [DataContract(Name = "PresenceInfo", Namespace = "")]
    public class PresenceInfo
    {
        /// <summary>Gets or sets the online state.</summary>
        [DataMember(Order = 1)]
        public PresenceState PresenceState { get; set; }

        /// <summary>Gets or sets the name of the title last played.</summary>
        [DataMember(Order = 2)]
        public string LastSeenTitleName { get; set; }
    }
}
