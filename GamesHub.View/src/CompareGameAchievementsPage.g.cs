#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// CompareGameAchievementsPage
    /// </summary>
    public partial class CompareGameAchievementsPage : GamesHub.View.PageBase {
        
        internal System.Windows.DataTemplate CompareGameAchievementsItemTemplate;
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState PageEnterState;
        
        internal System.Windows.VisualState DefaultState;
        
        internal System.Windows.Controls.TextBlock CompareGameAchievementsPageTitle;
        
        internal Microsoft.Phone.Controls.LongListSelector CompareGameAchievementsLLS;
        
        internal System.Windows.Controls.StackPanel GameInfoStackPanel;
        
        internal System.Windows.Controls.Image RecentGameImage;
        
        internal System.Windows.Controls.TextBlock GameTitle;
        
        internal System.Windows.Controls.TextBlock TotalPossibleGamerScoreIcon;
        
        internal System.Windows.Controls.TextBlock TotalPossibleGamerscore;
        
        internal System.Windows.Shapes.Path AchievementsIcon;
        
        internal System.Windows.Controls.TextBlock TotalAchievements;
        
        internal System.Windows.DataTemplate CompareGameAchievementsGroupHeaderTemplate;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/CompareGameAchievementsPage.xaml", System.UriKind.Relative));
            this.CompareGameAchievementsItemTemplate = ((System.Windows.DataTemplate)(this.FindName("CompareGameAchievementsItemTemplate")));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.PageEnterState = ((System.Windows.VisualState)(this.FindName("PageEnterState")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.CompareGameAchievementsPageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("CompareGameAchievementsPageTitle")));
            this.CompareGameAchievementsLLS = ((Microsoft.Phone.Controls.LongListSelector)(this.FindName("CompareGameAchievementsLLS")));
            this.GameInfoStackPanel = ((System.Windows.Controls.StackPanel)(this.FindName("GameInfoStackPanel")));
            this.RecentGameImage = ((System.Windows.Controls.Image)(this.FindName("RecentGameImage")));
            this.GameTitle = ((System.Windows.Controls.TextBlock)(this.FindName("GameTitle")));
            this.TotalPossibleGamerScoreIcon = ((System.Windows.Controls.TextBlock)(this.FindName("TotalPossibleGamerScoreIcon")));
            this.TotalPossibleGamerscore = ((System.Windows.Controls.TextBlock)(this.FindName("TotalPossibleGamerscore")));
            this.AchievementsIcon = ((System.Windows.Shapes.Path)(this.FindName("AchievementsIcon")));
            this.TotalAchievements = ((System.Windows.Controls.TextBlock)(this.FindName("TotalAchievements")));
            this.CompareGameAchievementsGroupHeaderTemplate = ((System.Windows.DataTemplate)(this.FindName("CompareGameAchievementsGroupHeaderTemplate")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
