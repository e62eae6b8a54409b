#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// ProfilePage
    /// </summary>
    public partial class ProfilePage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Pivot AchievementsPivot;
        
        internal System.Windows.Controls.ScrollViewer AchievementsScrollViewer;
        
        internal System.Windows.Controls.Grid AchievementsAppBarSpacer;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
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
            this.AchievementsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("AchievementsScrollViewer")));
            this.AchievementsAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AchievementsAppBarSpacer")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
        }
    }
}

#pragma warning restore 1591
