namespace GamesHub.Contracts
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// One achievement of a game, as earned (or not) by one gamer.
    /// </summary>
    [DataContract(Name = "Achievement", Namespace = "")]
    public class Achievement
    {
        /// <summary>Gets or sets the key of the achievement within its game (a number as text).</summary>
        [DataMember(Order = 1)]
        public string Key { get; set; }

        /// <summary>Gets or sets the name.</summary>
        [DataMember(Order = 2)]
        public string Name { get; set; }

        /// <summary>Gets or sets how to earn it.</summary>
        [DataMember(Order = 3)]
        public string HowToEarn { get; set; }

        /// <summary>Gets or sets the gamerscore it is worth.</summary>
        [DataMember(Order = 4)]
        public int Gamerscore { get; set; }

        /// <summary>Gets or sets a value indicating whether it is earned.</summary>
        [DataMember(Order = 5)]
        public bool IsEarned { get; set; }

        /// <summary>Gets or sets when it was earned.</summary>
        [DataMember(Order = 6)]
        public DateTime EarnedDateTime { get; set; }

        /// <summary>Gets or sets a value indicating whether name and description show before it is earned.</summary>
        [DataMember(Order = 7)]
        public bool DisplayBeforeEarned { get; set; }

        /// <summary>Gets or sets the title of its game.</summary>
        [DataMember(Order = 8)]
        public string GameTitle { get; set; }
    }
}
