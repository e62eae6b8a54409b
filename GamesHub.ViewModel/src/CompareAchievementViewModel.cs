namespace GamesHub.ViewModel
{
    using System;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// ViewModel for displaying the achievements of two different gamers
    /// </summary>
    public class CompareAchievementViewModel : ViewModelBase
    {
        /// <summary>
        /// Achievement Info. Does not implement INotifyPropertyChanged since it'll never be updated after construction
        /// </summary>
        private Achievement currentGamerAchievementInfo;

        /// <summary>
        /// Achievement Info. Does not implement INotifyPropertyChanged since it'll never be updated after construction
        /// </summary>
        private Achievement friendAchievementInfo;

        /// <summary>
        /// Storage for the navigate to achievement detail view method
        /// </summary>
        private ICommand navigateToAchievementDetails;

        /// <summary>
        /// Stores the friend's gamertag. Required for navigation
        /// </summary>
        private string friendGamerTag;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareAchievementViewModel" /> class.
        /// </summary>
        /// <param name="currentGamerAchievement">Current user's achievement</param>
        /// <param name="friendAchievement">Friend's achievement</param>
        /// <param name="friendGamerTag">Friend's gamertag. Required for navigation</param>
        public CompareAchievementViewModel(Achievement currentGamerAchievement, Achievement friendAchievement, string friendGamerTag) : base(false) /* don't register the model manager, because it will break on deviceless */
        {
            // Every display property dereferences both achievements without null checks, so nulls
            // are rejected here.
            if (currentGamerAchievement == null)
            {
                throw new ArgumentNullException("currentGamerAchievement");
            }

            if (friendAchievement == null)
            {
                throw new ArgumentNullException("friendAchievement");
            }

            if (string.IsNullOrWhiteSpace(friendGamerTag))
            {
                throw new ArgumentNullException("friendGamerTag");
            }

            this.CurrentGamerAchievementInfo = currentGamerAchievement;
            this.FriendAchievementInfo = friendAchievement;
            this.friendGamerTag = friendGamerTag;
        }

        /// <summary>
        /// Gets the current gamer's achievement
        /// </summary>
        public Achievement CurrentGamerAchievementInfo
        {
            get
            {
                return this.currentGamerAchievementInfo;
            }

            private set
            {
                // Set only from the constructor, so the change notification fires before any
                // binding exists.
                this.SetPropertyValue(ref this.currentGamerAchievementInfo, value, "CurrentGamerAchievementInfo");
            }
        }
         
        /// <summary>
        /// Gets the amount of GamerScore the current gamer would receive for unlocking this achievement
        /// </summary>
        public int? CurrentGamerGamerscore
        {
            get
            {
                // An unearned achievement shows no score instead of its possible value.
                if (!this.CurrentGamerAchievementInfo.IsEarned)
                {
                    return null;
                }

                return this.CurrentGamerAchievementInfo.Gamerscore;
            }
        }

        /// <summary>
        /// Gets the friend's achievement
        /// </summary>
        public Achievement FriendAchievementInfo
        {
            get
            {
                return this.friendAchievementInfo;
            }

            private set
            {
                this.SetPropertyValue(ref this.friendAchievementInfo, value, "FriendAchievementInfo");
            }
        }

        /// <summary>
        /// Gets how much GamerScore the friend would receive for unlocking this achievement. 
        /// </summary>
        public int? FriendGamerscore
        {
            get
            {
                // If it's a hidden achievement that hasn't been unlocked show no gamerscore
                if (!this.CurrentGamerAchievementInfo.DisplayBeforeEarned && !this.CurrentGamerAchievementInfo.IsEarned)
                {
                    return null;
                }

                if (!this.FriendAchievementInfo.IsEarned)
                {
                    return null;
                }

                return this.FriendAchievementInfo.Gamerscore;
            }
        }

        /// <summary>
        /// Gets the AchievementTitle according to the IsSecret and IsUnlocked flags
        /// </summary>
        public string AchievementTitle
        {
            get
            {
                // Name is shown if earned or not secret; otherwise the placeholder secret title is
                // used.
                if (this.CurrentGamerAchievementInfo.IsEarned || this.CurrentGamerAchievementInfo.DisplayBeforeEarned)
                {
                    return this.CurrentGamerAchievementInfo.Name.TrimEnd();
                }

                return GamesHub.Resource.Resource.AchievementDetail_SecretTitle;
            }
        }

        /// <summary>
        /// Gets the method for navigating to the achievement detail view
        /// </summary>
        public ICommand NavigateToAchievementDetail
        {
            get
            {
                if (this.navigateToAchievementDetails == null)
                {
                    // Created lazily once and cached, so bindings get the same command instance.
                    // The parameter is ignored.
                    this.navigateToAchievementDetails = new DelegateCommand((object p) => 
                    {
                        this.LaunchAchievementDetails(); 
                    });
                }

                return this.navigateToAchievementDetails;
            }
        }

        /// <summary>
        /// Launch the achievement detail view
        /// </summary>
        private void LaunchAchievementDetails()
        {
            bool friendHasEarned = this.FriendAchievementInfo.IsEarned;
            // Navigate to the achievement details for the current gamer
            Container.Instance.Conductor().NavigateToAchivementDetails(this.currentGamerAchievementInfo, this.friendGamerTag, friendHasEarned);
        }
    }
}
