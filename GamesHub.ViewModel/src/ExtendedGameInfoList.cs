/*
 * Holds observable view models for a user's games, taken from the first UserGames entry of a Games
 * result and capped at a display count. Populate must run on the UI thread and is incremental: it
 * only appends entries past the ones already held, so calling it again with a larger count grows
 * the list for paging.
 */
using GamesHub.Contracts;
using GamesHubNative;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;
using Toolkit.Common;
using Container = Toolkit.Common.Container;

namespace GamesHub.ViewModel
{
    public class ExtendedGameInfoList : ObservableCollection<ExtendedGameInfoViewModel>
    {
        public ExtendedGameInfoList()
            : base()
        {
        }

        public ExtendedGameInfoList(Games games, int initialNumberOfGamesToDisplay)
            : base()
        {
            Populate(games, initialNumberOfGamesToDisplay);
        }

        public void Populate(Games games, int numberOfItemsToDisplay, bool shouldClear = false)
        {
            // The collection raises change notifications to bound UI, so it is checked to be on
            // the UI thread before any change.
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            if(games == null)
            {
                throw new ArgumentNullException("games");
            }

            if (shouldClear == true)
            {
                this.Clear();
            }

            UserGames userGames = games.GetUserGamesAtIndex(0);

            if (userGames != null)
            {
                List<GameInfo> gameInfoList = userGames.GameList;

                if (gameInfoList != null)
                {
                    int count = Math.Min(gameInfoList.Count, numberOfItemsToDisplay);

                    // Starting at this.Count skips entries already added and assumes they are the
                    // first entries of the same list. With 10 held, a limit of 20 and 25 games,
                    // entries 10 to 19 are appended. A smaller limit adds and removes nothing.
                    for (int i = this.Count; i < count; i++)
                    {
                        this.Add(new ExtendedGameInfoViewModel(gameInfoList[i]));
                    }
                }
            }
        }
    }
}
