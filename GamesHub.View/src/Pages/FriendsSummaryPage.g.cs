#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// FriendsSummaryPage
    /// </summary>
    public partial class FriendsSummaryPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Pivot FriendsSummaryPivot;
        
        internal Microsoft.Phone.Controls.PivotItem MessagesPivotItem;
        
        internal System.Windows.Controls.TextBlock NoMessagesText;
        
        internal System.Windows.Controls.Grid MessagesAppBarSpacer;
        
        internal Microsoft.Phone.Controls.PivotItem FriendsPivotItem;
        
        internal System.Windows.Controls.TextBlock NoFriendsText;
        
        internal System.Windows.Controls.TextBlock OnlineSectionTitle;
        
        internal System.Windows.Controls.TextBlock OfflineSectionTitle;
        
        internal System.Windows.Controls.TextBlock PendingSectionTitle;
        
        internal System.Windows.Controls.TextBlock RequestsSectionTitle;
        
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
            this.MessagesPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("MessagesPivotItem")));
            this.NoMessagesText = ((System.Windows.Controls.TextBlock)(this.FindName("NoMessagesText")));
            this.MessagesAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("MessagesAppBarSpacer")));
            this.FriendsPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("FriendsPivotItem")));
            this.NoFriendsText = ((System.Windows.Controls.TextBlock)(this.FindName("NoFriendsText")));
            this.OnlineSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("OnlineSectionTitle")));
            this.OfflineSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("OfflineSectionTitle")));
            this.PendingSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PendingSectionTitle")));
            this.RequestsSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("RequestsSectionTitle")));
            this.FriendsAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("FriendsAppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
