namespace GamesHub.View
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHub.ViewModel;

    using Microsoft.Phone.Controls;
    using Toolkit.Common;

    /// <content>
    /// Friends summary page
    /// </content>
    public partial class FriendsSummaryPage : PageBase
    {
        // Resource directory component name.  Adding a const to prevent future issues.
        private const string ComponentName = "FriendsSummaryPage";

        /// <summary>
        /// Initializes a new instance of the <see cref="FriendsSummaryPage"/> class.
        /// </summary>
        public FriendsSummaryPage()
            : base(suppressAccountErrors: false, isMainPage: false)
        {
            this.InitializeComponent();
            this.MessagesPivotItem.Header = Resource.FriendsSummaryPage_MessagesTitle;
            this.FriendsPivotItem.Header = Resource.FriendsSummaryPage_FriendsTitle;
            this.NoMessagesText.Text = Resource.FriendsSummaryPage_NoMessages;
            this.NoFriendsText.Text = Resource.FriendsSummaryPage_NoFriends;
            this.OnlineSectionTitle.Text = Resource.FriendsSummaryPage_OnlineSectionTitle;
            this.OfflineSectionTitle.Text = Resource.FriendsSummaryPage_OfflineSectionTitle;
            this.PendingSectionTitle.Text = Resource.FriendsSummaryPage_PendingSectionTitle;
            this.RequestsSectionTitle.Text = Resource.FriendsSummaryPage_RequestsSectionTitle;
            this.NeedToSaveViewModel = true;
        }

        /// <summary>
        /// Raises the System.Windows.Controls.Page.OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs) event.
        /// </summary>
        /// <param name="e">A System.Windows.Navigation.NavigationEventArgs that contains the event data.</param>        
        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // The data context is recovered only on a new navigation. Back and forward navigations
            // keep the view model the page already holds.
            if (e != null && e.NavigationMode == System.Windows.Navigation.NavigationMode.New)
            {
                this.RecoverMappedUriDataContext(typeof(FriendsSummaryPageViewModel));
            }

            // The base navigation runs after recovery, so it sees the recovered data context.
            base.OnNavigatedTo(e);
        }

        /// <summary>
        /// Stops following the two lists' view models when the page is left.
        /// </summary>
        /// <param name="e">A System.Windows.Navigation.NavigationEventArgs that contains the event data.</param>
        protected override void OnNavigatedFrom(System.Windows.Navigation.NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            var viewModel = this.DataContext as FriendsSummaryPageViewModel;
            if (viewModel != null)
            {
                viewModel.MessagesViewModel.PropertyChanged -= this.ListViewModel_PropertyChanged;
                viewModel.FriendsViewModel.PropertyChanged -= this.ListViewModel_PropertyChanged;
            }
        }

        /// <summary>
        /// Activates the view models
        /// </summary>
        protected override void OnViewmodelBaseActivated()
        {
            var viewModel = this.DataContext as FriendsSummaryPageViewModel;
            if (viewModel == null)
            {
                throw new InvalidOperationException("DataContext must be of type FriendsSummaryPageViewModel");
            }

            // ShowingPivot is a uint, so together with the Count check the index stays within the
            // existing pivot items. The value is cast to int only after that check.
            var pivot = viewModel.ShowingPivot;
            // If the saved pivot does not exist yet, the pivot's current selection is left
            // unchanged.
            if (this.FriendsSummaryPivot.Items.Count > pivot)
            {
                this.FriendsSummaryPivot.SelectedIndex = (int)pivot;
            }

            // The empty-list texts follow the two lists' own view models, whose changes this
            // page's view model does not pass on.
            viewModel.MessagesViewModel.PropertyChanged += this.ListViewModel_PropertyChanged;
            viewModel.FriendsViewModel.PropertyChanged += this.ListViewModel_PropertyChanged;
            this.ShowEmptyListTexts(viewModel);
        }

        /// <summary>
        /// Sets up the application bar based on the view model passed in
        /// </summary>
        /// <param name="viewModelDataContext">View model data context for the friends summary page</param>
        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            var viewModel = viewModelDataContext as FriendsSummaryPageViewModel;
            if (viewModel == null)
            {
                throw new ArgumentNullException("viewModelDataContext", "Must be not null and of the type FriendsSummaryPageViewModel");
            }

            var messagesAppBar = GamesHubApplicationBar.CreateDefaultAppBar(viewModel.MessagesViewModel);

            messagesAppBar.AddIconButton(
                "New",
                "76x76_Add.png",
                Resource.AppBar_NewIconText,
                () => MessageListViewModel.NavigateToSendMessagePage());

            messagesAppBar.AddRefreshMenuItem(
                () => viewModel.MessagesViewModel.ManualRefreshCommand.Execute(null));

            var friendsAppBar = GamesHubApplicationBar.CreateDefaultAppBar(viewModel.FriendsViewModel);

            friendsAppBar.AddIconButton(
                "Add",
                "76x76_Add.png",
                Resource.AppBar_AddIconText,
                () => FullFriendListViewModel.LaunchFindAFriend());

            friendsAppBar.AddRefreshMenuItem(
                () => viewModel.FriendsViewModel.ManualRefreshCommand.Execute(null));

            // The list order must match the pivot item order, messages first and friends second,
            // because the bar is chosen by the selected pivot position.
            var socialAppBarMulti = GamesHubApplicationMultiBar.CreateAppBarList(
                this.FriendsSummaryPivot,
                new List<GamesHubApplicationBar>()
                {
                    messagesAppBar,
                    friendsAppBar
                });

            this.ApplicationBarContainer = socialAppBarMulti;

            // Both pivots use full-size bars, so each spacer is set to the default bar size.
            this.MessagesAppBarSpacer.Height = messagesAppBar.CurrentAppBar.DefaultSize;
            this.FriendsAppBarSpacer.Height = friendsAppBar.CurrentAppBar.DefaultSize;
        }

        /// <summary>
        /// Handles the SelectionChanged event in the Pivot_SelectionChanged method.
        /// </summary>
        /// <param name="sender">Represents the event received by the friends summary pivot.</param>
        /// <param name="e">System.Windows.Controls.SelectedChangedEventArgs that contains the event data.</param>
        private void Pivot_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var viewmodel = this.DataContext as FriendsSummaryPageViewModel;
            var index = this.FriendsSummaryPivot.SelectedIndex;
            // The pivot reports -1 when it has no selection, and that value would wrap to a large
            // number in the uint cast, so it is skipped.
            if (viewmodel != null && index >= 0)
            {
                viewmodel.ShowingPivot = (uint)index;
            }
        }

        /// <summary>
        /// Shows the empty-list texts again when a list's view model changes.
        /// </summary>
        /// <param name="sender">The messages or friends view model.</param>
        /// <param name="e">System.ComponentModel.PropertyChangedEventArgs that contains the event data.</param>
        private void ListViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            var viewModel = this.DataContext as FriendsSummaryPageViewModel;
            if (viewModel != null)
            {
                this.ShowEmptyListTexts(viewModel);
            }
        }

        /// <summary>
        /// Shows the no-messages text while the loaded message list is empty, and the no-friends
        /// text while the loaded friend list has no friends, pending or requested friends at all.
        /// </summary>
        /// <param name="viewModel">The page's view model.</param>
        private void ShowEmptyListTexts(FriendsSummaryPageViewModel viewModel)
        {
            var messages = viewModel.MessagesViewModel;
            this.NoMessagesText.Visibility = messages.CurrentState == ViewModelState.ValidContentState && messages.ContentIsEmpty ? Visibility.Visible : Visibility.Collapsed;

            var friends = viewModel.FriendsViewModel;
            int count = friends.CountOfOnlineFriendProfiles + friends.CountOfOfflineFriendProfiles + friends.CountOfPendingFriendProfiles + friends.CountOfRequestedFriendProfiles;
            this.NoFriendsText.Visibility = friends.CurrentState == ViewModelState.ValidContentState && count == 0 ? Visibility.Visible : Visibility.Collapsed;
        }
    }
}
