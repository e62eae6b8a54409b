namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Flat observable list of every achievement across all user achievement collections, in source
    /// order.
    /// </summary>
    public class ExtendedGameAchievementList : System.Collections.ObjectModel.ObservableCollection<ExtendedGameAchievementsViewModel>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedGameAchievementList" /> class.
        /// </summary>
        public ExtendedGameAchievementList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ExtendedGameAchievementList" /> class.
        /// </summary>
        /// <param name="achievements">This is usually the result from calling XLGetAchievementsAsync() in the XLSP library</param>
        public ExtendedGameAchievementList(Achievements achievements)
        {
            this.Populate(achievements);
        }

        /// <summary>
        /// Populate the viewmodel with the provided collection of achievements
        /// </summary>
        /// <param name="achievements">
        /// This is usually the result from calling XLGetAchievementsAsync() in the XLSP library
        /// </param>
        public void Populate(Achievements achievements)
        {
            // Must run on the UI thread because the collection is bound to the view.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            if (achievements == null)
            {
                throw new ArgumentNullException("achievements");
            }

            // Cleared before the null checks on the collections, so missing data shows as an empty
            // list rather than stale items.
            this.Clear();
            if (achievements.UserAchievementsCollection != null)
            {
                foreach (var gameAchievements in achievements.UserAchievementsCollection)
                {
                    // For each achievement create an instance of the ViewModel and add it to the list
                    if (gameAchievements.AchievementList != null)
                    {
                        foreach (var achievement in gameAchievements.AchievementList)
                        {
                            this.Add(new ExtendedGameAchievementsViewModel(achievement));
                        }
                    }
                }
            }
        }
    }
}
