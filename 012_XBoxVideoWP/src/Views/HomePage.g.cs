#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class HomePage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal Microsoft.Phone.Controls.Panorama MainPano;
        
        internal System.Windows.Controls.ScrollViewer HomeCollectionScrollViewer;
        
        internal System.Windows.Controls.ListBox PersonalVideolist;
        
        internal System.Windows.Controls.ScrollViewer SpotlightScrollViewer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/HomePage.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.MainPano = ((Microsoft.Phone.Controls.Panorama)(this.FindName("MainPano")));
            this.HomeCollectionScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("HomeCollectionScrollViewer")));
            this.PersonalVideolist = ((System.Windows.Controls.ListBox)(this.FindName("PersonalVideolist")));
            this.SpotlightScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("SpotlightScrollViewer")));
        }
    }
}

#pragma warning restore 1591
