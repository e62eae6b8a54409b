#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// YouProfilePage
    /// </summary>
    public partial class YouProfilePage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState PageEnterState;
        
        internal System.Windows.VisualState DefaultState;
        
        internal Microsoft.Phone.Controls.Pivot ProfilePivot;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
        internal System.Windows.Controls.TextBlock NoRecentGamesText;
        
        internal System.Windows.Controls.ScrollViewer CompareAchievementsScrollViewer;
        
        internal System.Windows.Controls.Grid AppBarSpacer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/YouProfilePage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.PageEnterState = ((System.Windows.VisualState)(this.FindName("PageEnterState")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.ProfilePivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("ProfilePivot")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.NoRecentGamesText = ((System.Windows.Controls.TextBlock)(this.FindName("NoRecentGamesText")));
            this.CompareAchievementsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("CompareAchievementsScrollViewer")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
