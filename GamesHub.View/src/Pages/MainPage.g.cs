#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// MainPage
    /// </summary>
    public partial class MainPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Panorama MainPagePanorama;
        
        internal Microsoft.Phone.Controls.PanoramaItem CollectionsPane;
        
        internal System.Windows.Controls.Button GamesStoreButton;
        
        internal System.Windows.Controls.TextBlock NonXboxGamesTitle;
        
        internal System.Windows.Controls.Grid CollectionAppBarSpacer;
        
        internal Microsoft.Phone.Controls.PanoramaItem SocialPane;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
        internal System.Windows.Controls.Button ProfileButton;
        
        internal System.Windows.Controls.Button AchievementsButton;
        
        internal System.Windows.Controls.Button FriendsButton;
        
        internal System.Windows.Controls.Button MessagesButton;
        
        internal System.Windows.Controls.Button AvatarEditorButton;
        
        internal System.Windows.Controls.Button AccountSetupButton;
        
        internal System.Windows.Controls.Button AccountLinkingButton;
        
        internal Microsoft.Phone.Controls.PanoramaItem NotificationsPane;
        
        internal System.Windows.Controls.TextBlock NoNotificationsMessage;
        
        internal System.Windows.Controls.Grid NotificationsPaneAppBarSpacer;
        
        internal Microsoft.Phone.Controls.PanoramaItem SpotlightPane;
        
        internal System.Windows.Controls.Grid SpotlightAppBarSpacer;
        
        private bool _contentLoaded;
        
        /// <summary>
        /// InitializeComponent
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.MainPagePanorama = ((Microsoft.Phone.Controls.Panorama)(this.FindName("MainPagePanorama")));
            this.CollectionsPane = ((Microsoft.Phone.Controls.PanoramaItem)(this.FindName("CollectionsPane")));
            this.GamesStoreButton = ((System.Windows.Controls.Button)(this.FindName("GamesStoreButton")));
            this.NonXboxGamesTitle = ((System.Windows.Controls.TextBlock)(this.FindName("NonXboxGamesTitle")));
            this.CollectionAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("CollectionAppBarSpacer")));
            this.SocialPane = ((Microsoft.Phone.Controls.PanoramaItem)(this.FindName("SocialPane")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.ProfileButton = ((System.Windows.Controls.Button)(this.FindName("ProfileButton")));
            this.AchievementsButton = ((System.Windows.Controls.Button)(this.FindName("AchievementsButton")));
            this.FriendsButton = ((System.Windows.Controls.Button)(this.FindName("FriendsButton")));
            this.MessagesButton = ((System.Windows.Controls.Button)(this.FindName("MessagesButton")));
            this.AvatarEditorButton = ((System.Windows.Controls.Button)(this.FindName("AvatarEditorButton")));
            this.AccountSetupButton = ((System.Windows.Controls.Button)(this.FindName("AccountSetupButton")));
            this.AccountLinkingButton = ((System.Windows.Controls.Button)(this.FindName("AccountLinkingButton")));
            this.NotificationsPane = ((Microsoft.Phone.Controls.PanoramaItem)(this.FindName("NotificationsPane")));
            this.NoNotificationsMessage = ((System.Windows.Controls.TextBlock)(this.FindName("NoNotificationsMessage")));
            this.NotificationsPaneAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("NotificationsPaneAppBarSpacer")));
            this.SpotlightPane = ((Microsoft.Phone.Controls.PanoramaItem)(this.FindName("SpotlightPane")));
            this.SpotlightAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("SpotlightAppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
