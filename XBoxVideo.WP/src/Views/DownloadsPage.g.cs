#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class DownloadsPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.Grid CancelDownloadsGrid;
        
        internal Microsoft.Phone.Controls.LongListSelector DownloadsLongListSelector;
        
        internal System.Windows.Controls.Grid DownloadsCompletedGrid;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/DownloadsPage.xaml", System.UriKind.Relative));
            this.CancelDownloadsGrid = ((System.Windows.Controls.Grid)(this.FindName("CancelDownloadsGrid")));
            this.DownloadsLongListSelector = ((Microsoft.Phone.Controls.LongListSelector)(this.FindName("DownloadsLongListSelector")));
            this.DownloadsCompletedGrid = ((System.Windows.Controls.Grid)(this.FindName("DownloadsCompletedGrid")));
        }
    }
}

#pragma warning restore 1591
