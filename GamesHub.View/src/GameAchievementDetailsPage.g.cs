#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// GameAchievementDetailsPage
    /// </summary>
    public partial class GameAchievementDetailsPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState PageEnterState;
        
        internal System.Windows.VisualState DefaultState;
        
        internal System.Windows.Controls.TextBlock GameTitle;
        
        internal System.Windows.Controls.Grid AchievementInfoGrid;
        
        internal System.Windows.Controls.Image PictureUrl;
        
        internal System.Windows.Controls.TextBlock AchievementName;
        
        internal System.Windows.Controls.TextBlock UnlockedDate;
        
        internal System.Windows.Controls.TextBlock GamerscoreIcon;
        
        internal System.Windows.Controls.TextBlock GamerScoreEarned;
        
        internal System.Windows.Controls.TextBlock Description;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/GameAchievementDetailsPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.PageEnterState = ((System.Windows.VisualState)(this.FindName("PageEnterState")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.GameTitle = ((System.Windows.Controls.TextBlock)(this.FindName("GameTitle")));
            this.AchievementInfoGrid = ((System.Windows.Controls.Grid)(this.FindName("AchievementInfoGrid")));
            this.PictureUrl = ((System.Windows.Controls.Image)(this.FindName("PictureUrl")));
            this.AchievementName = ((System.Windows.Controls.TextBlock)(this.FindName("AchievementName")));
            this.UnlockedDate = ((System.Windows.Controls.TextBlock)(this.FindName("UnlockedDate")));
            this.GamerscoreIcon = ((System.Windows.Controls.TextBlock)(this.FindName("GamerscoreIcon")));
            this.GamerScoreEarned = ((System.Windows.Controls.TextBlock)(this.FindName("GamerScoreEarned")));
            this.Description = ((System.Windows.Controls.TextBlock)(this.FindName("Description")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
        }
    }
}

#pragma warning restore 1591
