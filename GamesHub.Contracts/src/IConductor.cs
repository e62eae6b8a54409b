namespace GamesHub.Contracts
{
    using System;

    /// <summary>
    /// Moves between the app's pages.
    /// </summary>
    public interface IConductor
    {
        /// <summary>Gets or sets the view model a deep link prepared for the page it maps to.</summary>
        object MappedUriDataContext { get; set; }

        /// <summary>Goes back one page.</summary>
        void GoBack();

        /// <summary>Goes back to the main page.</summary>
        /// <param name="value">Whether the main page is reloaded.</param>
        void UnwindNavigationStack(bool value);

        /// <summary>Opens the signed-in gamer's profile.</summary>
        void NavigateToProfile();

        /// <summary>Opens another gamer's profile.</summary>
        /// <param name="gamertag">The gamertag.</param>
        void NavigateToYouProfilePage(string gamertag);

        /// <summary>Opens a gamer's biography.</summary>
        /// <param name="gamertag">The gamertag.</param>
        void NavigateToBiographyDetails(string gamertag);

        /// <summary>Opens the biography editor.</summary>
        void NavigateToEditBiography();

        /// <summary>Opens the settings.</summary>
        void NavigateToSettings();

        /// <summary>Opens the terms of use page.</summary>
        void NavigateToTOUPage();

        /// <summary>Opens the gamer search.</summary>
        void NavigateToFindAFriend();

        /// <summary>Opens the friend list.</summary>
        void NavigateToFriendsSummaryFriendList();

        /// <summary>Opens the messages.</summary>
        void NavigateToFriendsSummaryMessages();

        /// <summary>Opens the signed-in gamer's achievements.</summary>
        void NavigateToAchievements();

        /// <summary>Opens the achievements of a game.</summary>
        /// <param name="gameInfo">The game.</param>
        void NavigateToGameAchivements(GameInfo gameInfo);

        /// <summary>Opens one achievement.</summary>
        /// <param name="achievement">The achievement.</param>
        /// <param name="friendGamerTag">The friend compared with, if any.</param>
        /// <param name="friendHasEarned">Whether the friend earned it.</param>
        void NavigateToAchivementDetails(Achievement achievement, string friendGamerTag, bool friendHasEarned);

        /// <summary>Opens the achievement comparison of a game.</summary>
        /// <param name="gameInfo">The game.</param>
        /// <param name="gamerTag">The friend's gamertag.</param>
        /// <param name="gamerPicUrl">The friend's picture.</param>
        void NavigateToCompareAchievements(GameInfo gameInfo, string gamerTag, string gamerPicUrl);

        /// <summary>Opens a message.</summary>
        /// <param name="messageSummary">The message.</param>
        void NavigateToMessageDetail(MessageSummary messageSummary);

        /// <summary>Opens the message editor.</summary>
        /// <param name="recipient">The first recipient, or empty.</param>
        void NavigateToSendMessage(string recipient);

        /// <summary>Opens the recipient picker.</summary>
        /// <param name="onRecipient">Receives the chosen gamertag.</param>
        void NavigateToRecipientList(Action<string> onRecipient);

        /// <summary>Opens a game invitation.</summary>
        /// <param name="invitation">The invitation.</param>
        void NavigateToGameInvitationDetails(InvitationNotification invitation);
    }
}
