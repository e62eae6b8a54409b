/*
 * Builds a side-by-side comparison of one game's achievements between the signed-in gamer and
 * another gamer, for data binding. The constructor stores the game, the other gamer's tag and that
 * gamer's picture path. The base-class overrides PopulateFromCurrentData and Refresh each query
 * the achievement data manager for both gamers concurrently. Results go into one lazily created
 * list, which is also exposed inside a one-item group list, and change notifications tell bindings
 * to reread it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Toolkit.Common;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;

using ContainerExtensions = GamesHub.Model.ContainerExtensions;

#endregion

namespace GamesHub.ViewModel
{
    /// <summary>
    /// ViewModel that caters to the Compare Friends Page
    /// </summary>
    [DataContract(Namespace = "")]
    public class CompareGameAchievementsPageViewModel : GamesHubViewModelBase
    {
        // Constant Data
        private const string ComponentName = "CompareGameAchievementsPageViewModel";

        // View Model fields
        private CompareAchievementsInfoList compareAchievementInfoList;
        private List<CompareAchievementsInfoList> compareGameAchievementsGroup;
        private string friendPicUrl;
        private GameInfo gameInfo;
        private string gamerTag;

        #region Constructors

        /// <summary>
        /// Every argument is checked before any is stored. A gamerTag or friendPicPath made only of
        /// whitespace is rejected just like null.
        /// </summary>
        public CompareGameAchievementsPageViewModel(GameInfo gameInfo, string gamerTag, string friendPicPath)
            : base(false)
        {
            //Input validation
            if (gameInfo == null)
            {
                throw new ArgumentNullException("gameInfo");
            }

            if (string.IsNullOrWhiteSpace(gamerTag))
            {
                throw new ArgumentException("gamerTag cannot be null or empty", "gamerTag");
            }

            if (string.IsNullOrWhiteSpace(friendPicPath))
            {
                throw new ArgumentException("friendPicPath cannot be null or empty", "friendPicPath");
            }

            // Assigning through the properties rather than the fields raises change notifications,
            // and the GameInfo setter also announces GameTitle.
            this.GameInfo = gameInfo;
            this.GamerTag = gamerTag;
            this.FriendPicUrl = friendPicPath;
        }

        #endregion

        #region Properties

        /// <summary>
        /// The list is created on first read and then reused, so Populate fills the same instance
        /// that CompareGameAchievementsGroup wraps.
        /// </summary>
        public CompareAchievementsInfoList CompareGameAchievementsInfoList
        {
            get
            {
                if (compareAchievementInfoList == null)
                {
                    compareAchievementInfoList = new CompareAchievementsInfoList();
                }

                return compareAchievementInfoList;
            }
        }

        public List<CompareAchievementsInfoList> CompareGameAchievementsGroup
        {
            get
            {
                if (compareGameAchievementsGroup == null)
                {
                    // The group holds that same instance, so later Populate calls show through the
                    // group without rebuilding it.
                    compareGameAchievementsGroup = new List<CompareAchievementsInfoList>(1);
                    compareGameAchievementsGroup.Add(this.CompareGameAchievementsInfoList);
                }

                return compareGameAchievementsGroup;
            }
        }

        // Data Binding Properties
        public bool ContentIsEmpty
        {
            // Reading this forces the list to be created, so it is true before any data has been
            // populated.
            get { return this.CompareGameAchievementsInfoList.Count == 0; }
        }
        
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data Binding")]
        public XboxLiveGamer CurrentGamer
        {
            get { return Container.Instance.CurrentGamer().Gamer; }
        }

        [DataMember]
        public string FriendPicUrl
        {
            get { return this.friendPicUrl; }
            set { this.SetPropertyValue(ref this.friendPicUrl, value); }
        }

        [DataMember]
        public GameInfo GameInfo
        {
            get { return this.gameInfo; }
            set
            {
                this.SetPropertyValue(ref this.gameInfo, value);
                // GameTitle is computed from GameInfo and has no setter of its own, so its
                // notification has to be raised here.
                this.NotifyPropertyChanged("GameTitle");
            }
        }

        [DataMember]
        public string GamerTag
        {
            get { return this.gamerTag; }
            set { this.SetPropertyValue(ref this.gamerTag, value); }
        }

        public string GameTitle
        {
            // This needs GameInfo and its Name to be non-null. Only surrounding whitespace is
            // removed, so "  Racer  " becomes "Racer".
            get { return this.GameInfo.Name.Trim(); }
        }

        #endregion

        #region View Model Overrides

        protected override async Task<bool> PopulateFromCurrentData()
        {
            // Get Current Data for Xbox Live Gamer and User
            var model = Container.Instance.ModelManagerService().AchievementDataManager;

            // Both lookups start before either is awaited, so they run concurrently. The first is
            // keyed by the signed-in gamer's tag and the second by the compared gamer's tag.
            var xboxLiveGamersResult =
                model.GetCurrentData(this.CurrentGamer.GamerTag, this.GameInfo.Id);
            var xboxLiveGamersFriendResult =
                model.GetCurrentData(this.GamerTag, this.GameInfo.Id);

            await Task.WhenAll(xboxLiveGamersResult, xboxLiveGamersFriendResult);

            var xboxLiveGamersTitleAchievements = xboxLiveGamersResult.Result;
            var xboxLiveGamersFriendTitleAchievements = xboxLiveGamersFriendResult.Result;

            // The list is filled only when both sides returned data. If either result is null, the
            // list keeps its previous contents, no notification is raised and false is returned.
            if (xboxLiveGamersTitleAchievements != null && xboxLiveGamersFriendTitleAchievements != null)
            {
                this.CompareGameAchievementsInfoList.Populate(
                    xboxLiveGamersTitleAchievements,
                    xboxLiveGamersFriendTitleAchievements,
                    this.GamerTag);

                // Populate changes the list in place, so the property reference stays the same.
                // These notifications make bindings reread the list and the emptiness flag.
                this.NotifyPropertyChanged("CompareGameAchievementsInfoList");
                this.NotifyPropertyChanged("ContentIsEmpty");

                return true;
            }

            return false;
        }

        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            // Refresh Data for Xbox Live Gamer and Friend's Model
            var model = Container.Instance.ModelManagerService().AchievementDataManager;

            var xboxLiveGamersResult =
                model.RefreshData(
                    this.CurrentGamer.GamerTag,
                    this.GameInfo.Id,
                    forceRefresh,
                    this.GameInfo.Name);
            var xboxLiveGamersFriendResult =
                model.RefreshData(
                    this.GamerTag,
                    this.GameInfo.Id,
                    forceRefresh,
                    this.GameInfo.Name);

            // Awaiting both tasks first means reading Result does not block. If either task
            // faults, the await rethrows and nothing is returned. Otherwise the result is true
            // only when both refreshes report success.
            await Task.WhenAll(xboxLiveGamersFriendResult, xboxLiveGamersResult);

            return xboxLiveGamersResult.Result && xboxLiveGamersFriendResult.Result;
        }
        #endregion
    }
}
