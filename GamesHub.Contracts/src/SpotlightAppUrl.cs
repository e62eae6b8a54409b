namespace GamesHub.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Where a spotlight tile leads: an app (by id) or a web page.
    /// </summary>
    [DataContract(Name = "SpotlightAppUrl", Namespace = "")]
    public class SpotlightAppUrl
    {
        /// <summary>Gets or sets the kind of target.</summary>
        [DataMember(Order = 1)]
        public SpotlightUrlType Type { get; set; }

        /// <summary>Gets or sets the target (a web address for Identified).</summary>
        [DataMember(Order = 2)]
        public string Target { get; set; }

        /// <summary>Gets or sets the app id for App.</summary>
        [DataMember(Order = 3)]
        public Guid TargetId { get; set; }
    }
}
