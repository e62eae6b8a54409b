/*
 * Holds a gamer's profile as a bindable model that serializes as a data contract, with every
 * property declared as a DataMember. Each setter stores into a private field through the inherited
 * SetPropertyValue helper. Server data enters through UpdateProfile, which checks the thread and
 * the argument and then copies up to three independent sections of a ProfileEx, each guarded by
 * its own Has flag. RecentGames is the one property whose getter creates its own value, so the
 * merge into it always has a list to fill, whether or not anything was set or deserialized.
 */
namespace GamesHub.Model
{
    using System;
    using System.ComponentModel;
    using System.Runtime.Serialization;
    using Toolkit.Common;
    using Contracts;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// Empty namespace keeps serialized element names unqualified.
    /// </summary>
    [DataContract(Namespace = "")]
    public class XboxLiveGamer : NotifyPropertyBase, IXboxLiveGamer
    {
        private const string ComponentName = "XboxLiveGamer";
        /// <summary>
        /// Outside code writes these fields only through the properties below, so each change goes
        /// through SetPropertyValue.
        /// </summary>
        private string avatarImageURL;
        private string bio;
        private string displayName;
        /// <summary>
        /// Stays null until FriendProfiles is set, directly or by a reply that carries friends; it
        /// has no lazy creation like recentGames, so readers must allow for null.
        /// </summary>
        private XmlSerializableList <ProfileEx> friendProfiles;
        private int gamerScore;
        private string gamerTag;
        private bool isParentallyControlled;
        private string location;
        private string membershipLevel;
        private string motto;
        private ParentalControlGroup parentalControlGroup;
        private string smallGamerPicUrl;
        /// <summary>
        /// Null until RecentGames is first read or explicitly set. DataContractSerializer does not
        /// run constructors or field initializers, so the getter's null check also covers freshly
        /// deserialized instances.
        /// </summary>
        private GameInfoList recentGames; 
        private ProfileSharing showGamerProfile;

        /// <summary>
        /// Every property has the same shape: the getter returns the field, and the setter passes
        /// the field by reference, the new value and the property's name as a plain string literal.
        /// Renaming a property does not update that literal.
        /// </summary>
        [DataMember]
        public string AvatarImageURL
        {
            get { return this.avatarImageURL; }
            set
            {
                this.SetPropertyValue<string>(ref this.avatarImageURL, value, "AvatarImageURL");
            }
        }

        [DataMember]
        public string Bio
        {
            get { return this.bio; }
            set
            {
                this.SetPropertyValue<string>(ref this.bio, value, "Bio");
            }
        }

        [DataMember]
        public string DisplayName
        {
            get { return this.displayName; }
            set
            {
                this.SetPropertyValue<string>(ref this.displayName, value, "DisplayName");
            }
        }

        /// <summary>
        /// The element type is ProfileEx, the same type UpdateProfile reads from, so each friend is
        /// held as a full profile object.
        /// </summary>
        [DataMember]
        public XmlSerializableList<ProfileEx> FriendProfiles
        {
            get { return this.friendProfiles; }
            set
            {
                this.SetPropertyValue<XmlSerializableList<ProfileEx>>(ref this.friendProfiles, value, "FriendProfiles");
            }
        }

        [DataMember]
        public int GamerScore
        {
            get { return this.gamerScore; }
            set
            {
                this.SetPropertyValue<int>(ref this.gamerScore, value, "GamerScore");
            }
        }

        [DataMember]
        public string GamerTag
        {
            get { return this.gamerTag; }
            set
            {
                this.SetPropertyValue<string>(ref this.gamerTag, value, "GamerTag");
            }
        }

        [DataMember]
        public bool IsParentallyControlled
        {
            get { return this.isParentallyControlled; }
            set
            {
                this.SetPropertyValue<bool>(ref this.isParentallyControlled, value, "IsParentallyControlled");
            }
        }

        [DataMember]
        public string Location
        {
            get { return this.location; }
            set
            {
                this.SetPropertyValue<string>(ref this.location, value, "Location");
            }
        }

        [DataMember]
        public string MembershipLevel
        {
            get { return this.membershipLevel;}
            set
            {
                this.SetPropertyValue<string>(ref this.membershipLevel, value, "MembershipLevel");
            }
        }

        [DataMember]
        public string Motto
        {
            get { return this.motto;}
            set
            {
                this.SetPropertyValue<string>(ref this.motto, value, "Motto");
            }
        }

        [DataMember]
        public ParentalControlGroup ParentalControlGroup
        {
            get { return this.parentalControlGroup;}
            set
            {
                this.SetPropertyValue<ParentalControlGroup>(ref this.parentalControlGroup, value, "ParentalControlGroup");
            }
        }

        [DataMember]
        public string SmallGamerPicUrl
        {
            get { return this.smallGamerPicUrl;}
            set
            {
                this.SetPropertyValue<string>(ref this.smallGamerPicUrl, value, "SmallGamerPicUrl");
            }
        }

        /// <summary>
        /// Serialization reads through the getter, so an instance that never had recent games is
        /// written with an empty list rather than a missing one.
        /// </summary>
        [DataMember]
        public GameInfoList RecentGames
        {
            get
            {
                // The getter creates an empty list on first read, so callers never see null and
                // UpdateProfile can populate it in place.
                if (this.recentGames == null)
                {
                    // Assigned straight to the field, bypassing SetPropertyValue, so creating the
                    // empty list on a read does not go through the setter path.
                    this.recentGames = new GameInfoList();
                }

                return this.recentGames;
            }

            set
            {
                // Setting null is allowed; the next read replaces it with a fresh empty list.
                this.SetPropertyValue<GameInfoList>(ref this.recentGames, value, "RecentGames");
            }
        }

        [DataMember]
        public ProfileSharing ShowGamerProfile
        {
            get { return this.showGamerProfile; }
            set
            {
                this.SetPropertyValue<ProfileSharing>(ref this.showGamerProfile, value, "ShowGamerProfile");
            }
        }

        /// <summary>
        /// Copies server profile data into this bindable model, section by section; sections the
        /// reply did not carry keep their current values.
        /// </summary>
        public void UpdateProfile(ProfileEx profileData)
        {
            // Setters raise property-change notifications, so this must run on the UI thread; the
            // check enforces that before anything is assigned.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // Comes after the thread assertion, so a call on the wrong thread fails on the thread
            // check even when the argument is also null.
            if (profileData == null)
            {
                throw new ArgumentNullException("profileData");
            }

            // The twelve core fields below move together under this one flag. When it is false,
            // none of them change and all keep their previous values.
            if (profileData.HasXboxLiveProperties)
            {
                this.AvatarImageURL = profileData.AvatarImageURL;
                this.Bio = profileData.Bio;
                this.DisplayName = profileData.DisplayName;
                this.GamerScore = profileData.GamerScore;
                this.GamerTag = profileData.GamerTag;
                this.IsParentallyControlled = profileData.IsParentallyControlled;
                this.Location = profileData.Location;
                this.MembershipLevel = profileData.MembershipLevel;
                this.Motto = profileData.Motto;
                this.ParentalControlGroup = profileData.ParentalControlGroup;
                this.SmallGamerPicUrl = profileData.SmallGamerPicUrl;
                this.ShowGamerProfile = profileData.ShowGamerProfile;
            }

            // Recent games are merged into the existing list rather than replacing the reference,
            // so bindings to RecentGames keep the same instance.
            if (profileData.HasRecentGames)
            {
                // Reads RecentGames through its getter, so a list that is still null is created
                // first rather than causing a null dereference.
                this.RecentGames.Populate(profileData.RecentGames);
            }

            // Friends, unlike recent games, replace the whole list reference and raise a
            // FriendProfiles change.
            if (profileData.HasFriends)
            {
                // When HasFriends is false, FriendProfiles keeps its old list, which may still be
                // null.
                this.FriendProfiles = profileData.Friends;
            }
        }
    }
}
