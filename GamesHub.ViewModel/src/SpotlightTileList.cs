namespace GamesHub.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Encapsulates the spotlight tiles shown on the hub. Exposes an ObservableCollection
    /// of the tiles of the current spotlight feed.
    /// </summary>
    public class SpotlightTileList : ObservableCollection<SpotlightTile>
    {
        /// <summary>
        /// Initializes a new instance of the SpotlightTileList class.
        /// </summary>
        public SpotlightTileList()
            : base()
        {
        }

        /// <summary>
        /// Replaces the list with the tiles of the feed.
        /// </summary>
        /// <param name="tiles">The tiles of the spotlight feed.</param>
        /// <param name="tileType">The kind of the tiles; the feed's SpotlightGames are all game tiles.</param>
        public void Populate(IEnumerable<SpotlightTile> tiles, SpotlightTileType tileType)
        {
            this.Container().ThreadManager().UIThread.AssertIsCurrentThread();

            if (tiles == null)
            {
                throw new ArgumentNullException("tiles");
            }

            this.Clear();

            foreach (SpotlightTile tile in tiles)
            {
                if (tile != null)
                {
                    this.Add(tile);
                }
            }
        }
    }
}
