namespace GamesHub.ViewModel
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Contains information about a compared game, such as the score each player got.
    /// </summary>
    public class CompareGameInfoViewModel : ViewModelBase
    {
        private const int InvalidScore = -1;

        private GameInfo currentGamerGameInfo;
        private GameInfo friendGameInfo;

        /// <summary>
        /// Initializes a new instance of the CompareGameInfoViewModel class.
        /// </summary>
        /// <param name="currentGamerData">current gamer game info data.</param>
        /// <param name="friendData">friend game info data.</param>
        /// <exception cref="ArgumentException">gameInfo cannot be null or empty</exception>
        public CompareGameInfoViewModel(GameInfo currentGamerData = null, GameInfo friendData = null) : base(false)
        {
            // At least one side must exist, so that every getter below has data to fall back on;
            // either side alone may be null when only one player owns the game.
            if (currentGamerData == null && friendData == null)
            {
                throw new ArgumentException("currentGamerData and friendData are both null");
            }

            this.currentGamerGameInfo = currentGamerData;
            this.friendGameInfo = friendData;
        }

        /// <summary>
        /// Gets the current Gamer's game info object.
        /// </summary>
        public GameInfo CurrentGamerGameInfo
        {
            get
            {
                return this.currentGamerGameInfo;
            }
        }

        /// <summary>
        /// Gets the current Gamer's score.
        /// -1 if invalid data or null object.
        /// </summary>
        public int CurrentGamerScore
        {
            get
            {
                // The cast to int must leave real scores non-negative, so that -1 stays
                // distinguishable as the marker for a missing side.
                return null != this.CurrentGamerGameInfo ? (int)this.CurrentGamerGameInfo.Gamerscore : InvalidScore;
            }
        }

        /// <summary>
        /// Gets the friend's game info object.
        /// </summary>
        public GameInfo FriendGameInfo
        {
            get
            {
                return this.friendGameInfo;
            }
        }

        /// <summary>
        /// Gets the friend's score.
        /// -1 if invalid data or null object.
        /// </summary>
        public int FriendGamerScore
        {
            get
            {
                return null != this.FriendGameInfo ? (int)this.FriendGameInfo.Gamerscore : InvalidScore;
            }
        }

        /// <summary>
        /// Gets the gamer game Title.
        /// Checks if current gamer Title is valid and returns if so.
        /// Else returns the friend's game title.
        /// If both are invalid, returns null.
        /// </summary>
        public string GameTitle
        {
            get
            {
                // The current gamer's data wins whenever it has a non-blank name, and otherwise
                // the friend's name fills in, so a title can show even if only the friend owns the
                // game.
                if (null != this.CurrentGamerGameInfo && !string.IsNullOrWhiteSpace(this.CurrentGamerGameInfo.Name))
                {
                    return this.CurrentGamerGameInfo.Name;
                }

                if (null != this.FriendGameInfo && !string.IsNullOrWhiteSpace(this.FriendGameInfo.Name))
                {
                    return this.FriendGameInfo.Name;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the game's url.
        /// Checks if current gamer url is valid and returns if so.
        /// Else returns the friend's game url.
        /// If both are invalid, returns null.
        /// </summary>
        public string ImageUrl
        {
            get
            {
                // Falls back the same way as GameTitle, independently of it, so title and image
                // may come from different sides.
                if (null != this.CurrentGamerGameInfo && !string.IsNullOrWhiteSpace(this.CurrentGamerGameInfo.ImageUrl))
                {
                    return this.CurrentGamerGameInfo.ImageUrl;
                }

                if (null != this.FriendGameInfo && !string.IsNullOrWhiteSpace(this.FriendGameInfo.ImageUrl))
                {
                    return this.FriendGameInfo.ImageUrl;
                }

                return null;
            }
        }

        /// <summary>
        /// Gets the game title id.
        /// Checks if current gamer info object is valid returns if so.
        /// Else returns the friend's game info title id.
        /// If both are null, returns null.
        /// </summary>
        public GameInfo GameInfo
        {
            get
            {
                // Unlike GameTitle and ImageUrl, this never checks the fields inside the info
                // object, so it can return the current gamer's info even when its name is blank.
                // Given the constructor check, the final null is never reached.
                if (null != this.CurrentGamerGameInfo)
                {
                    return this.CurrentGamerGameInfo;
                }

                if (null != this.FriendGameInfo)
                {
                    return this.FriendGameInfo;
                }

                return null;
            }
        }
    }
}
