#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// ProfilePage
    /// </summary>
    public partial class ProfilePage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Pivot AchievementsPivot;
        
        internal Microsoft.Phone.Controls.PivotItem AchievementsPivotItem;
        
        internal System.Windows.Controls.TextBlock NoGamesText;
        
        internal System.Windows.Controls.ScrollViewer AchievementsScrollViewer;
        
        internal System.Windows.Controls.Grid AchievementsAppBarSpacer;
        
        internal Microsoft.Phone.Controls.PivotItem ProfilePivotItem;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
        internal System.Windows.Controls.Button BioButton;
        
        internal System.Windows.Controls.Button EditProfileButton;
        
        internal System.Windows.Controls.Button AvatarButton;
        
        internal System.Windows.Controls.Button UpgradeButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/ProfilePage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.AchievementsPivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("AchievementsPivot")));
            this.AchievementsPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("AchievementsPivotItem")));
            this.NoGamesText = ((System.Windows.Controls.TextBlock)(this.FindName("NoGamesText")));
            this.AchievementsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("AchievementsScrollViewer")));
            this.AchievementsAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AchievementsAppBarSpacer")));
            this.ProfilePivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("ProfilePivotItem")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.BioButton = ((System.Windows.Controls.Button)(this.FindName("BioButton")));
            this.EditProfileButton = ((System.Windows.Controls.Button)(this.FindName("EditProfileButton")));
            this.AvatarButton = ((System.Windows.Controls.Button)(this.FindName("AvatarButton")));
            this.UpgradeButton = ((System.Windows.Controls.Button)(this.FindName("UpgradeButton")));
        }
    }
}

#pragma warning restore 1591
