#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// RecipientListPage
    /// </summary>
    public partial class RecipientListPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBlock ChooseFriendMessage;
        
        internal System.Windows.Controls.TextBlock PendingSectionTitle;
        
        internal System.Windows.Controls.TextBlock RequestedSectionTitle;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/RecipientListPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.ChooseFriendMessage = ((System.Windows.Controls.TextBlock)(this.FindName("ChooseFriendMessage")));
            this.PendingSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PendingSectionTitle")));
            this.RequestedSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("RequestedSectionTitle")));
        }
    }
}

#pragma warning restore 1591
