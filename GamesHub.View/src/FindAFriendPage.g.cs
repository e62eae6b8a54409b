#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// FindAFriendPage
    /// </summary>
    public partial class FindAFriendPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.StackPanel LayoutRoot;
        
        internal System.Windows.Controls.TextBlock PageTitle;
        
        internal System.Windows.Controls.TextBlock Instructions;
        
        internal GamesHub.View.ImmediateUpdateTextBox GamerTagBox;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/FindAFriendPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.StackPanel)(this.FindName("LayoutRoot")));
            this.PageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PageTitle")));
            this.Instructions = ((System.Windows.Controls.TextBlock)(this.FindName("Instructions")));
            this.GamerTagBox = ((GamesHub.View.ImmediateUpdateTextBox)(this.FindName("GamerTagBox")));
        }
    }
}

#pragma warning restore 1591
