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
        
        internal Microsoft.Phone.Controls.PivotItem ProfilePivotItem;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
        internal System.Windows.Controls.Button BiographyButton;
        
        internal System.Windows.Controls.Button SendMessageButton;
        
        internal System.Windows.Controls.Button AddFriendButton;
        
        internal System.Windows.Controls.Button AcceptRequestButton;
        
        internal System.Windows.Controls.Button DeclineRequestButton;
        
        internal System.Windows.Controls.Button CancelRequestButton;
        
        internal System.Windows.Controls.Button RemoveFriendButton;
        
        internal Microsoft.Phone.Controls.PivotItem RecentGamesPivotItem;
        
        internal System.Windows.Controls.TextBlock NoRecentGamesText;
        
        internal Microsoft.Phone.Controls.PivotItem ComparePivotItem;
        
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
            this.ProfilePivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("ProfilePivotItem")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.BiographyButton = ((System.Windows.Controls.Button)(this.FindName("BiographyButton")));
            this.SendMessageButton = ((System.Windows.Controls.Button)(this.FindName("SendMessageButton")));
            this.AddFriendButton = ((System.Windows.Controls.Button)(this.FindName("AddFriendButton")));
            this.AcceptRequestButton = ((System.Windows.Controls.Button)(this.FindName("AcceptRequestButton")));
            this.DeclineRequestButton = ((System.Windows.Controls.Button)(this.FindName("DeclineRequestButton")));
            this.CancelRequestButton = ((System.Windows.Controls.Button)(this.FindName("CancelRequestButton")));
            this.RemoveFriendButton = ((System.Windows.Controls.Button)(this.FindName("RemoveFriendButton")));
            this.RecentGamesPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("RecentGamesPivotItem")));
            this.NoRecentGamesText = ((System.Windows.Controls.TextBlock)(this.FindName("NoRecentGamesText")));
            this.ComparePivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("ComparePivotItem")));
            this.CompareAchievementsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("CompareAchievementsScrollViewer")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
