namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One spotlight tile.
    /// </summary>
    [DataContract(Name = "SpotlightTile", Namespace = "")]
    public class SpotlightTile
    {
        /// <summary>Gets or sets where the tile leads.</summary>
        [DataMember(Order = 1)]
        public SpotlightAppUrl AppUrl { get; set; }
    }
}
