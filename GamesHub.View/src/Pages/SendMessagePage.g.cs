#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// SendMessagePage
    /// </summary>
    public partial class SendMessagePage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.VisualStateGroup VisualStateGroup;
        
        internal System.Windows.VisualState DefaultState;
        
        internal System.Windows.VisualState SendMessageState;
        
        internal System.Windows.Controls.TextBlock SendMessageToText;
        
        internal System.Windows.Controls.TextBox RecipientNameTextBox;
        
        internal System.Windows.Controls.Button AddRecipientButton;
        
        internal System.Windows.Controls.ScrollViewer MessageTextScrollViewer;
        
        internal System.Windows.Controls.TextBox MessageTextBox;
        
        internal System.Windows.Controls.TextBlock CharacterCountText;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/SendMessagePage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.VisualStateGroup = ((System.Windows.VisualStateGroup)(this.FindName("VisualStateGroup")));
            this.DefaultState = ((System.Windows.VisualState)(this.FindName("DefaultState")));
            this.SendMessageState = ((System.Windows.VisualState)(this.FindName("SendMessageState")));
            this.SendMessageToText = ((System.Windows.Controls.TextBlock)(this.FindName("SendMessageToText")));
            this.RecipientNameTextBox = ((System.Windows.Controls.TextBox)(this.FindName("RecipientNameTextBox")));
            this.AddRecipientButton = ((System.Windows.Controls.Button)(this.FindName("AddRecipientButton")));
            this.MessageTextScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("MessageTextScrollViewer")));
            this.MessageTextBox = ((System.Windows.Controls.TextBox)(this.FindName("MessageTextBox")));
            this.CharacterCountText = ((System.Windows.Controls.TextBlock)(this.FindName("CharacterCountText")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
