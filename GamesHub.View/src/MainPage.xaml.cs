namespace GamesHub.View
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Windows.Navigation;

    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Toolkit.Common;
    using XLToolKit;

    /// <content>
    /// Main page
    /// </content>
    public partial class MainPage : PageBase
    {
        // Resource directory component name.  Adding a const to prevent future issues.
        private const string ComponentName = "MainPage";

        /// <summary>
        /// Initializes a new instance of the <see cref="MainPage" /> class.
        /// </summary>
        public MainPage()
            : base(suppressAccountErrors: false, isMainPage: true)
        {
            this.InitializeComponent();
            this.SocialPane.Header = Resource.MainPage_SocialTitle;
            this.NotificationsPane.Header = Resource.MainPage_NotificationsTitle;
            this.SpotlightPane.Header = Resource.MainPage_SpotlightTitle;
            this.GamesStoreButton.Content = Resource.Collections_GamesStore;
            this.NonXboxGamesTitle.Text = Resource.Collections_NonXboxGamesSubtitle;
            this.ProfileButton.Content = Resource.ProfilePage_ProfileTitle;
            this.AchievementsButton.Content = Resource.ProfilePage_AchievementsTitle;
            this.FriendsButton.Content = Resource.FriendsSummaryPage_FriendsTitle;
            this.MessagesButton.Content = Resource.FriendsSummaryPage_MessagesTitle;
            this.AvatarEditorButton.Content = Resource.ProfilePage_AvatarButton;
            this.AccountSetupButton.Content = Resource.Account_SetUpAccountTitle;
            this.AccountLinkingButton.Content = Resource.MainPage_XboxAccountLinking;
            this.NoNotificationsMessage.Text = Resource.NotificationsPane_NoNotificationsMessage;
            this.NeedToSaveViewModel = true;
        }

        /// <summary>
        /// Gets a value indicating whether or not we should delete this from the navigation stack after oninactive/activated cycle.
        /// false, indicating we DO NOT need to delete this from the navigation stack.
        /// </summary>
        public override bool RemoveFromNavigationStack
        {
            get { return false; }
        }

        /// <summary>
        /// Raises the System.Windows.Controls.Page.OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs) event.
        /// </summary>
        /// <param name="e">A System.Windows.Navigation.NavigationEventArgs that contains the event data.</param>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            this.FollowPaneViewModels(false);

            // This is needed because only the group that is switched into will
            // change state.  Tiles in the old group need to rely on the ticks
            // created by the last round of updates because the timer created
            // in the call below won't be called when this page goes away.
            HubTileService.FreezeGroup("AnimatedGroup");
        }

        /// <summary>
        /// Raises the System.Windows.Controls.Page.OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs) event.
        /// </summary>
        /// <param name="e">A System.Windows.Navigation.NavigationEventArgs that contains the event data.</param>        
        protected override void OnNavigatedTo(NavigationEventArgs e)
        {
            // Nothing to do without event data or for a reset navigation.
            if (e == null || e.NavigationMode == NavigationMode.Reset)
            {
                return;
            }

            // A data context kept from an earlier visit is reused, so the pane choice saved in it
            // survives; only a page with no data context yet gets a fresh MainViewModel.
            if (this.DataContext == null)
            {
                this.DataContext = new MainViewModel();
            }

            // The panes' view models report their changes to ViewModel_PropertyChanged too, from
            // before they are activated; OnNavigatedFrom stops that.
            this.FollowPaneViewModels(true);

            // This runs before base.OnNavigatedTo, so the pane choice is already in the view model
            // when the base page sets up state from it.
            if (Container.Instance.AccountStatusManager().AccountErrorCausedNavigationToMainPage)
            {
                var dc = this.DataContext as MainViewModel;
                if (dc != null)
                {
                    // Social pane
                    dc.ShowingPane = 1;
                    // Moving the panorama's default item to the social pane means a navigation
                    // caused by an account error lands on that pane rather than the last pane the
                    // user chose.
                    this.UpdatePanoramaSelectedItem();
                }
            }

            // Tiles are unfrozen only after the base navigation has run, matching the freeze in
            // OnNavigatedFrom; a reset navigation returns early and leaves the group frozen.
            base.OnNavigatedTo(e);

            // The tiles are frozen while the page is away and resume animating
            // once the page is shown again.
            HubTileService.UnfreezeGroup("AnimatedGroup");
        }

        /// <summary> 
        /// Sets up the application bar for the main page panorama based on the
        /// view model data context passed in.
        /// </summary>
        /// <param name="viewModelDataContext">View model data context for main page</param>
        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            var viewModel = viewModelDataContext as MainViewModel;
            if (viewModel == null)
            {
                // Both a null argument and a wrong view model type end up here, so the same
                // exception covers both.
                throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type MainViewModel");
            }

            // The collections bar is built from the social view model, the same one the social bar
            // uses.
            var collectionsAppBar = GamesHubApplicationBar.CreateMinimizedAppBar(viewModel.SocialViewModel, null);

            // Send refresh to our top viewModel, so it may refresh all the views within
            collectionsAppBar.AddRefreshMenuItem(() => viewModel.Refresh(null, null), null, null);

            collectionsAppBar.AddMenuItem("Settings", Resource.AppBar_SettingsMenuItem, () => MainViewModel.LaunchSettings(null, null));

            var socialAppBar = GamesHubApplicationBar.CreateMinimizedAppBar(viewModel.SocialViewModel, null);

            // Send refresh to our top viewModel, so it may refresh all the views within
            socialAppBar.AddRefreshMenuItem(() => viewModel.Refresh(null, null), null, null);

            socialAppBar.AddMenuItem("Settings", Resource.AppBar_SettingsMenuItem, () => MainViewModel.LaunchSettings(null, null));

            var notificationsAppBar = GamesHubApplicationBar.CreateMinimizedAppBar(viewModel.NotificationsViewModel, null);

            // Send refresh to our top viewModel, so it may refresh all the views within
            notificationsAppBar.AddRefreshMenuItem(() => viewModel.Refresh(null, null), null, null);

            notificationsAppBar.AddMenuItem("Settings", Resource.AppBar_SettingsMenuItem, () => MainViewModel.LaunchSettings(null, null));

            // Spotlight alone gets a full bar with a search button; the other three panes get
            // minimized bars.
            var spotlightAppBar = GamesHubApplicationBar.CreateDefaultAppBar(viewModel.SpotlightViewModel);

            spotlightAppBar.AddIconButton("Search", "76x76_Search.png", Resource.AppBar_SearchIconText, () => viewModel.SpotlightViewModel.Search(null, null));

            // Send refresh to our top viewModel, so it may refresh all the views within
            spotlightAppBar.AddRefreshMenuItem(() => viewModel.Refresh(null, null), null, null);

            spotlightAppBar.AddMenuItem("Settings", Resource.AppBar_SettingsMenuItem, () => MainViewModel.LaunchSettings(null, null));

            // The bar list order must match the panorama item order (collections, social,
            // notifications, spotlight), since the container picks a bar by the selected pane's
            // position.
            this.ApplicationBarContainer = GamesHubApplicationMultiBar.CreateAppBarList(
                this.MainPagePanorama,
                new List<GamesHubApplicationBar>()
                {
                    collectionsAppBar,
                    socialAppBar,
                    notificationsAppBar,
                    spotlightAppBar
                });

            // Each spacer height is the size of that pane's bar, minimized or full, so content at
            // the bottom of the pane is not hidden under the bar.
            this.CollectionAppBarSpacer.Height = collectionsAppBar.CurrentAppBar.MiniSize;
            this.SpotlightAppBarSpacer.Height = spotlightAppBar.CurrentAppBar.DefaultSize;
            this.NotificationsPaneAppBarSpacer.Height = notificationsAppBar.CurrentAppBar.MiniSize;
        }

        /// <summary>
        /// Activates the view models
        /// </summary>
        protected override void OnViewmodelBaseActivated()
        {
            // The avatar has really nothing to do with the main page viewmodel state
            // since it handles the sign in status from the view model its bound to.  Thus,
            // this doesnt really set the state itself, but simply is a hook for saying we're ready
            // to process changes from the bound view model.
            this.Avatar.ViewModelReady = true;
        }

        /// <summary>
        /// Handles the PropertyChanged event in the ViewModel_PropertyChanged method.
        /// </summary>
        /// <param name="sender">Represents the event received by the Main View Model.</param>
        /// <param name="e">System.Component.Model.PropertyChangedEventArgs that contains the event data.</param>
        protected override void ViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.ViewModel_PropertyChanged(sender, e);

            // Each pane, the second games list's title and the no-notifications message show only
            // while their view models say so. A collapsed pane keeps its place in the panorama's
            // items, so ShowingPane and the app bar list keep their indexes.
            var viewModel = this.DataContext as MainViewModel;
            if (viewModel != null)
            {
                this.CollectionsPane.Visibility = viewModel.CollectionsViewModel.ShowCollection ? Visibility.Visible : Visibility.Collapsed;
                this.NonXboxGamesTitle.Visibility = viewModel.CollectionsViewModel.HasNonXboxGames ? Visibility.Visible : Visibility.Collapsed;
                this.SocialPane.Visibility = viewModel.SocialViewModel.ShowSocial ? Visibility.Visible : Visibility.Collapsed;
                this.NotificationsPane.Visibility = viewModel.NotificationsViewModel.ShowNotifications ? Visibility.Visible : Visibility.Collapsed;
                this.NoNotificationsMessage.Visibility = viewModel.NotificationsViewModel.ShowZeroNotificationsMessage ? Visibility.Visible : Visibility.Collapsed;
                this.SpotlightPane.Visibility = viewModel.SpotlightViewModel.ShowSpotlight ? Visibility.Visible : Visibility.Collapsed;
            }

            // The avatar is only made ready once. After that, property changes are no longer
            // checked here.
            if (e != null && !this.Avatar.ViewModelReady)
            {
                if (!string.Equals(e.PropertyName, "ShowSocialAvatar", StringComparison.Ordinal))
                {
                    // it was some other property - we dont care.
                    return;
                }

                // The avatar gets shown when the social view model says to show the social avatar - THEN mark our view model state as ready
                var mainViewModel = this.DataContext as MainViewModel;
                // A ShowSocialAvatar change that turns the flag off leaves the avatar not ready,
                // and the next change of that property is checked again.
                if (mainViewModel != null && mainViewModel.SocialViewModel.ShowSocialAvatar)
                {
                    this.Avatar.ViewModelReady = true;
                }
            }
        }

        /// <summary>
        /// Starts or stops following the panes' view models, which raise their changes themselves.
        /// </summary>
        /// <param name="follow">True to start, false to stop.</param>
        private void FollowPaneViewModels(bool follow)
        {
            var viewmodel = this.DataContext as MainViewModel;
            if (viewmodel != null)
            {
                foreach (ViewModelBase pane in new ViewModelBase[] { viewmodel.CollectionsViewModel, viewmodel.SocialViewModel, viewmodel.NotificationsViewModel, viewmodel.SpotlightViewModel })
                {
                    pane.PropertyChanged -= this.ViewModel_PropertyChanged;
                    if (follow)
                    {
                        pane.PropertyChanged += this.ViewModel_PropertyChanged;
                    }
                }
            }
        }

        private void MainPagePanorama_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewmodel = this.DataContext as MainViewModel;
            var index = this.MainPagePanorama.SelectedIndex;
            // The panorama reports -1 while nothing is selected; that value is never stored as the
            // pane.
            if (viewmodel != null && index >= 0)
            {
                viewmodel.ShowingPane = this.MainPagePanorama.SelectedIndex;
            }
        }

        private void NotificationTile_Loaded(object sender, RoutedEventArgs e)
        {
            // The context menu is attached on load and released on unload, so a tile that is
            // recycled or removed does not keep its menu.
            NotificationTileHelper.AttachContextMenu(sender as FrameworkElement);
        }

        private void NotificationTile_Unloaded(object sender, RoutedEventArgs e)
        {
            NotificationTileHelper.ReleaseContextMenu(sender as FrameworkElement);
        }

        private void ContextMenuOwner_ManipulationDelta(object sender, ManipulationDeltaEventArgs e)
        {
            // This helps capture drag events, preventing some unintended movements on the 
            // pivot control.
            ContextMenuHelper.ContextMenuOwner_ManipulationDelta(sender, e);
        }

        private void UpdatePanoramaSelectedItem()
        {
            var viewmodel = this.DataContext as MainViewModel;
            if (viewmodel != null)
            {
                var genericIndex = viewmodel.ShowingPane;

                // Due to delayed adding of items, this index might not exist yet. 
                if (this.MainPagePanorama.Items.Count > genericIndex)
                {
                    this.MainPagePanorama.DefaultItem = this.MainPagePanorama.Items[genericIndex];
                }
            }
            else
            {
                // This is only reachable when the data context is not a MainViewModel, so calling
                // this before OnNavigatedTo sets the context fails here.
                throw new InvalidOperationException(
                    "this.DataContext must be of type MainViewModel");
            }
        }
    }
}
