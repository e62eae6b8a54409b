#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// GameInvitationSendPage
    /// </summary>
    public partial class GameInvitationSendPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.ScrollViewer LayoutRoot;
        
        internal System.Windows.Controls.TextBlock SendMessageToText;
        
        internal GamesHub.View.WatermarkedTextBox RecipientNameTextBox;
        
        internal System.Windows.Controls.Button AddRecipientButton;
        
        internal System.Windows.Controls.TextBlock PlusIcon;
        
        internal System.Windows.Shapes.Path WhiteTriangleImage;
        
        internal System.Windows.Controls.TextBox InviteTextTextBox;
        
        internal System.Windows.Controls.Image GameImage;
        
        internal System.Windows.Controls.Grid AppBarSpacer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/GameInvitationSendPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.ScrollViewer)(this.FindName("LayoutRoot")));
            this.SendMessageToText = ((System.Windows.Controls.TextBlock)(this.FindName("SendMessageToText")));
            this.RecipientNameTextBox = ((GamesHub.View.WatermarkedTextBox)(this.FindName("RecipientNameTextBox")));
            this.AddRecipientButton = ((System.Windows.Controls.Button)(this.FindName("AddRecipientButton")));
            this.PlusIcon = ((System.Windows.Controls.TextBlock)(this.FindName("PlusIcon")));
            this.WhiteTriangleImage = ((System.Windows.Shapes.Path)(this.FindName("WhiteTriangleImage")));
            this.InviteTextTextBox = ((System.Windows.Controls.TextBox)(this.FindName("InviteTextTextBox")));
            this.GameImage = ((System.Windows.Controls.Image)(this.FindName("GameImage")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
        }
    }
}

#pragma warning restore 1591
