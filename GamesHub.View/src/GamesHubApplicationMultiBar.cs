/*
 * Switches among several GamesHubApplicationBar instances as the user moves between the panes of a
 * Panorama or Pivot, exposing the selected pane's bar as CurrentAppBar. A factory copies the list,
 * captures a closure that reads the control's SelectedIndex, subscribes to SelectionChanged and
 * stores a matching unsubscribe closure, then selects the bar for the starting pane. Each
 * selection change replaces CurrentAppBar and raises AppBarChangedEvent, so a page listening to
 * that event can swap its bar. The list is indexed by pane position, so it needs one entry per
 * pane, and Cleanup releases the child bars and the selection subscription.
 */
namespace GamesHub.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Controls;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;

    public class GamesHubApplicationMultiBar : IGamesHubApplicationBar
    {
        private const string ComponentName = "GamesHubApplicationMultiBar";

        private ApplicationBar currentAppBar;

        /// <summary>
        /// Reads SelectedIndex from whichever control the factory received, so the rest of the
        /// class works for Panorama and Pivot alike.
        /// </summary>
        private Func<int> selectedIndexFunc;
        private List<GamesHubApplicationBar> gamesHubAppBarList;

        /// <summary>
        /// Undoes the SelectionChanged subscription. It is kept as a closure because the control
        /// itself is not stored.
        /// </summary>
        private Action cleanUpSelectionChanged;

        public event AppBarChangeEventHandler AppBarChangedEvent;
        
        public ApplicationBar CurrentAppBar
        {
            get
            {
                return this.currentAppBar;
            }

            private set
            {
                this.currentAppBar = value;

                if (this.AppBarChangedEvent != null)
                {
                    this.AppBarChangedEvent();
                }
            }
        }
        
        /// <summary>
        /// Requires a non-empty list. A null entry is allowed and leaves that pane with no bar.
        /// </summary>
        public static GamesHubApplicationMultiBar CreateAppBarList(Panorama panorama, List<GamesHubApplicationBar> list)
        {
            if (panorama == null)
            {
                throw new ArgumentNullException("panorama");
            }

            if (list == null || list.Count == 0)
            {
                throw new ArgumentException("Cannot be null or empty", "list");
            }

            var gamesHubAppMultiBar = new GamesHubApplicationMultiBar();

            // Copied, so later changes to the caller's list do not affect which bar each pane
            // gets.
            gamesHubAppMultiBar.gamesHubAppBarList = new List<GamesHubApplicationBar>(list);
            gamesHubAppMultiBar.selectedIndexFunc = () => { return panorama.SelectedIndex; };

            panorama.SelectionChanged += gamesHubAppMultiBar.MultiPaneControl_SelectionChanged;
            gamesHubAppMultiBar.cleanUpSelectionChanged = () => { panorama.SelectionChanged -= gamesHubAppMultiBar.MultiPaneControl_SelectionChanged; };

            int initialIndex = gamesHubAppMultiBar.selectedIndexFunc();
            // A SelectedIndex of -1, meaning nothing is selected yet, is treated as the first
            // pane.
            if (initialIndex < 0)
            {
                initialIndex = 0;
            }

            // Goes through the property setter, but nothing can have subscribed yet, so callers
            // read CurrentAppBar after creation to get the first bar.
            gamesHubAppMultiBar.SetCurrentAppBarByIndex(initialIndex);

            return gamesHubAppMultiBar;
        }

        /// <summary>
        /// Same setup as the Panorama overload, reading from the Pivot instead.
        /// </summary>
        public static GamesHubApplicationMultiBar CreateAppBarList(Pivot pivot, List<GamesHubApplicationBar> list)
        {
            if (pivot == null)
            {
                throw new ArgumentNullException("pivot");
            }

            if (list == null || list.Count == 0)
            {
                throw new ArgumentException("Cannot be null or empty", "list");
            }

            var gamesHubAppMultiBar = new GamesHubApplicationMultiBar();

            gamesHubAppMultiBar.gamesHubAppBarList = new List<GamesHubApplicationBar>(list);
            gamesHubAppMultiBar.selectedIndexFunc = () => { return pivot.SelectedIndex; };

            pivot.SelectionChanged += gamesHubAppMultiBar.MultiPaneControl_SelectionChanged;
            gamesHubAppMultiBar.cleanUpSelectionChanged = () => { pivot.SelectionChanged -= gamesHubAppMultiBar.MultiPaneControl_SelectionChanged; };

            int initialIndex = gamesHubAppMultiBar.selectedIndexFunc();
            if (initialIndex < 0)
            {
                initialIndex = 0;
            }

            gamesHubAppMultiBar.SetCurrentAppBarByIndex(initialIndex);

            return gamesHubAppMultiBar;
        }

        /// <summary>
        /// Null entries are skipped. After the unsubscribe closure runs, the control no longer
        /// drives this instance.
        /// </summary>
        public void Cleanup()
        {
            if (this.gamesHubAppBarList != null)
            {
                foreach (var bar in this.gamesHubAppBarList)
                {
                    if (bar != null)
                    {
                        bar.Cleanup();
                    }
                }
            }

            if (this.cleanUpSelectionChanged != null)
            {
                this.cleanUpSelectionChanged();
            }
        }
        
        /// <summary>
        /// A pane index beyond the list, for example a fourth pane with three bars, makes
        /// SetCurrentAppBarByIndex throw from inside this event handler.
        /// </summary>
        private void MultiPaneControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int selectedIndex = this.selectedIndexFunc();
            this.SetCurrentAppBarByIndex(selectedIndex);
        }

        /// <summary>
        /// The valid range is 0 to Count-1: with three bars, indexes 0, 1 and 2 succeed and 3
        /// throws ArgumentOutOfRangeException. A null entry sets CurrentAppBar to null, and in
        /// either case AppBarChangedEvent fires.
        /// </summary>
        private void SetCurrentAppBarByIndex(int selectedIndex)
        {
            if (selectedIndex >= gamesHubAppBarList.Count || selectedIndex < 0)
            {
                throw new ArgumentOutOfRangeException("selectedIndex", "SelectedIndex must be > -1 and < gamesHubAppBarList.Count");
            }

            var gamesHubAppBar = this.gamesHubAppBarList[selectedIndex];

            if (gamesHubAppBar != null)
            {
                this.CurrentAppBar = gamesHubAppBar.CurrentAppBar;
            }
            else
            {
                this.CurrentAppBar = null;
            }
        }
    }
}
