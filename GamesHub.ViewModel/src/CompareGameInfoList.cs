using Toolkit.Common;

namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.ObjectModel;
    using GamesHub.Model;

    /// <summary>
    /// Observable Collection class that extends ObverableCollection
    /// to specify the type to be CompareGameInfoViewModel.
    /// </summary>
    public class CompareGameInfoList : ObservableCollection<CompareGameInfoViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the CompareGameInfoList class.
        /// </summary>
        public CompareGameInfoList()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the CompareGameInfoList class.
        /// </summary>
        /// <param name="games">The games in comparison. Note each game may 
        /// not be in comparison with each other.</param>
        /// <param name="initialNumberOfGamesToDisplay">The number of games
        /// to display in list view initially</param>
        public CompareGameInfoList(GamesComparison games, int initialNumberOfGamesToDisplay)
            : base()
        {
            this.Populate(games, initialNumberOfGamesToDisplay);
        }

        /// <summary>
        /// Populates the list view with the GameInfoState objects
        /// </summary>
        /// <param name="games">The games in comparison. Note each game may 
        /// not be in comparison with each other.</param>
        /// <param name="numberOfItemsToDisplay">The number of games
        /// to display in list view</param>
        /// <param name="shouldClear">If we should clear the current list</param>
        public void Populate(GamesComparison games, int numberOfItemsToDisplay, bool shouldClear = false)
        {
            // Adding to an ObservableCollection raises change events that bound UI handles, so
            // this must run on the UI thread.
            this.Container().ThreadManager().UIThread.AssertIsCurrentThread();

            if (games == null)
            {
                throw new ArgumentNullException("games");
            }

            if (shouldClear)
            {
                this.Clear();
            }

            // Caps the list at the requested size; a count of zero or less adds nothing.
            int gamesToDisplay = Math.Min(games.Count, numberOfItemsToDisplay);

            // Starts at the current Count, so a later call with a larger number appends only the
            // extra games. For example 10 shown, 25 requested, 40 available adds items 10 to 24.
            // Without shouldClear, the first Count entries must be the same games as before or
            // items will be skipped.
            for (int i = this.Count; i < gamesToDisplay; i++)
            {
                GameCompare gameCompare = games[i];
                this.Add(
                    new CompareGameInfoViewModel(gameCompare.GamerTwoState, gameCompare.GamerOneState));
            }
        }
    }
}
