#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// FriendsSummaryPage
    /// </summary>
    public partial class FriendsSummaryPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Pivot FriendsSummaryPivot;
        
        internal System.Windows.Controls.Grid MessagesAppBarSpacer;
        
        internal System.Windows.Controls.Grid FriendsAppBarSpacer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/FriendsSummaryPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.FriendsSummaryPivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("FriendsSummaryPivot")));
            this.MessagesAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("MessagesAppBarSpacer")));
            this.FriendsAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("FriendsAppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
