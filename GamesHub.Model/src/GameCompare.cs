namespace GamesHub.Model
{
    using System;

    using GamesHub.Contracts;

    /// <summary>
    /// A container to display two gamers games side-by-side for comparison
    /// </summary>
    public class GameCompare
    {
        /// <summary>
        /// Initializes a new instance of the GameCompare class
        /// </summary>
        /// <param name="firstGamersInfo">The first person's game info</param>
        /// <param name="secondGamersInfo">The second person's game info</param>
        public GameCompare(GameInfo firstGamersInfo, GameInfo secondGamersInfo)
        {
            // One side may be null, meaning only the other player owns the game, but a row with
            // neither side carries nothing to show.
            if (firstGamersInfo == null && secondGamersInfo == null)
            {
                throw new ArgumentException("Both firstGamersInfo and secondGamersInfo are null.");
            }

            // GamerOneState is the friend and GamerTwoState the signed-in user, as GamesComparison
            // fills them.
            this.GamerOneState = firstGamersInfo;
            this.GamerTwoState = secondGamersInfo;
        }

        /// <summary>
        /// Gets the game info for the first person in the pair
        /// </summary>
        public GameInfo GamerOneState { get; private set; }

        /// <summary>
        /// Gets the game info for the second person in the pair
        /// </summary>
        public GameInfo GamerTwoState { get; private set; }
    }
}
