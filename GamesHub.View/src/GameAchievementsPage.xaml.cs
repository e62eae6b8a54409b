/*
 * Code-behind for a page listing a game's achievements. Besides its localized texts, it drives the
 * visibility of four status texts by hand from view-model property changes: the no-achievements
 * text follows ContentIsEmpty, and the error, no-data and loading texts follow CurrentState.
 * OnViewmodelBaseActivated replays those changes, so a page built over an already-loaded view
 * model starts in the right state. The app bar offers only a refresh item.
 */
using Microsoft.Phone.Controls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;

using Toolkit.Common;
using Toolkit.Performance;
using GamesHub.ViewModel;

namespace GamesHub.View
{
    public partial class GameAchievementsPage : PageBase
    {
        public GameAchievementsPage()
            : base(false, false)
        {
            InitializeComponent();
            this.GameAchievementsPageTitle.Text = GamesHub.Resource.Resource.GameAchievementsPage_PageTitle;
            this.NoAchievementsText.Text = GamesHub.Resource.Resource.AchievementsList_NoAchievements;
            this.ErrorText.Text = GamesHub.Resource.Resource.SwitchPanel_Error;
            this.NoDataText.Text = GamesHub.Resource.Resource.SwitchPanel_GameAchievements_NoData;
            this.LoadingText.Text = GamesHub.Resource.Resource.SwitchPanel_Loading;
            this.NeedToSaveViewModel = true;
        }

        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            GameAchievementsPageViewModel viewModel = viewModelDataContext as GameAchievementsPageViewModel;

            if (viewModel != null)
            {
                // The bar is minimized, so the spacer below takes its MiniSize rather than the
                // default height.
                var container = GamesHubApplicationBar.CreateMinimizedAppBar(viewModel);
                // The refresh item runs the view model's ManualRefreshCommand with a null
                // parameter.
                container.AddRefreshMenuItem(() => viewModel.ManualRefreshCommand.Execute(null));

                this.ApplicationBarContainer = container;

                AppBarSpacer.Height = container.CurrentAppBar.MiniSize;
            }
            else
            {
                // Reached for a null argument and for a view model of any other type alike.
                throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type GameAchievementsPageViewModel");
            }
        }

        /// <summary>
        /// A page made anew over a view model that has loaded (switched back to after a tombstone)
        /// gets no change for what it already holds, so it shows it now. The list is empty before
        /// a load too, so the no-achievements text waits for loaded content.
        /// </summary>
        protected override void OnViewmodelBaseActivated()
        {
            GameAchievementsPageViewModel viewModel = this.DataContext as GameAchievementsPageViewModel;
            if (viewModel != null && viewModel.CurrentState == ViewModelState.ValidContentState)
            {
                // Calls the handler directly with a made-up event, as if the view model had raised
                // it.
                this.ViewModel_PropertyChanged(viewModel, new System.ComponentModel.PropertyChangedEventArgs("ContentIsEmpty"));
            }

            // Runs in every state, so the error, no-data and loading texts match CurrentState at
            // once. When DataContext is not this view model type, the handler only does its base
            // work.
            this.ViewModel_PropertyChanged(this.DataContext, new System.ComponentModel.PropertyChangedEventArgs("CurrentState"));
        }

        /// <summary>
        /// Shows the no-achievements text only while the game has no achievements, and the error,
        /// no-data and loading texts only in their view-model state.
        /// </summary>
        protected override void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.ViewModel_PropertyChanged(sender, e);

            GameAchievementsPageViewModel viewModel = sender as GameAchievementsPageViewModel;
            if (e != null && viewModel != null && string.Equals(e.PropertyName, "ContentIsEmpty", StringComparison.Ordinal))
            {
                this.NoAchievementsText.Visibility = viewModel.ContentIsEmpty ? Visibility.Visible : Visibility.Collapsed;
            }

            if (e != null && viewModel != null && string.Equals(e.PropertyName, "CurrentState", StringComparison.Ordinal))
            {
                // Each text shows for exactly one state: in LoadingState only LoadingText is
                // visible, and in ValidContentState all three collapse. NoAchievementsText keeps
                // whatever ContentIsEmpty last set.
                this.ErrorText.Visibility = viewModel.CurrentState == ViewModelState.ErrorState ? Visibility.Visible : Visibility.Collapsed;
                this.NoDataText.Visibility = viewModel.CurrentState == ViewModelState.NoContentState ? Visibility.Visible : Visibility.Collapsed;
                this.LoadingText.Visibility = viewModel.CurrentState == ViewModelState.LoadingState ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            VisualStateManager.GoToState(this, PageEnterState.Name, false);
        }
    }
}
