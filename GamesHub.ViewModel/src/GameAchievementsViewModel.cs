/*
 * Shows a gamer's played games in pages of 20 and opens a game's achievements on command, using
 * the shared game data manager. The paging base class drives it. RequestPage asks the manager to
 * fetch a page, and GetCurrentData reads back everything fetched so far. The page counts and
 * DisplayData turn that into the bound Games list. When no gamer tag is given, both paths fall
 * back to the current gamer's tag.
 */
namespace GamesHub.ViewModel
{
    using GamesHub.Contracts;
    using GamesHub.Model;
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using Toolkit.Common;

    public class GameAchievementsViewModel : PagedGamesHubViewModel<Games>
    {
        /// <summary>
        /// Created on the first read of Games and reused after that, so every later page is
        /// populated into the same list.
        /// </summary>
        private ExtendedGameInfoList gameInfolist;
        private string gamerTag;
        private ICommand navigateToGameAchievements;

        public GameAchievementsViewModel(string gamerTag)
            : base(20, false)
        {
            this.gamerTag = gamerTag;
        }

        public ExtendedGameInfoList Games
        {
            get
            {
                if (this.gameInfolist == null)
                {
                    this.gameInfolist = new ExtendedGameInfoList();
                }

                return this.gameInfolist;
            }
        }

        public ICommand NavigateToGameAchievements
        {
            get
            {
                if (this.navigateToGameAchievements == null)
                {
                    // The command parameter is cast to GameInfo with as, so a parameter of any
                    // other type is passed on as null.
                    this.navigateToGameAchievements = new DelegateCommand(p => Container.Instance.Conductor().NavigateToGameAchivements(p as GameInfo), null);
                }

                return this.navigateToGameAchievements;
            }
        }

        protected override async Task<Games> GetCurrentData()
        {
            if (string.IsNullOrWhiteSpace(this.gamerTag))
            {
                // The current gamer's tag is adopted only once that gamer has loaded; otherwise
                // the blank tag goes to the manager unchanged.
                if (await Container.Instance.CurrentGamer().IsGamerLoaded)
                {
                    this.gamerTag = Container.Instance.CurrentGamer().Gamer.GamerTag;
                }
            }

            GameDataManager gameDataManager = Container.Instance.ModelManagerService().GameDataManager;
            Games data = await gameDataManager.GetCurrentData(this.gamerTag);
            // Missing data, zero unique games and an empty collection all come back as null, which
            // the base class treats as nothing to display.
            return data != null && data.TotalUniqueGames != 0 && data.UserGamesCollection.Count != 0 ? data : null;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "'data' has already been validated")]
        protected override uint GetAvailablePages(Games data)
        {
            // Requests start at page 0, so adding one turns the last loaded page index into a
            // count of available pages.
            return data.LastLoadedPage + 1;
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "'data' has already been validated")]
        protected override uint GetTotalPages(Games data, uint itemsOnPage)
        {
            // This is ceiling division: 45 unique games at 20 per page gives 2 full pages plus 1
            // for the remaining 5, so 3.
            return (data.TotalUniqueGames / itemsOnPage) + (uint)(data.TotalUniqueGames % itemsOnPage == 0 ? 0 : 1);
        }

        protected override void DisplayData(Games data, int numberOfItemsToDisplay, bool shouldClear = false)
        {
            this.Games.Populate(data, numberOfItemsToDisplay, shouldClear);
        }

        protected override async Task<bool> RequestPage(uint page, bool forceRefresh = false)
        {
            if (string.IsNullOrWhiteSpace(this.gamerTag))
            {
                // Unlike GetCurrentData, this path refreshes the current gamer first, passing
                // forceRefresh along, before taking its tag.
                await Container.Instance.CurrentGamer().RefreshGamer(forceRefresh);
                this.gamerTag = Container.Instance.CurrentGamer().Gamer.GamerTag;
            }

            GameDataManager gameDataManager = Container.Instance.ModelManagerService().GameDataManager;
            return await gameDataManager.RefreshData(this.gamerTag, page, forceRefresh);
        }
    }
}
