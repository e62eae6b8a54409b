namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    /// <summary>
    /// Achievements of one game for one or more gamers.
    /// </summary>
    [DataContract(Name = "Achievements", Namespace = "")]
    public class Achievements
    {
        /// <summary>Gets or sets the achievements of each gamer.</summary>
        [DataMember(Order = 1)]
        public List<UserAchievements> UserAchievementsCollection { get; set; }
    }
}
