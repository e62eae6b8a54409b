namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Resource;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Toolkit.Common;

    /// <summary>
    /// View model for GameCompleteAchievements view.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GameAchievementsPageViewModel : GamesHubViewModelBase
    {
        /// <summary>
        /// Name of the component.
        /// </summary>
        private const string ComponentName = "GameAchievementsPageViewModel";

        /// <summary>
        /// ExtendedGameAchievementList
        /// </summary>
        private ExtendedGameAchievementList achievementsList;

        /// <summary>
        /// field for NavigateToAchievementDetail
        /// </summary>
        private ICommand navigateToAchievementDetails;

        /// <summary>
        /// These two ratios carry no DataMember, so they are not serialized with the page state;
        /// they are rebuilt on the next populate.
        /// </summary>
        private string achievementsRatio;
        private string gamerScoreRatio;
        private uint id;
        private string imageUrl;
        private string name;

        /// <summary>
        /// Initializes a new instance of the GameAchievementsPageViewModel class.
        /// </summary>
        /// <param name="gameInfo">game details which is shown in achievements page.</param>
        public GameAchievementsPageViewModel(GameInfo gameInfo)
            : base(false)
        {
            // A null game is rejected at once, because Id, ImageUrl and Name are all copied from
            // it and later data requests use Id and Name.
            if (gameInfo == null)
            {
                throw new ArgumentNullException("gameInfo");
            }

            this.Id = gameInfo.Id;
            this.ImageUrl = gameInfo.ImageUrl;
            this.Name = gameInfo.Name;
        }


        /// <summary>
        /// Gets or sets achievements majorratio.
        /// </summary>
        public string AchievementsRatio
        {
            get
            {
                return this.achievementsRatio;
            }

            set
            {
                this.SetPropertyValue(ref this.achievementsRatio, value, () => this.AchievementsRatio);
            }
        }

        /// <summary>
        /// Gets or sets gamerscore majorratio.
        /// </summary>
        public string GamerScoreRatio
        {
            get
            {
                return this.gamerScoreRatio;
            }

            set
            {
                this.SetPropertyValue(ref this.gamerScoreRatio, value, () => this.GamerScoreRatio);
            }
        }

        /// <summary>
        /// Gets or sets id of the game,for which achievements are shown.
        /// </summary>
        [DataMember]
        public uint Id
        {
            get
            {
                return this.id;
            }

            set
            {
                this.SetPropertyValue(ref this.id, value, () => this.Id);
            }
        }

        /// <summary>
        /// Gets or sets center imageurl of the game,for which achievements are shown.
        /// </summary>
        [DataMember]
        public string ImageUrl
        {
            get
            {
                return this.imageUrl;
            }

            set
            {
                this.SetPropertyValue(ref this.imageUrl, value, () => this.ImageUrl);
            }
        }

        /// <summary>
        /// Gets or sets name of the game,for which achievements are shown
        /// </summary>
        [DataMember]
        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.SetPropertyValue(ref this.name, value, () => this.Name);
            }
        }

        /// <summary>
        /// Gets achievement list for the game
        /// </summary>
        public ExtendedGameAchievementList Achievements
        {
            get
            {
                // Created on first read, so ContentIsEmpty and Populate never see a null list.
                if (this.achievementsList == null)
                {
                    this.achievementsList = new ExtendedGameAchievementList();
                }

                return this.achievementsList;
            }
        }

        /// <summary>
        /// Gets command which initiates navigation to achievement details page.
        /// </summary>
        public ICommand NavigateToAchievementDetail
        {
            get
            {
                if (this.navigateToAchievementDetails == null)
                {
                    // Built once and reused, so bindings get the same command instance every time.
                    this.navigateToAchievementDetails = new DelegateCommand(
                        (p) =>
                            {
                                var conducter = Container.Instance.Conductor();
                                // A parameter that is not an Achievement reaches the conductor as
                                // null.
                                conducter.NavigateToAchivementDetails(p as Achievement, "", false); }, null);
                }

                return this.navigateToAchievementDetails;
            }
        }

        /// <summary>
        /// Returns true if the content shown is empty, that is there are no achievements.
        /// </summary>
        public bool ContentIsEmpty
        {
            get
            {
                // True both before any populate and after a feed with no achievements.
                return this.Achievements.Count == 0;
            }
        }

        /// <summary>
        /// Worker function to populate with relevant data.
        /// </summary>
        /// <returns>bool</returns> 
        protected async override Task<bool> PopulateFromCurrentData()
        {
            AchievementDataManager achievementDataManager = Container.Instance.ModelManagerService().AchievementDataManager;
            string gamertag = Container.Instance.CurrentGamer().Gamer.GamerTag;
            // A null result means no data is held yet for this gamer and game; the method then
            // returns false and leaves every property unchanged.
            Achievements achievements = await achievementDataManager.GetCurrentData(gamertag, this.Id);

            if (achievements != null)
            {
                // With an empty collection both ratio strings keep their earlier values, or stay
                // null on first load, while the list is still populated.
                if (achievements.UserAchievementsCollection.Count > 0)
                {
                    // NOTE: This is our only chance to read the value of these properties from the feed
                    // This is because we know that in the getuserachievement api response is is guranteed to
                    // contain info for only 1 game
                    ulong achievementsRatio = achievements.UserAchievementsCollection[0].TotalAchievementsEarned;
                    // Element 0 is the only entry read; for example 12 earned of 50 possible fills
                    // the resource format with 12 and 50.
                    ulong totalPossibleAchievements = achievements.UserAchievementsCollection[0].TotalPossibleAchievements;
                    this.AchievementsRatio = string.Format(CultureInfo.CurrentCulture, GamesHub.Resource.Resource.RecentGames_AchievementsRatio, achievementsRatio, totalPossibleAchievements);

                    ulong gamerscoreRatio = achievements.UserAchievementsCollection[0].Gamerscore;
                    ulong totalPossibleGamerscore = achievements.UserAchievementsCollection[0].TotalPossibleGamerscore;
                    // The gamerscore ratio reuses the achievements-ratio resource format, so both
                    // lines render the same way, e.g. 150 of 1000.
                    this.GamerScoreRatio = string.Format(CultureInfo.CurrentCulture, GamesHub.Resource.Resource.RecentGames_AchievementsRatio, gamerscoreRatio, totalPossibleGamerscore);
                }
                    
                this.Achievements.Populate(achievements);
                // The list count changes without raising ContentIsEmpty itself, so that
                // notification has to be raised here by hand.
                this.NotifyPropertyChanged(() => this.ContentIsEmpty);

                return true;
            }
            else 
            {
                return false;  
            }
            
        }

        /// <summary>
        /// Worker function to refresh data and populate.
        /// </summary>
        /// <param name="forceRefresh">ignore timestamp, ignore cache and refresh content</param>     
        /// <returns>bool</returns> 
        protected override Task<bool> Refresh(bool forceRefresh)
        {
            AchievementDataManager achievementDataManager = Container.Instance.ModelManagerService().AchievementDataManager;
            string gamertag = Container.Instance.CurrentGamer().Gamer.GamerTag;
            // The game name is passed with the id, and forceRefresh skips the cache and timestamp
            // check.
            return achievementDataManager.RefreshData(gamertag, this.Id, forceRefresh, this.Name);
        }
    }
}
