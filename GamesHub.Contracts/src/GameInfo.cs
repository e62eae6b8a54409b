namespace GamesHub.Contracts
{
    using System.Runtime.Serialization;

    /// <summary>
    /// One game of a gamer, with the gamer's progress in it.
    /// </summary>
    [DataContract(Name = "GameInfo", Namespace = "")]
    public class GameInfo
    {
        /// <summary>Gets or sets the title id.</summary>
        [DataMember(Order = 1)]
        public uint Id { get; set; }

        /// <summary>Gets or sets the game name.</summary>
        [DataMember(Order = 2)]
        public string Name { get; set; }

        /// <summary>Gets or sets the game tile url.</summary>
        [DataMember(Order = 3)]
        public string ImageUrl { get; set; }

        /// <summary>Gets or sets the gamerscore earned in this game.</summary>
        [DataMember(Order = 4)]
        public uint Gamerscore { get; set; }

        /// <summary>Gets or sets the number of achievements earned.</summary>
        [DataMember(Order = 5)]
        public uint AchievementsEarned { get; set; }

        /// <summary>Gets or sets the number of achievements in the game.</summary>
        [DataMember(Order = 6)]
        public uint TotalAchievements { get; set; }
    }
}
