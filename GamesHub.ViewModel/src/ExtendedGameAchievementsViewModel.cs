using GamesHub.Contracts;
using GamesHub.Model;
using GamesHubNative;
using System;
using System.Globalization;
using System.Runtime.Serialization;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// The empty namespace keeps serialized element names free of a contract namespace.
    /// </summary>
    [DataContract(Namespace = "")]
    public class ExtendedGameAchievementsViewModel : ViewModelBase, IAvatarController
    {
        private const string ComponentName = "ExtendedGameAchievementsViewModel";
        /// <summary>
        /// The Achievement to be displayed on the page. This property is unused because the properties on this class return the relevant parts of the model
        /// </summary>
        private Achievement achievement;
        private string friendGamertag;
        private bool friendHasEarned;

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedGameAchievementsViewModel" /> class.
        /// </summary>
        /// <param name="achievement"> the achievement to be displayed by the view</param>
        public ExtendedGameAchievementsViewModel(Achievement achievement, string friendGamertag = "", bool friendHasEarned = false) :
            base(false) /* don't register the model manager, because it will break on deviceless */
        {
            if (achievement == null)
            {
                throw new ArgumentException("achievement cannot be null");
            }

            this.GameAchievement = achievement;
            this.FriendGamertag = friendGamertag;
            this.FriendHasEarned = friendHasEarned;
        }

        /// <summary>
        /// Gets or sets the Achievement to be displayed on the page. This property is unused because the properties on this class return the relevant parts of the model
        /// </summary>
        [DataMember]
        public Achievement GameAchievement
        {
            get
            {
                return this.achievement;
            }

            set
            {
                // The derived display properties read this value, so they are notified along with
                // it.
                this.SetPropertyValue(ref this.achievement, value, "GameAchievement");
                this.NotifyPropertyChanged("Name");
                this.NotifyPropertyChanged("Description");
                this.NotifyPropertyChanged("GamerScoreEarned");
                this.NotifyPropertyChanged("UnlockedDate");
            }
        }

        /// <summary>
        /// Gets or sets the gamertag.
        /// </summary>
        /// <value>The gamertag.</value>
        [DataMember]
        public string FriendGamertag
        {
            get
            {
                return this.friendGamertag;
            }

            set
            {
                this.SetPropertyValue(ref this.friendGamertag, value, "FriendGamertag");
            }
        }

        [DataMember]
        public bool FriendHasEarned
        {
            get
            {
                return this.friendHasEarned;
            }

            set
            {
                this.SetPropertyValue(ref this.friendHasEarned, value, "FriendHasEarned");
            }
        }

        /// <summary>
        /// Gets the Name according to the IsSecret and IsUnlocked flags
        /// </summary>
        public string Name
        {
            get
            {
                // Secret and not yet earned: placeholder text hides the real name.
                if (!this.GameAchievement.DisplayBeforeEarned && !this.GameAchievement.IsEarned)
                {
                    return GamesHub.Resource.Resource.AchievementDetail_SecretTitle;
                }

                return this.GameAchievement.Name.Trim();
            }
        }

        /// <summary>
        /// Gets the Description according to the IsSecret and IsUnlocked flags
        /// </summary>
        public string Description
        {
            get
            {
                if (!this.GameAchievement.DisplayBeforeEarned && !this.GameAchievement.IsEarned)
                {
                    return GamesHub.Resource.Resource.AchievementDetail_SecretDescription;
                }

                return this.GameAchievement.HowToEarn.Trim();
            }
        }

        /// <summary>
        /// Gets the gamerscore according to the IsSecret and IsUnlocked flags
        /// </summary>
        public string GamerScoreEarned
        {
            get
            {
                // A negative gamerscore is shown as no score as well as for hidden achievements.
                if ((!this.GameAchievement.DisplayBeforeEarned && !this.GameAchievement.IsEarned) ||
                    this.GameAchievement.Gamerscore < 0)
                {
                    return GamesHub.Resource.Resource.AchievementDetail_NoScore;
                }

                return this.GameAchievement.Gamerscore.ToString(CultureInfo.CurrentCulture);
            }
        }

        /// <summary>
        /// Gets the description of the unlocked date.  If it's not unlocked then it's unknown
        /// </summary>
        public string UnlockedDate
        {
            get
            {
                if (this.GameAchievement.IsEarned)
                {
                    // The short date format follows the current culture.
                    return string.Format(CultureInfo.CurrentCulture, Resource.Resource.AchievementDetail_UnlockDate, this.GameAchievement.EarnedDateTime.ToShortDateString());
                }
                else
                {
                    return Resource.Resource.AchievementDetail_Locked;
                }
            }
        }

        public bool HasNoAvatar
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Async void: exceptions after the first await cannot reach the caller and are swallowed
        /// below. Only a null argument throws synchronously.
        /// </summary>
        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            if (avatarSceneSource == null)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }
            else
            {
                ICurrentGamer gamer = Container.Instance.CurrentGamer();
                // If the gamer is not loaded, the method quietly does nothing and leaves the scene
                // unloaded.
                if (!await gamer.IsGamerLoaded)
                {
                    return;
                }
                try
                {
                    GamesHub.Model.AvatarManifestManager avatarManager =
                        Container.Instance.ModelManagerService().AvatarManifestManager;
                    // An empty tag requests the current gamer's scene.
                    byte[] gameScene = await avatarManager.GetCurrentBinaryData(string.Empty, false, avatarSceneSource);
                    if (gameScene != null)
                    {
                        // The friend's scene is fetched only once the gamer's scene exists; a
                        // missing friend scene falls back to the single-avatar overload.
                        byte[] friendScene =
                            string.IsNullOrWhiteSpace(this.FriendGamertag)
                                ? null
                                : await avatarManager.GetCurrentBinaryData(this.FriendGamertag, false, avatarSceneSource);

                        if (friendScene == null)
                        {
                            avatarSceneSource.LoadAchievementScene(gameScene, this.GameAchievement.IsEarned);
                        }
                        else
                        {
                            avatarSceneSource.LoadAchievementScene(gameScene, this.GameAchievement.IsEarned, friendScene, this.FriendHasEarned);
                        }
                    }
                }
                catch (Exception)
                {
                }
                return;
            }
        }

        public void CleanupAvatar()
        {
        }
    }
}
