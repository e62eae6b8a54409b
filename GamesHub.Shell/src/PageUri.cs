namespace GamesHub.Shell
{
    using System;

    /// <summary>
    /// <para>Static class which holds the uris needed to navigate to pages.</para>
    /// </summary>
    public static class PageUri
    {
        /// <summary>
        /// The path where pages are stored.
        /// </summary>
        private const string PagesPath = "/GamesHub.View;component/Pages/";

        /// <summary>
        /// The uri for the BiographyPage.
        /// </summary>
        private static Uri biographyPageUri = new Uri(PagesPath + "BiographyPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the CompareGameAchievementsPage.
        /// </summary>
        private static Uri compareGameAchievementsPageUri = new Uri(PagesPath + "CompareGameAchievementsPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the EditBiographyPage.
        /// </summary>
        private static Uri editBiographyPageUri = new Uri(PagesPath + "EditBiographyPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the FindAFriendPage.
        /// </summary>
        private static Uri findAFriendPageUri = new Uri(PagesPath + "FindAFriendPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the FriendsSummarPage.
        /// </summary>
        private static Uri friendsSummaryPageUri = new Uri(PagesPath + "FriendsSummaryPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the GameAchievementsPage.
        /// </summary>
        private static Uri gameAchievementsPageUri = new Uri(PagesPath + "GameAchievementsPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the GameAchievementDetailsPage.
        /// </summary>
        private static Uri gameAchievementDetailsPageUri = new Uri(PagesPath + "GameAchievementDetailsPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the GameInvitationDetailsPage.
        /// </summary>
        private static Uri gameInvitationDetailsPageUri = new Uri(PagesPath + "GameInvitationDetailsPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the GameInvitationSendPage.
        /// </summary>
        private static Uri gameInvitationSendPageUri = new Uri(PagesPath + "GameInvitationSendPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the KidCornerError page.
        /// </summary>
        private static Uri kidsCornerErrorPageUri = new Uri(PagesPath + "KidsCornerErrorPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the MainPage.
        /// </summary>
        private static Uri mainPageUri = new Uri(PagesPath + "MainPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the MessageDetailPage.
        /// </summary>
        private static Uri messageDetailPageUri = new Uri(PagesPath + "MessageDetailPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the ProfilePage.
        /// </summary>
        private static Uri profilePageUri = new Uri(PagesPath + "ProfilePage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the ProfileLoadPage.
        /// </summary>
        private static Uri profileLoadPageUri = new Uri(PagesPath + "ProfileLoadPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the RecipientListPage.
        /// </summary>
        private static Uri recipientListPageUri = new Uri(PagesPath + "RecipientListPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the SendMessagePage.
        /// </summary>
        private static Uri sendMessagePageUri = new Uri(PagesPath + "SendMessagePage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the SettingsPage.
        /// </summary>
        private static Uri settingsPageUri = new Uri(PagesPath + "SettingsPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the TOUPage.
        /// </summary>
        private static Uri touPageUri = new Uri(PagesPath + "TOUPage.xaml", UriKind.Relative);

        /// <summary>
        /// The uri for the YouProfilePage.
        /// </summary>
        private static Uri youProfilePageUri = new Uri(PagesPath + "YouProfilePage.xaml", UriKind.Relative);

        /// <summary>
        /// Gets the BiographyPage uri.
        /// </summary>
        public static Uri Biography
        {
            // Every page getter returns one shared Uri instance created once when the type is
            // initialised, so repeated calls compare equal by reference as well as by value.
            get { return biographyPageUri; }
        }

        /// <summary>
        /// Gets the CompareGameAchievementsPage uri.
        /// </summary>
        public static Uri CompareGameAchievements
        {
            // All paths are relative pack URIs of the form
            // "/GamesHub.View;component/Pages/Name.xaml", resolving the page inside the
            // GamesHub.View assembly rather than this one.
            get { return compareGameAchievementsPageUri; }
        }
        
        /// <summary>
        /// Gets the EditBiographyPage uri.
        /// </summary>
        public static Uri EditBiography
        {
            // Renaming or moving a page file in GamesHub.View requires changing the matching
            // string here; a wrong name only shows up when navigation to it fails at run time.
            get { return editBiographyPageUri; }
        }

        /// <summary>
        /// Gets the FindFriendPage uri.
        /// </summary>
        public static Uri FindAFriend
        {
            get { return findAFriendPageUri; }
        }

        /// <summary>
        /// Gets the FriendsSummaryPage uri.
        /// </summary>
        public static Uri FriendsSummary
        {
            get { return friendsSummaryPageUri; }
        }

        /// <summary>
        /// Gets the GameAchievementsPage uri.
        /// </summary>
        public static Uri GameAchievements
        {
            get { return gameAchievementsPageUri; }
        }

        /// <summary>
        /// Gets the GameAchievementDetailsPage uri.
        /// </summary>
        public static Uri GameAchievementDetails
        {
            get { return gameAchievementDetailsPageUri; }
        }

        /// <summary>
        /// Gets the GameInvitationDetailsPage uri.
        /// </summary>
        public static Uri GameInvitationDetails
        {
            get { return gameInvitationDetailsPageUri; }
        }

        /// <summary>
        /// Gets the GameInvitationSendPage uri.
        /// </summary>
        public static Uri GameInvitationSend
        {
            get { return gameInvitationSendPageUri; }
        }

        /// <summary>
        /// Gets the KidsCornerError uri.
        /// </summary>
        public static Uri KidsCornerError
        {
            // The field is named kidsCornerErrorPageUri while its comment says KidCornerError; the
            // file it points to is KidsCornerErrorPage.xaml.
            get { return kidsCornerErrorPageUri; }
        }

        /// <summary>
        /// Gets the MainPage uri.
        /// </summary>        
        public static Uri Main
        {
            // The property is named Main, not MainPage, unlike the file it resolves to.
            get { return mainPageUri; }
        }

        /// <summary>
        /// Gets the MessageDetailPage uri.
        /// </summary>
        public static Uri MessageDetail
        {
            get { return messageDetailPageUri; }
        }

        /// <summary>
        /// Gets the ProfilePage uri.
        /// </summary>
        public static Uri Profile
        {
            get { return profilePageUri; }
        }

        /// <summary>
        /// Gets the ProfileLoadPage uri.
        /// </summary>
        public static Uri ProfileLoad
        {
            get { return profileLoadPageUri; }
        }

        /// <summary>
        /// Gets the RecipientListPage uri.
        /// </summary>
        public static Uri RecipientList
        {
            get { return recipientListPageUri; }
        }

        /// <summary>
        /// Gets the SendMessagePage uri.
        /// </summary>
        public static Uri SendMessage
        {
            get { return sendMessagePageUri; }
        }

        /// <summary>
        /// Gets the SettingsPage uri.
        /// </summary>
        public static Uri Settings
        {
            get { return settingsPageUri; }
        }

        /// <summary>
        /// Gets the YouProfilePage uri.
        /// </summary>
        public static Uri YouProfile
        {
            // Distinct from Profile: this resolves to YouProfilePage.xaml, a separate page file.
            get { return youProfilePageUri; }
        }

        /// <summary>
        /// Gets the TOUPage uri.
        /// </summary>
        public static Uri TOUPage
        {
            // Unlike the other getters, this property keeps the Page suffix in its name, so
            // callers use PageUri.TOUPage rather than PageUri.TOU.
            get { return touPageUri; }
        }
    }
}
