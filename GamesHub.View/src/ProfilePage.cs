namespace GamesHub.View
{
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Input;
    using System.Windows.Navigation;
    using Toolkit.Common;


    public partial class ProfilePage : PageBase
    {
        private const string ComponentName = "ProfilePage";

        // how far away from the bottom of the scrolling content do we need to go before 
        // moving to the next page? We don't want to do the full scroll for a variety of reasons
        // such as the scrollviewer might be handling a lot of content and the distance from the 
        // top and bottom could be very large, the width of an icon is relatively quite a small distance
        // so let's use that as the threshold
        private const uint ShowNextPageOffset = 1u;
        
        public ProfilePage()
            : base(false, false)
        {
            // Required to initialize variables
            this.InitializeComponent();
            this.AchievementsPivotItem.Header = GamesHub.Resource.Resource.ProfilePage_AchievementsTitle;
            this.ProfilePivotItem.Header = GamesHub.Resource.Resource.ProfilePage_ProfileTitle;
            this.NoGamesText.Text = GamesHub.Resource.Resource.SwitchPanel_ProfileGames_NoData;
            this.BioButton.Content = GamesHub.Resource.Resource.ProfilePage_BioButton;
            this.EditProfileButton.Content = GamesHub.Resource.Resource.AppBar_EditIconText;
            this.AvatarButton.Content = GamesHub.Resource.Resource.ProfilePage_AvatarButton;
            this.UpgradeButton.Content = GamesHub.Resource.Resource.ProfilePage_UpgradeButton;
            this.NeedToSaveViewModel = true;
        }

        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            if (e != null && e.NavigationMode == NavigationMode.New)
            {
                this.RecoverMappedUriDataContext(typeof(ProfilePageViewModel));
            }

            base.OnNavigatedTo(e);
        }

        protected override void OnViewmodelBaseActivated()
        {
            this.Avatar.ViewModelReady = true;

            var dataContext = this.DataContext as ProfilePageViewModel;
            if (dataContext != null)
            {
                // The games list reports its own state changes to ViewModel_PropertyChanged too.
                dataContext.GameAchievementsViewModel.PropertyChanged -= this.ViewModel_PropertyChanged;
                dataContext.GameAchievementsViewModel.PropertyChanged += this.ViewModel_PropertyChanged;
                // A page made anew over a view model that has loaded (switched back to after a
                // tombstone) gets no change for what it already holds, so it shows it now.
                this.ViewModel_PropertyChanged(dataContext.GameAchievementsViewModel, new System.ComponentModel.PropertyChangedEventArgs("CurrentState"));

                var showingPivot = dataContext.ShowingPivot;
                // Pivot indexes run from zero, so showingPivot must be below Items.Count.
                if (this.AchievementsPivot.Items.Count > showingPivot)
                {
                    // Brings back the pivot the user last had open, which Pivot_SelectionChanged
                    // stores.
                    this.AchievementsPivot.SelectedIndex = (int)showingPivot;
                }
            }
            else
            {
                throw new InvalidOperationException("this.DataContext must be of type ProfilePageViewModel");
            }
        }
        
        /// <summary>
        /// Shows the no-games text only while the games list has loaded with no games.
        /// </summary>
        protected override void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.ViewModel_PropertyChanged(sender, e);

            GameAchievementsViewModel games = sender as GameAchievementsViewModel;
            if (e != null && games != null && string.Equals(e.PropertyName, "CurrentState", StringComparison.Ordinal))
            {
                this.NoGamesText.Visibility = games.CurrentState == ViewModelState.NoContentState ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        // used to override default of SetUpLoadingApplicationBar
        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            ProfilePageViewModel viewModel = viewModelDataContext as ProfilePageViewModel;
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type " + typeof(ProfilePageViewModel).Name);
            }

            GamesHubApplicationBar refreshAppBar =
                GamesHubApplicationBar.CreateMinimizedAppBar(viewModel);
            // The minimized bar holds only a refresh item, which runs the view model's
            // ManualRefreshCommand.
            refreshAppBar.AddRefreshMenuItem(() => viewModel.ManualRefreshCommand.Execute(null));

            // The list of bars pairs each one with a pivot item by position: the first item shows
            // the refresh bar, the second has no bar (null).
            GamesHubApplicationMultiBar container =
                GamesHubApplicationMultiBar.CreateAppBarList(
                    this.AchievementsPivot,
                    new List<GamesHubApplicationBar>
                    {
                        refreshAppBar,
                        null
                    });

            this.ApplicationBarContainer = container;

            // this needs to be set otherwise there will be content above the control
            this.AchievementsAppBarSpacer.Height = refreshAppBar.CurrentAppBar.MiniSize;
        }

        private void AchievementsList_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            ProfilePageViewModel dataContext;
            IPageableViewModel viewmodel;

            // A negative Y translation is a finger moving up, meaning the content scrolls down.
            // Upward scrolls never load more.
            if (e.DeltaManipulation.Translation.Y < 0)
            {
                // scrolling down towards the bottom of the list
                dataContext = this.DataContext as ProfilePageViewModel;
                if (dataContext != null)
                {
                    viewmodel = dataContext.GameAchievementsViewModel;

                    if (viewmodel != null)
                    {
                        // DisplayedPages is passed in so the threshold scales with how much
                        // content is shown now, together with ShowNextPageOffset.
                        if (PageBase.ScrollViewerExceedsThreshold(
                            this.AchievementsScrollViewer,
                            viewmodel.DisplayedPages,
                            ShowNextPageOffset))
                        {
                            // we're close to the bottom of the list, so let's show more in batches
                            // so we keep the gesture flow consistent
                            viewmodel.ShowMoreData();
                        }
                    }
                }
            }
        }        

        private void Pivot_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var dataContext = this.DataContext as ProfilePageViewModel;
            var pivotSelected = this.AchievementsPivot.SelectedIndex;

            // SelectedIndex is -1 while nothing is selected, so it must be checked before the uint
            // cast. Otherwise -1 would wrap round to uint.MaxValue.
            if (dataContext != null && pivotSelected >= 0)
            {
                dataContext.ShowingPivot = (uint) pivotSelected;
            }
        }
    }
}
