namespace GamesHub.Shell
{
    using System;
    using GamesHub.Contracts;
    using GamesHub.ViewModel;
    using Toolkit;
    using Toolkit.Common;

    /// <summary>
    /// Implement IConductor to move between the pages of the hub: each navigation builds the view
    /// model its page expects and hands it to the page through the navigation manager.
    /// </summary>
    public class Conductor : IConductor
    {
        private readonly INavigationManager navigationManager;

        /// <summary>
        /// Initializes a new instance of the Conductor class.
        /// </summary>
        /// <param name="navigationManager">The navigation manager of the root frame.</param>
        public Conductor(INavigationManager navigationManager)
        {
            if (navigationManager == null)
            {
                throw new ArgumentNullException("navigationManager");
            }

            this.navigationManager = navigationManager;
        }

        /// <summary>
        /// Gets or sets the view model that the UriMapper built for a deep link; the page it leads
        /// to takes it and clears it.
        /// </summary>
        public object MappedUriDataContext { get; set; }

        /// <summary>
        /// Returns to the previous page.
        /// </summary>
        public void GoBack()
        {
            this.navigationManager.NavigateBack();
        }

        /// <summary>
        /// Clears the back stack and ends on the main page.
        /// </summary>
        /// <param name="newMainPage">True to always open a new main page; false to go back to the
        /// main page when it is still in the back stack.</param>
        public void UnwindNavigationStack(bool newMainPage)
        {
            if (newMainPage)
            {
                this.navigationManager.UnwindAndNavigate(PageUri.Main, PageContext.Empty);
            }
            else
            {
                this.navigationManager.UnwindOrNavigate(PageUri.Main, PageContext.Empty, (uri, depth) => Equals(uri, PageUri.Main));
            }
        }

        /// <summary>
        /// Opens the settings page.
        /// </summary>
        public void NavigateToSettings()
        {
            this.Navigate(PageUri.Settings, new SettingsPageViewModel());
        }

        /// <summary>
        /// Opens the terms of use page.
        /// </summary>
        public void NavigateToTOUPage()
        {
            this.Navigate(PageUri.TOUPage, new TOUPageViewModel());
        }

        /// <summary>
        /// Opens the current gamer's profile on its profile tab.
        /// </summary>
        public void NavigateToProfile()
        {
            this.Navigate(PageUri.Profile, new ProfilePageViewModel((uint)ProfilePivotIndex.Profile));
        }

        /// <summary>
        /// Opens the current gamer's profile on its achievements tab.
        /// </summary>
        public void NavigateToAchievements()
        {
            this.Navigate(PageUri.Profile, new ProfilePageViewModel((uint)ProfilePivotIndex.Achievement));
        }

        /// <summary>
        /// Opens another gamer's profile.
        /// </summary>
        /// <param name="gamertag">The gamer's tag.</param>
        public void NavigateToYouProfilePage(string gamertag)
        {
            this.Navigate(PageUri.YouProfile, new YouProfilePageViewModel(gamertag));
        }

        /// <summary>
        /// Opens a gamer's biography.
        /// </summary>
        /// <param name="gamertag">The gamer's tag.</param>
        public void NavigateToBiographyDetails(string gamertag)
        {
            this.Navigate(PageUri.Biography, new BiographyPageViewModel(gamertag));
        }

        /// <summary>
        /// Opens the page that edits the current gamer's biography.
        /// </summary>
        public void NavigateToEditBiography()
        {
            this.Navigate(PageUri.EditBiography, new EditBiographyPageViewModel());
        }

        /// <summary>
        /// Opens the friends summary on its messages tab.
        /// </summary>
        public void NavigateToFriendsSummaryMessages()
        {
            this.Navigate(PageUri.FriendsSummary, new FriendsSummaryPageViewModel((uint)FriendProfilePivotIndex.Messages));
        }

        /// <summary>
        /// Opens the friends summary on its friend list tab.
        /// </summary>
        public void NavigateToFriendsSummaryFriendList()
        {
            this.Navigate(PageUri.FriendsSummary, new FriendsSummaryPageViewModel((uint)FriendProfilePivotIndex.ProfileList));
        }

        /// <summary>
        /// Opens the page that finds a gamer by gamertag.
        /// </summary>
        public void NavigateToFindAFriend()
        {
            this.Navigate(PageUri.FindAFriend, new FindAFriendPageViewModel());
        }

        /// <summary>
        /// Opens a message.
        /// </summary>
        /// <param name="summary">The summary of the message.</param>
        public void NavigateToMessageDetail(MessageSummary summary)
        {
            this.Navigate(PageUri.MessageDetail, new MessageDetailViewModel(summary));
        }

        /// <summary>
        /// Opens a new message.
        /// </summary>
        /// <param name="gamertag">The recipient, or empty for none yet.</param>
        public void NavigateToSendMessage(string gamertag)
        {
            this.Navigate(PageUri.SendMessage, new SendMessageViewModel(gamertag));
        }

        /// <summary>
        /// Opens the list of friends to pick a recipient from.
        /// </summary>
        /// <param name="onRecipientSelected">Called with the gamertag picked.</param>
        public void NavigateToRecipientList(Action<string> onRecipientSelected)
        {
            this.Navigate(PageUri.RecipientList, new RecipientListViewModel(onRecipientSelected));
        }

        /// <summary>
        /// Opens the achievements of one game.
        /// </summary>
        /// <param name="gameInfo">The game.</param>
        public void NavigateToGameAchivements(GameInfo gameInfo)
        {
            this.Navigate(PageUri.GameAchievements, new GameAchievementsPageViewModel(gameInfo));
        }

        /// <summary>
        /// Opens the details of one achievement.
        /// </summary>
        /// <param name="achievement">The achievement.</param>
        /// <param name="friendGamerTag">The friend it is compared with, or empty.</param>
        /// <param name="friendHasEarned">Whether that friend has earned it.</param>
        public void NavigateToAchivementDetails(Achievement achievement, string friendGamerTag, bool friendHasEarned)
        {
            this.Navigate(PageUri.GameAchievementDetails, new ExtendedGameAchievementsViewModel(achievement, friendGamerTag, friendHasEarned));
        }

        /// <summary>
        /// Opens the comparison of one game's achievements with a friend.
        /// </summary>
        /// <param name="gameInfo">The game.</param>
        /// <param name="gamerTag">The friend's gamertag.</param>
        /// <param name="gamerPicUrl">The friend's picture.</param>
        public void NavigateToCompareAchievements(GameInfo gameInfo, string gamerTag, string gamerPicUrl)
        {
            this.Navigate(PageUri.CompareGameAchievements, new CompareGameAchievementsPageViewModel(gameInfo, gamerTag, gamerPicUrl));
        }

        /// <summary>
        /// Opens a game invitation.
        /// </summary>
        /// <param name="invitation">The invitation.</param>
        public void NavigateToGameInvitationDetails(InvitationNotification invitation)
        {
            this.Navigate(PageUri.GameInvitationDetails, new GameInvitationDetailsPageViewModel(invitation));
        }

        /// <summary>
        /// Navigates to a page with its view model as the page's data context.
        /// </summary>
        /// <param name="pageUri">The page.</param>
        /// <param name="viewModel">The view model the page shows.</param>
        private void Navigate(Uri pageUri, object viewModel)
        {
            this.navigationManager.Navigate(pageUri, new PageContext(viewModel));
        }
    }
}
