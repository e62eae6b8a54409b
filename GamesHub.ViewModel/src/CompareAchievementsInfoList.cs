namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Observable list that pairs each of the friend's achievements with the current gamer's
    /// achievement of the same key, ordered for side-by-side comparison.
    /// </summary>
    public class CompareAchievementsInfoList : System.Collections.ObjectModel.ObservableCollection<CompareAchievementViewModel>
    {
        /// <summary>
        /// Current user's gamerscore. Stored as nullable to avoid an equals null check everytime this is accessed
        /// </summary>
        private ulong? currentUserGamerscore;

        /// <summary>
        /// Friend's gamerscore. Stored as nullable to avoid an equals null check everytime this is accessed
        /// </summary>
        private ulong? friendGamerscore;

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareAchievementsInfoList" /> class.
        /// </summary>
        public CompareAchievementsInfoList()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CompareAchievementsInfoList" /> class.
        /// </summary>
        /// <param name="currentGamerAchievements">Achievements of the current gamer</param>
        /// <param name="friendAchievements">Achievements of the gamer's friend</param>
        /// <param name="friendGamerTag">friend's gamertag. Required for navigation</param>
        public CompareAchievementsInfoList(Achievements currentGamerAchievements, Achievements friendAchievements, string friendGamerTag)
        {
            // Populate throws on null inputs, on lists of different lengths, or on a friend key
            // with no match, so construction fails the same way.
            this.Populate(currentGamerAchievements, friendAchievements, friendGamerTag);
        }

        /// <summary>
        /// Gets the total gamerscore of the current gamer
        /// </summary>
        public int? CurrentUserGamerscore
        {
            get 
            {
                // Null when the first achievement list was missing, so the view can show no score
                // rather than zero.
                if (!this.currentUserGamerscore.HasValue)
                {
                    return null;
                }

                ulong? newValue = this.currentUserGamerscore;

                if (!newValue.HasValue)
                {
                    return null;
                }
                else
                {
                    // The cast is unchecked: a gamerscore above int.MaxValue wraps to a negative
                    // or wrong number instead of throwing.
                    return (int)newValue.GetValueOrDefault();
                }
            }
        }

        /// <summary>
        /// Gets the total gamerscore of the friend
        /// </summary>
        public int? FriendGamerscore
        {
            get 
            {
                // Null when the friend's data had no achievement list.
                if (!this.friendGamerscore.HasValue)
                {
                    return null;
                }

                ulong? newValue = this.friendGamerscore;

                if (!newValue.HasValue)
                {
                    return null;
                }
                else
                {
                    // Same unchecked narrowing as the current gamer's score.
                    return (int)newValue.GetValueOrDefault(); 
                }
            }
        }

        /// <summary>
        /// Gets the gamerscore the game offers, as the current gamer's achievements data tell it;
        /// null until the list is populated
        /// </summary>
        public uint? TotalPossibleGamerscore { get; private set; }

        /// <summary>
        /// Populate the viewmodel achievement list and gamerscore from the provided achievements lists.
        /// </summary>
        /// <param name="currentGamerAchievements"> current gamer's achievements</param>
        /// <param name="friendAchievements">friend's achievements</param>
        /// <param name="friendGamerTag">friend's gamertag. Required for navigation</param>
        public void Populate(Achievements currentGamerAchievements, Achievements friendAchievements, string friendGamerTag)
        {
            // Must run on the UI thread because it clears and refills a collection bound to the
            // view.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            if (currentGamerAchievements == null)
            {
                throw new ArgumentNullException("currentGamerAchievements");
            }

            if (friendAchievements == null)
            {
                throw new ArgumentNullException("friendAchievements");
            }

            // Whitespace-only gamertags are rejected too, since navigation needs a real tag.
            if (string.IsNullOrWhiteSpace(friendGamerTag))
            {
                throw new ArgumentNullException("friendGamerTag");
            }

            List<Achievement> currentGamerAchievementList;
            List<Achievement> friendAchievementList;
            // Also updates both gamerscore fields, and throws before this collection is touched,
            // so a failed call leaves the old items in place.
            this.ParseAchievementsData(currentGamerAchievements, friendAchievements, out currentGamerAchievementList, out friendAchievementList);

            // Merge the two lists into one
            List<CompareAchievementViewModel> tempList = new List<CompareAchievementViewModel>();
            // The result has exactly one row per friend achievement, and the counts were already
            // checked to be equal. Lookup is linear, so this is quadratic in the list size.
            foreach (Achievement friendAchievement in friendAchievementList)
            {
               // Find the matching achievement in the current gamer list
               Achievement currentGamerAchievement = FindMatchingAchievement(friendAchievement, currentGamerAchievementList);

                CompareAchievementViewModel viewModel = new CompareAchievementViewModel(currentGamerAchievement, friendAchievement, friendGamerTag);

                tempList.Add(viewModel);
            }

            // Sort by date achieved
            tempList.Sort(CompareMergedAchievements);

            // Add the items to this collection
            this.Clear();

            // AddRange is an extension from the toolkit; items are added in sorted order.
            this.AddRange(tempList);
        }

        private static int CompareByMyEarnedDate(CompareAchievementViewModel left, CompareAchievementViewModel right)
        {
            // Newest first, by the current gamer's earned date. Populate never calls this; it
            // sorts with CompareMergedAchievements.
            return DateTime.Compare(right.CurrentGamerAchievementInfo.EarnedDateTime, left.CurrentGamerAchievementInfo.EarnedDateTime);
        }

        /// <summary>
        /// Searches a list of achievements for one whose key matches a provided target
        /// </summary>
        /// <param name="target">Target achievement</param>
        /// <param name="searchList">List of achievements to search</param>
        /// <returns>Matching achievement if it exists</returns>
        private static Achievement FindMatchingAchievement(Achievement target, List<Achievement> searchList)
        {
            // Matches on Key only; if keys repeat, the first one wins.
            Achievement firstMatch = searchList.FirstOrDefault(a => a.Key == target.Key);

            if (firstMatch == null)
            {
                // Throws rather than pairing with null, because the row view model rejects a null
                // achievement.
                throw new ArgumentException("Could not find achievement with matching key");
            }

            return firstMatch;
        }

        /// <summary>
        /// Order: friend-earned first, newest date first; then among items the friend has not
        /// earned, current-gamer-earned first, newest first; then by numeric key ascending. E.g.
        /// keys "2" and "10" sort 2, 10, not as strings.
        /// </summary>
        private static int CompareMergedAchievements(CompareAchievementViewModel left, CompareAchievementViewModel right)
        {
            // List.Sort may compare an item with itself; returning 0 here avoids the duplicate-key
            // exception below.
            if (object.ReferenceEquals(left, right))
            {
                return 0;
            }

            if (left.FriendAchievementInfo.IsEarned && right.FriendAchievementInfo.IsEarned)
            {
                // Arguments are reversed so a later date sorts earlier.
                return DateTime.Compare(right.FriendAchievementInfo.EarnedDateTime, left.FriendAchievementInfo.EarnedDateTime);
            }
            else if (left.FriendAchievementInfo.IsEarned && !right.FriendAchievementInfo.IsEarned)
            {
                return -1;
            }
            else if (!left.FriendAchievementInfo.IsEarned && right.FriendAchievementInfo.IsEarned)
            {
                return 1;
            }
            else if (left.CurrentGamerAchievementInfo.IsEarned && right.CurrentGamerAchievementInfo.IsEarned)
            {
                return DateTime.Compare(right.CurrentGamerAchievementInfo.EarnedDateTime, left.CurrentGamerAchievementInfo.EarnedDateTime);
            }
            else if (left.CurrentGamerAchievementInfo.IsEarned && !right.CurrentGamerAchievementInfo.IsEarned)
            {
                return -1;
            }
            else if (!left.CurrentGamerAchievementInfo.IsEarned && right.CurrentGamerAchievementInfo.IsEarned)
            {
                return 1;
            }
            else
            {
                int leftValue, rightValue;
                // This tie-break is reached only when neither gamer earned both items, so
                // non-numeric keys throw only for unearned items.
                if (int.TryParse(left.FriendAchievementInfo.Key, out leftValue) && 
                    int.TryParse(right.FriendAchievementInfo.Key, out rightValue))
                {
                    if (leftValue == rightValue)
                    {
                        // Two distinct rows with equal keys would make the order ambiguous, so
                        // this throws instead of returning 0.
                        throw new ArgumentException("Different achievements with the same Key found");
                    }
                    else if (leftValue < rightValue)
                    {
                        return -1;
                    }
                    else
                    {
                        return 1;
                    }
                }
                else
                {
                    throw new ArgumentException("Achievement Keys must be convertable to int");
                }
            }
        }

        /// <summary>
        /// Sanity checks data, updates ViewModel gamerscore data and returns achievement lists.
        /// </summary>
        /// <param name="currentGamerAchievements">Current gamer's achievements</param>
        /// <param name="friendAchievements">Friend's achievements</param>
        /// <param name="currentGamerAchievementList">List of current gamer's achievements</param>
        /// <param name="friendAchievementList">List of friend's achievements</param>
        private void ParseAchievementsData(Achievements currentGamerAchievements, Achievements friendAchievements, out List<Achievement> currentGamerAchievementList, out List<Achievement> friendAchievementList)
        {
            // Xbox Live currently only has one list of achievements per game
            UserAchievements currentGamerAchievementData = currentGamerAchievements.UserAchievementsCollection != null && currentGamerAchievements.UserAchievementsCollection.Count > 0 ? currentGamerAchievements.UserAchievementsCollection[0] : null;
            // Only the first collection entry is used; any later ones are ignored.
            UserAchievements friendAchievementData = friendAchievements.UserAchievementsCollection != null && friendAchievements.UserAchievementsCollection.Count > 0 ? friendAchievements.UserAchievementsCollection[0] : null;

            if (currentGamerAchievementData != null)
            {
                // Gamerscores are stored before the list checks, so they stay set even if a later
                // check throws.
                this.currentUserGamerscore = currentGamerAchievementData.Gamerscore;
                this.TotalPossibleGamerscore = currentGamerAchievementData.TotalPossibleGamerscore;
                currentGamerAchievementList = currentGamerAchievementData.AchievementList;
            }
            else
            {
                this.currentUserGamerscore = null;
                currentGamerAchievementList = null;
            }

            if (friendAchievementData != null)
            {
                this.friendGamerscore = friendAchievementData.Gamerscore;
                friendAchievementList = friendAchievementData.AchievementList;
            }
            else
            {
                this.friendGamerscore = null;
                friendAchievementList = null;
            }

            if (currentGamerAchievementList == null)
            {
                throw new ArgumentException("Current gamers achievements list is null");
            }

            if (friendAchievementList == null)
            {
                throw new ArgumentException("Friends achievements list is null");
            }

            // Equal counts plus the key lookup in Populate mean each friend achievement must have
            // a counterpart.
            if (currentGamerAchievementList.Count != friendAchievementList.Count)
            {
                throw new ArgumentException("Mismatch between the number of achievements");
            }
        }
    }
}
