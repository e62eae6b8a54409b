#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// GameAchievementsPage
    /// </summary>
    public partial class GameAchievementsPage : GamesHub.View.PageBase {
        
        internal System.Windows.DataTemplate GH_AchievementListTemplate;
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState PageEnterState;
        
        internal System.Windows.VisualState DefaultState;
        
        internal System.Windows.Controls.StackPanel RecentGameAchievementsStackPanel;
        
        internal System.Windows.Controls.TextBlock GameAchievementsPageTitle;
        
        internal System.Windows.Controls.StackPanel RecentGameStackPanel;
        
        internal System.Windows.Controls.Image RecentGameImage;
        
        internal System.Windows.Controls.TextBlock GameTitle;
        
        internal System.Windows.Controls.TextBlock GamerscoreIcon;
        
        internal System.Windows.Controls.TextBlock GamerScoreRatio;
        
        internal System.Windows.Shapes.Path AchievementsIcon;
        
        internal System.Windows.Controls.TextBlock AchievementsRatio;
        
        internal System.Windows.Controls.TextBlock NoAchievementsText;
        
        internal System.Windows.Controls.ItemsControl GameAchievementList;
        
        internal System.Windows.Controls.TextBlock ErrorText;
        
        internal System.Windows.Controls.TextBlock NoDataText;
        
        internal System.Windows.Controls.TextBlock LoadingText;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/GameAchievementsPage.xaml", System.UriKind.Relative));
            this.GH_AchievementListTemplate = ((System.Windows.DataTemplate)(this.FindName("GH_AchievementListTemplate")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.PageEnterState = ((System.Windows.VisualState)(this.FindName("PageEnterState")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.RecentGameAchievementsStackPanel = ((System.Windows.Controls.StackPanel)(this.FindName("RecentGameAchievementsStackPanel")));
            this.GameAchievementsPageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("GameAchievementsPageTitle")));
            this.RecentGameStackPanel = ((System.Windows.Controls.StackPanel)(this.FindName("RecentGameStackPanel")));
            this.RecentGameImage = ((System.Windows.Controls.Image)(this.FindName("RecentGameImage")));
            this.GameTitle = ((System.Windows.Controls.TextBlock)(this.FindName("GameTitle")));
            this.GamerscoreIcon = ((System.Windows.Controls.TextBlock)(this.FindName("GamerscoreIcon")));
            this.GamerScoreRatio = ((System.Windows.Controls.TextBlock)(this.FindName("GamerScoreRatio")));
            this.AchievementsIcon = ((System.Windows.Shapes.Path)(this.FindName("AchievementsIcon")));
            this.AchievementsRatio = ((System.Windows.Controls.TextBlock)(this.FindName("AchievementsRatio")));
            this.NoAchievementsText = ((System.Windows.Controls.TextBlock)(this.FindName("NoAchievementsText")));
            this.GameAchievementList = ((System.Windows.Controls.ItemsControl)(this.FindName("GameAchievementList")));
            this.ErrorText = ((System.Windows.Controls.TextBlock)(this.FindName("ErrorText")));
            this.NoDataText = ((System.Windows.Controls.TextBlock)(this.FindName("NoDataText")));
            this.LoadingText = ((System.Windows.Controls.TextBlock)(this.FindName("LoadingText")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
