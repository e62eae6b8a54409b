namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;

    using GamesHub.Contracts;

    /// <summary>
    /// A collection of GameCompare entities to present two people's games side by side for comparison
    /// </summary>
    public class GamesComparison : List<GameCompare>
    {
        /// <summary>
        /// Initializes a new instance of the GamesComparison class
        /// </summary>
        /// <param name="totalUniqueGames">Total games between the two sets</param>
        /// <param name="friendUserGames">The first (friend) person's game list</param>
        /// <param name="meUserGames">The second (signed in) person's game list</param>
        public GamesComparison(uint totalUniqueGames, UserGames friendUserGames, UserGames meUserGames)
        {
            // Both lists are required; a user with no games must pass an empty UserGames, not
            // null.
            if (friendUserGames == null)
            {
                throw new ArgumentNullException("friendUserGames");
            }

            if (meUserGames == null)
            {
                throw new ArgumentNullException("meUserGames");
            }

            // Stored as given and not checked against Count; it reflects the total reported for
            // paging, which can exceed the rows built so far.
            this.TotalUniqueGames = totalUniqueGames;

            // Populate removes matched entries from friendUserGames.GameList, so the caller's
            // friend list is modified by this constructor.
            this.Populate(friendUserGames.GameList, meUserGames.GameList);
        }

        /// <summary>
        /// Gets the total number of unique games between the two sets
        /// </summary>
        public uint TotalUniqueGames { get; private set; }

        /// <summary>
        /// Gets or sets the last page that was loaded (for paging purposes)
        /// </summary>
        public uint LastLoadedPage { get; set; }

        private void Populate(List<GameInfo> friendGameList, List<GameInfo> meGameList)
        {
            if (friendGameList == null)
            {
                throw new ArgumentException("friends game list cannot be null");
            }

            if (meGameList == null)
            {
                throw new ArgumentException("my game list cannot be null");
            }

            // Copy over all the games from my list. For the games that the other person also has, 
            // include his/her game info in the comparison and remove that game from his/her list.
            // Finally, include all the remaining games in his/her list.
            foreach (GameInfo meGameInfo in meGameList)
            {
                // Only the first friend entry with the same Id is matched; a duplicate Id in the
                // friend list survives and is later added as a friend-only row.
                int foundAt = friendGameList.FindIndex(g => g.Id == meGameInfo.Id);
                GameInfo otherGameInfo = null;

                if (foundAt >= 0)
                {
                    otherGameInfo = friendGameList[foundAt];
                    // Removing the match leaves only unmatched games for the second loop, so each
                    // shared game yields exactly one row. Example: mine {A,B}, friend {B,C} gives
                    // rows (null,A), (B,B), (C,null).
                    friendGameList.RemoveAt(foundAt);
                }

                // Order follows my list first, with shared games paired in place.
                this.Add(new GameCompare(otherGameInfo, meGameInfo));
            }

            // At this point, friendGameList only contains games that the friend has, but 
            // the signed in person does not
            foreach (GameInfo friendGameInfo in friendGameList)
            {
                // Friend-only games are appended after all of mine, in the friend's original
                // order.
                this.Add(new GameCompare(friendGameInfo, null));
            }
        }
    }
}
