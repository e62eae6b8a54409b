namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// One gamer's achievements in one game, with the totals.
    /// </summary>
    [DataContract(Name = "UserAchievements", Namespace = "")]
    public class UserAchievements
    {
        /// <summary>Gets or sets the gamerscore earned.</summary>
        [DataMember(Order = 1)]
        public uint Gamerscore { get; set; }

        /// <summary>Gets or sets the gamerscore the game offers.</summary>
        [DataMember(Order = 2)]
        public uint TotalPossibleGamerscore { get; set; }

        /// <summary>Gets or sets the number of achievements earned.</summary>
        [DataMember(Order = 3)]
        public uint TotalAchievementsEarned { get; set; }

        /// <summary>Gets or sets the number of achievements the game offers.</summary>
        [DataMember(Order = 4)]
        public uint TotalPossibleAchievements { get; set; }

        /// <summary>Gets or sets the achievements.</summary>
        [DataMember(Order = 5)]
        public List<Achievement> AchievementList { get; set; }
    }
}
