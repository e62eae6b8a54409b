namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// The games of one gamer.
    /// </summary>
    [DataContract(Name = "UserGames", Namespace = "")]
    public class UserGames
    {
        /// <summary>Gets or sets the games.</summary>
        [DataMember(Order = 1)]
        public List<GameInfo> GameList { get; set; }
    }
}
