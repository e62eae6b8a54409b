namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The spotlight feed shown on the hub.
    /// </summary>
    [DataContract(Name = "SpotlightFeed", Namespace = "")]
    public class SpotlightFeed
    {
        /// <summary>Gets or sets the game tiles.</summary>
        [DataMember(Order = 1)]
        public List<SpotlightTile> SpotlightGames { get; set; }
    }
}
