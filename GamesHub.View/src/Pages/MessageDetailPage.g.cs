#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// MessageDetailPage
    /// </summary>
    public partial class MessageDetailPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState PageEnterState;
        
        internal System.Windows.VisualState DefaultState;
        
        internal System.Windows.Controls.TextBlock MessageDetailPageTitle;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/MessageDetailPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.PageEnterState = ((System.Windows.VisualState)(this.FindName("PageEnterState")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.MessageDetailPageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("MessageDetailPageTitle")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
