#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class PurchaseHistoryPage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal Microsoft.Phone.Controls.Pivot MovieStorePivot;
        
        internal Microsoft.Phone.Controls.PivotItem pivotItemMovie;
        
        internal System.Windows.Controls.StackPanel NoContentPanel1;
        
        internal Microsoft.Phone.Controls.PivotItem pivotItemTV;
        
        internal System.Windows.Controls.StackPanel NoContentPanel2;
        
        internal Microsoft.Phone.Controls.PivotItem pivotItemLocal;
        
        internal XBoxVideo.WP.UserControls.PersonalVideosControl PersonalVideolist;
        
        internal System.Windows.Controls.Grid SignInGridRoot;
        
        internal System.Windows.Controls.Grid SignInGrid;
        
        internal System.Windows.Controls.TextBlock EmptyCollectionText;
        
        internal XBoxVideo.WP.Controls.CustomPopupControl SortOptionDisplayControl;
        
        internal System.Windows.Controls.ListBox FilterListBox;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/PurchaseHistoryPage.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.MovieStorePivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("MovieStorePivot")));
            this.pivotItemMovie = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("pivotItemMovie")));
            this.NoContentPanel1 = ((System.Windows.Controls.StackPanel)(this.FindName("NoContentPanel1")));
            this.pivotItemTV = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("pivotItemTV")));
            this.NoContentPanel2 = ((System.Windows.Controls.StackPanel)(this.FindName("NoContentPanel2")));
            this.pivotItemLocal = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("pivotItemLocal")));
            this.PersonalVideolist = ((XBoxVideo.WP.UserControls.PersonalVideosControl)(this.FindName("PersonalVideolist")));
            this.SignInGridRoot = ((System.Windows.Controls.Grid)(this.FindName("SignInGridRoot")));
            this.SignInGrid = ((System.Windows.Controls.Grid)(this.FindName("SignInGrid")));
            this.EmptyCollectionText = ((System.Windows.Controls.TextBlock)(this.FindName("EmptyCollectionText")));
            this.SortOptionDisplayControl = ((XBoxVideo.WP.Controls.CustomPopupControl)(this.FindName("SortOptionDisplayControl")));
            this.FilterListBox = ((System.Windows.Controls.ListBox)(this.FindName("FilterListBox")));
        }
    }
}

#pragma warning restore 1591
