namespace GamesHub.Contracts
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Toolkit.Common;

    /// <summary>
    /// A gamer's profile as the profile service returns it. Which sections are filled depends on the
    /// section flags of the request; the Has* properties tell which ones came back.
    /// </summary>
    [DataContract(Name = "ProfileEx", Namespace = "")]
    public class ProfileEx
    {
        /// <summary>Gets or sets the gamertag.</summary>
        [DataMember(Order = 1)]
        public string GamerTag { get; set; }

        /// <summary>Gets or sets the display name.</summary>
        [DataMember(Order = 2)]
        public string DisplayName { get; set; }

        /// <summary>Gets or sets the gamerscore.</summary>
        [DataMember(Order = 3)]
        public int GamerScore { get; set; }

        /// <summary>Gets or sets the membership level (e.g. Gold, Silver).</summary>
        [DataMember(Order = 4)]
        public string MembershipLevel { get; set; }

        /// <summary>Gets or sets the motto.</summary>
        [DataMember(Order = 5)]
        public string Motto { get; set; }

        /// <summary>Gets or sets the location.</summary>
        [DataMember(Order = 6)]
        public string Location { get; set; }

        /// <summary>Gets or sets the biography.</summary>
        [DataMember(Order = 7)]
        public string Bio { get; set; }

        /// <summary>Gets or sets the full body avatar image url.</summary>
        [DataMember(Order = 8)]
        public string AvatarImageURL { get; set; }

        /// <summary>Gets or sets the small gamer picture url.</summary>
        [DataMember(Order = 9)]
        public string SmallGamerPicUrl { get; set; }

        /// <summary>Gets or sets a value indicating whether the account is parentally controlled.</summary>
        [DataMember(Order = 10)]
        public bool IsParentallyControlled { get; set; }

        /// <summary>Gets or sets the parental control group.</summary>
        [DataMember(Order = 11)]
        public ParentalControlGroup ParentalControlGroup { get; set; }

        /// <summary>Gets or sets who may see the gamer's profile.</summary>
        [DataMember(Order = 12)]
        public ProfileSharing ShowGamerProfile { get; set; }

        /// <summary>Gets or sets a value indicating whether a free gamertag change is still available.</summary>
        [DataMember(Order = 13)]
        public bool FreeGamertagChangeEligible { get; set; }

        /// <summary>Gets or sets the recently played games.</summary>
        [DataMember(Order = 14)]
        public List<GameInfo> RecentGames { get; set; }

        /// <summary>Gets or sets the friends' profiles.</summary>
        [DataMember(Order = 15)]
        public XmlSerializableList<ProfileEx> Friends { get; set; }

        /// <summary>Gets or sets the presence.</summary>
        [DataMember(Order = 16)]
        public PresenceInfo PresenceInfo { get; set; }

        /// <summary>Gets a value indicating whether the Xbox Live properties section came back.</summary>
        public bool HasXboxLiveProperties
        {
            get { return !string.IsNullOrEmpty(this.GamerTag); }
        }

        /// <summary>Gets a value indicating whether the recent games section came back.</summary>
        public bool HasRecentGames
        {
            get { return this.RecentGames != null; }
        }

        /// <summary>Gets a value indicating whether the friends section came back.</summary>
        public bool HasFriends
        {
            get { return this.Friends != null; }
        }

        /// <summary>Gets a value indicating whether the gamer is online.</summary>
        public bool IsOnline
        {
            get { return this.PresenceInfo != null && this.PresenceInfo.PresenceState != PresenceState.Offline; }
        }
    }
}
