using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using GamesHub.ViewModel;
using Toolkit.Diagnostics;
using GamesHub.Contracts;
using Microsoft.Phone.Tasks;
using System.Windows.Resources;
using Toolkit.Common;
using Toolkit;

namespace GamesHub.View
{
    public partial class YouProfilePage : PageBase
    {
        /// <summary>
        /// Identifies this page to shared components that look it up by name.
        /// </summary>
        private const string ComponentName = Contracts.NameConstants.YouProfilePage;
        
        /// <summary>
        /// Passed as the offset to ScrollViewerExceedsThreshold when deciding whether to load
        /// another page of compares.
        /// </summary>
        private const uint ShowNextPageOffset = 1;

        public YouProfilePage()
            : base(false, false)
        {
            InitializeComponent();
            this.NoRecentGamesText.Text = GamesHub.Resource.Resource.YouProfilePage_NoRecentGames;
            this.ProfilePivotItem.Header = GamesHub.Resource.Resource.YouProfilePage_ProfileTitle;
            this.RecentGamesPivotItem.Header = GamesHub.Resource.Resource.YouProfilePage_RecentGames;
            this.ComparePivotItem.Header = GamesHub.Resource.Resource.YouProfilePage_CompareTitle;
            this.BiographyButton.Content = GamesHub.Resource.Resource.YouProfilePage_BiographyButton;
            this.SendMessageButton.Content = GamesHub.Resource.Resource.YouProfilePage_SendMessageButton;
            this.AddFriendButton.Content = GamesHub.Resource.Resource.YouProfilePage_AddFriendButton;
            this.AcceptRequestButton.Content = GamesHub.Resource.Resource.YouProfilePage_AcceptRequestButton;
            this.DeclineRequestButton.Content = GamesHub.Resource.Resource.YouProfilePage_DeclineRequestButton;
            this.CancelRequestButton.Content = GamesHub.Resource.Resource.YouProfilePage_CancelRequestButton;
            this.RemoveFriendButton.Content = GamesHub.Resource.Resource.YouProfilePage_RemoveFriendButton;
            // Keeps the view model state across tombstoning so the selected pivot and loaded pages
            // survive.
            this.NeedToSaveViewModel = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Only a fresh navigation recovers the mapped view model; back navigation keeps the
            // data context already restored.
            if ((e != null) && (e.NavigationMode == NavigationMode.New))
            {
                RecoverMappedUriDataContext(typeof(YouProfilePageViewModel));
            }
            base.OnNavigatedTo(e);
        }

        // Create the ApplicationBar with default buttons and menu items.
        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            var dataContext = viewModelDataContext as YouProfilePageViewModel;
            if (dataContext != null)
            {
                {
                    var subViewModel = dataContext.CompareAchievementsViewModel;
                    if (subViewModel != null)
                    {
                        var compareAppBar = GamesHubApplicationBar.CreateMinimizedAppBar(subViewModel, null, null);
                        compareAppBar.AddRefreshMenuItem(() => subViewModel.ManualRefreshCommand.Execute(null), null, null);
						var pivotControl = this.ProfilePivot;
                        // The list is indexed by pivot item, so only the third pivot item gets an
                        // app bar; the two nulls leave the first two without one.
                        this.ApplicationBarContainer = GamesHubApplicationMultiBar.CreateAppBarList(pivotControl, new List<GamesHubApplicationBar>{null, null, compareAppBar});
                        // Reserves room at the page bottom equal to the minimized bar so the last
                        // content is not hidden behind it.
                        this.AppBarSpacer.Height = compareAppBar.CurrentAppBar.MiniSize;
                        return;
                    }
                }
                // Reached only when the compare sub view model is null, since the success path
                // returns early.
                throw new ArgumentException("YouProfilePageViewModel should have a non-null CompareGameAchievementsViewModel member");
            }
            throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type YouProfilePageViewModel");
        }

        /// <summary>
        /// Shows the no-recent-games text only while the recent games are in the error state (none
        /// loaded, or no profile), the friend actions and the extended profile as the view model says.
        /// </summary>
        protected override void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.ViewModel_PropertyChanged(sender, e);

            YouProfilePageViewModel viewModel = sender as YouProfilePageViewModel;
            if (e != null && viewModel != null && string.Equals(e.PropertyName, "RecentGamesState", StringComparison.Ordinal))
            {
                this.NoRecentGamesText.Visibility = viewModel.RecentGamesState == ViewModelState.ErrorState ? Visibility.Visible : Visibility.Collapsed;
            }

            // Each friend action shows only in the friendship it changes.
            if (e != null && viewModel != null && string.Equals(e.PropertyName, "FriendshipStatus", StringComparison.Ordinal))
            {
                this.AddFriendButton.Visibility = viewModel.FriendshipStatus == FriendState.None ? Visibility.Visible : Visibility.Collapsed;
                this.AcceptRequestButton.Visibility = viewModel.FriendshipStatus == FriendState.PendingReceive ? Visibility.Visible : Visibility.Collapsed;
                this.DeclineRequestButton.Visibility = viewModel.FriendshipStatus == FriendState.PendingReceive ? Visibility.Visible : Visibility.Collapsed;
                this.CancelRequestButton.Visibility = viewModel.FriendshipStatus == FriendState.PendingSend ? Visibility.Visible : Visibility.Collapsed;
                this.RemoveFriendButton.Visibility = viewModel.FriendshipStatus == FriendState.Friend ? Visibility.Visible : Visibility.Collapsed;
            }

            // The recent games and the compare list show only while the profile is shared with
            // this gamer; hidden pivot items keep their places, so ShowingPivot and the app bar
            // list keep their indexes. The recent games show in the error state too, where they
            // tell there are none (ShowExtendedProfile is raised whenever CurrentState changes).
            if (e != null && viewModel != null && string.Equals(e.PropertyName, "ShowExtendedProfile", StringComparison.Ordinal))
            {
                this.RecentGamesPivotItem.Visibility = viewModel.ShowExtendedProfile || viewModel.CurrentState == ViewModelState.ErrorState ? Visibility.Visible : Visibility.Collapsed;
                this.ComparePivotItem.Visibility = viewModel.ShowExtendedProfile ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        protected override void OnViewmodelBaseActivated()
        {
            // Avatar blank is at times incomplete due to Launch issue in
            // GamesHub.Tiles trigger only after the OnNavigateToMethod which
            // occurs after this control is created and loaded. Until then
            // the Avatar monitor will block in 'blank' state
            Avatar.ViewModelReady = true;

            var dataContext = this.DataContext as YouProfilePageViewModel;
            if (dataContext != null)
            {
                // A page made anew over a view model that has loaded (switched back to after a
                // tombstone) gets no change for what it already holds, so it shows it now.
                this.ViewModel_PropertyChanged(dataContext, new System.ComponentModel.PropertyChangedEventArgs("RecentGamesState"));
                this.ViewModel_PropertyChanged(dataContext, new System.ComponentModel.PropertyChangedEventArgs("FriendshipStatus"));
                this.ViewModel_PropertyChanged(dataContext, new System.ComponentModel.PropertyChangedEventArgs("ShowExtendedProfile"));
                var showingPivot = dataContext.ShowingPivot;
                // ShowingPivot is unsigned and may exceed the item count; an out-of-range value
                // leaves the default selection.
                if (this.ProfilePivot.Items.Count > showingPivot)
                {
                    this.ProfilePivot.SelectedIndex = (int) showingPivot;
                }
            }
            else
            {
                throw new InvalidOperationException("DataContext must be of type YouProfilePageViewModel");
            }
        }


        /// <summary>
        /// Track the currently displayed Pivot item
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Pivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var dataContext = this.DataContext as YouProfilePageViewModel;
            var pivotIndex = ProfilePivot.SelectedIndex;

            // SelectedIndex is -1 while nothing is selected, and casting that to uint would store
            // a huge index.
            if ((dataContext != null) && (pivotIndex >= 0))
            {
                 dataContext.ShowingPivot = (uint) pivotIndex;
            }
        }

        /// <summary>
        /// Track when the last item in the compare list is within
        /// display range and add more compares if available
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompareAchievementsList_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // Don't bother if we're not going up. Only check when scroll is going up.
            if (e.DeltaManipulation.Translation.Y >= 0)
            {
                return;
            }

            var dataContext = this.DataContext as YouProfilePageViewModel;
            if (dataContext != null)
            {
                var compareViewModel = dataContext.CompareAchievementsViewModel;
                if (compareViewModel != null)
                {
                    // Last item check: When manipulating past the things in the visible canvas, and last thing is visible
                    if (ScrollViewerExceedsThreshold(CompareAchievementsScrollViewer, compareViewModel.DisplayedPages, ShowNextPageOffset))
                    {
                        // Can fire on every upward delta while past the threshold, so repeated
                        // calls must be tolerated.
                        compareViewModel.ShowMoreData();
                    }
                }
            }
        }

		private void PageBase_Loaded(object sender, RoutedEventArgs e)
		{
			VisualStateManager.GoToState(this, "PageEnterState", false);
		}




	}
}
