using GamesHub.Contracts;
using GamesHub.Model;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Windows.Input;
using Toolkit.Common;
using Container = Toolkit.Common.Container;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// ViewModel for the achievements pivot of the Achievements Page
    /// </summary>
    [DataContract(Namespace = "")]
    public class CompareGameAchievementsViewModel : PagedGamesHubViewModel<GamesComparison>
    {
        /// <summary>
        /// Component name constant
        /// </summary>
        private const string ComponentName = "CompareGameAchievementsViewModel";

        /// <summary>
        /// Backing Field for NavigateToCompareAchievementsPage command
        /// </summary>
        private ICommand navigateToCompareAchievementsPage;

        /// <summary>
        /// Backing Field for the CompareGameInfoList property
        /// </summary>
        private CompareGameInfoList compareGameInfoList;

        /// <summary>
        /// Backing Field for the current gamerpic URL
        /// </summary>
        private string gamerPicUrl;

        /// <summary>
        /// Backing Field for the gamertag property
        /// </summary>
        private string gamertag;

        /// <summary>
        /// Initializes a new instance of the CompareGameAchievementsViewModel class.
        /// </summary>
        /// <param name="gamertag">gamertag of gamer requested</param>
        public CompareGameAchievementsViewModel(string gamertag)
            : base(20u, false)
        {
            // Whitespace-only gamertags are rejected as well as null and empty ones, so every data
            // manager call below gets a usable key.
            if (string.IsNullOrWhiteSpace(gamertag))
            {
                throw new ArgumentNullException("gamertag");
            }

            // Goes through the property setter so a change notification is raised even during
            // construction.
            this.GamerTag = gamertag;
        }

        /// <summary>
        /// Gets or sets the gamertag the achievements are representing.
        /// </summary>
        [DataMember]
        public string GamerTag
        {
            get
            {
                return this.gamertag;
            }

            set
            {
                this.SetPropertyValue(ref this.gamertag, value, "GamerTag");
            }
        }

        /// <summary>
        /// Gets the CompareGameInfoList that is used to bind the data to the UI.
        /// </summary>
        public CompareGameInfoList CompareGameInfoList
        {
            get
            {
                // Created lazily and kept for the life of the view model, so bindings made before
                // any data arrives keep pointing at the same list.
                if (this.compareGameInfoList == null)
                {
                    this.compareGameInfoList = new CompareGameInfoList();
                }

                return this.compareGameInfoList;
            }
        }

        /// <summary>
        /// Gets the currently signed-in xbox live gamer.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "data binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                // Read on every get and never cached, so a binding that re-reads this value sees
                // whoever is signed in at that moment.
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// Gets the NavigateToCompareAchievementsPage command. Usage: bind 
        /// to the desired event (i.e. SelectionChanged) passing 
        /// the chosen object as parameter.
        /// </summary>
        public ICommand NavigateToCompareAchievementsPage
        {
            get
            {
                if (this.navigateToCompareAchievementsPage == null)
                {
                    // The command captures gamerPicUrl when it runs, not when it is built, so it
                    // passes whatever picture PopulateNonPagedData has stored by then, or null if
                    // none has been found. A parameter that is not a GameInfo reaches the
                    // conductor as null.
                    this.navigateToCompareAchievementsPage = new DelegateCommand(p => Container.Instance.Conductor().NavigateToCompareAchievements(p as GameInfo, this.GamerTag, this.gamerPicUrl));
                }

                return this.navigateToCompareAchievementsPage;
            }
        }

        /// <summary>
        /// Gets the current data from the comparison data manager.
        /// </summary>
        /// <returns>A task that will result in the current data.</returns>
        protected override async Task<GamesComparison> GetCurrentData()
        {
            CompareGamesDataManager manager = Container.Instance.ModelManagerService().CompareGamesDataManager;
            return await manager.GetCurrentData(this.GamerTag);
        }

        /// <summary>
        /// Gets the appropriate next page based on the data
        /// </summary>
        /// <param name="data">Data to evaluate</param>
        /// <returns>zero-based index of the next available page</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "'data' has already been validated")]
        protected override uint GetAvailablePages(GamesComparison data)
        {
            // LastLoadedPage is zero-based, so the next page to request is one past it; with pages
            // 0 and 1 loaded, LastLoadedPage is 1 and this returns 2.
            return data.LastLoadedPage + 1;
        }

        /// <summary>
        /// Gets the total number of pages for the data
        /// </summary>
        /// <param name="data">Data to evaluate</param>
        /// <param name="itemsOnPage">Number of items on a page</param>
        /// <returns>count of total pages</returns>
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "'data' has already been validated")]
        protected override uint GetTotalPages(GamesComparison data, uint itemsOnPage)
        {
            // Ceiling division in unsigned integers: 45 unique games at 20 per page gives 45 / 20
            // = 2, plus 1 for the 5 left over, so 3 pages. 40 games gives exactly 2. Zero games
            // gives 0 pages. An itemsOnPage of 0 would throw DivideByZeroException.
            uint pages = data.TotalUniqueGames / itemsOnPage;
            pages += data.TotalUniqueGames % itemsOnPage == 0 ? 0U : 1U;
            return pages;
        }

        /// <summary>
        /// Displays the data in the appropriate way
        /// </summary>
        /// <param name="data">data to display</param>
        /// <param name="numberOfItemsToDisplay">number of items to display</param>
        /// <param name="shouldClear">whether the list should be cleared first</param>
        protected override void DisplayData(GamesComparison data, int numberOfItemsToDisplay, bool shouldClear = false)
        {
            // The base class decides how many items to show and whether to clear first; this list
            // only applies that decision to the bound collection.
            this.CompareGameInfoList.Populate(data, numberOfItemsToDisplay, shouldClear);
        }

        /// <summary>
        /// Requests the data with a call to the service
        /// </summary>
        /// <param name="page">page to request</param>
        /// <param name="forceRefresh">whether to force the refresh or not.</param>
        /// <returns>Returns true if new data was received, and false otherwise.</returns>
        protected override Task<bool> RequestPage(uint page, bool forceRefresh = false)
        {
            CompareGamesDataManager manager = Container.Instance.ModelManagerService().CompareGamesDataManager;
            return manager.RefreshData(this.GamerTag, page, forceRefresh);
        }

        /// <summary>
        /// Used to populate any data that doesn't need to be paged (ex: one time fill from cache)
        /// </summary>
        /// <returns>whether the population result in data being populated</returns>
        protected override bool PopulateNonPagedData()
        {
            YouProfileManager manager = Container.Instance.ModelManagerService().YouProfileManager;
            // This is a synchronous read of cached profile data only. It returns false until
            // RefreshNonPagedData has fetched a profile that has a small gamer picture.
            var currentProfile = manager.GetCurrentData(this.GamerTag);
            if (currentProfile != null && !string.IsNullOrWhiteSpace(currentProfile.SmallGamerPicUrl))
            {
                // Stored in the field without a change notification, because only the navigation
                // command reads it.
                this.gamerPicUrl = currentProfile.SmallGamerPicUrl;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Used to asynchronously refresh data that doesn't need to be paged
        /// </summary>
        /// <param name="forceRefresh">whether the refresh should be forced or an attempt should be made to use cached data</param>
        /// <returns>whether the refresh resulted in new data</returns>
        protected override Task<bool> RefreshNonPagedData(bool forceRefresh)
        {
            YouProfileManager manager = Container.Instance.ModelManagerService().YouProfileManager;
            // Only reports whether fresh profile data came in; the picture URL itself is picked up
            // on the next PopulateNonPagedData.
            Task<bool> task = manager.RefreshData(this.GamerTag, forceRefresh, null);
            return task;
        }
    }
}
