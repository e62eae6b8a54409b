namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// A page of games for one or more gamers (one UserGames per gamertag asked for, in that order).
    /// </summary>
    [DataContract(Name = "Games", Namespace = "")]
    public class Games
    {
        /// <summary>Gets or sets the games of each gamer.</summary>
        [DataMember(Order = 1)]
        public List<UserGames> UserGamesCollection { get; set; }

        /// <summary>Gets or sets the number of distinct games over all gamers.</summary>
        [DataMember(Order = 2)]
        public uint TotalUniqueGames { get; set; }

        /// <summary>Gets or sets the last page loaded into this object.</summary>
        [DataMember(Order = 3)]
        public uint LastLoadedPage { get; set; }

        /// <summary>
        /// Gets the games of the gamer at the given index.
        /// </summary>
        /// <param name="index">Index of the gamer.</param>
        /// <returns>The games, or null if there is no such index.</returns>
        public UserGames GetUserGamesAtIndex(int index)
        {
            if (this.UserGamesCollection == null || index < 0 || index >= this.UserGamesCollection.Count)
            {
                return null;
            }

            return this.UserGamesCollection[index];
        }
    }
}
