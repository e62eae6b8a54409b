#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// GameInvitationDetailsPage
    /// </summary>
    public partial class GameInvitationDetailsPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.Button SenderGamerTagButton;
        
        internal System.Windows.Controls.TextBlock SenderGamerTag;
        
        internal System.Windows.Shapes.Path WhiteTriangleImage;
        
        internal System.Windows.Controls.TextBlock MessageTextBlock;
        
        internal System.Windows.Controls.TextBlock SendDateTextBlock;
        
        internal System.Windows.Controls.Image AchievementImage;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/GameInvitationDetailsPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.SenderGamerTagButton = ((System.Windows.Controls.Button)(this.FindName("SenderGamerTagButton")));
            this.SenderGamerTag = ((System.Windows.Controls.TextBlock)(this.FindName("SenderGamerTag")));
            this.WhiteTriangleImage = ((System.Windows.Shapes.Path)(this.FindName("WhiteTriangleImage")));
            this.MessageTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("MessageTextBlock")));
            this.SendDateTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("SendDateTextBlock")));
            this.AchievementImage = ((System.Windows.Controls.Image)(this.FindName("AchievementImage")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
