#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class PurchasePage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Controls.WebBrowser BrowserControl;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/PurchasePage.xaml", System.UriKind.Relative));
            this.BrowserControl = ((Microsoft.Phone.Controls.WebBrowser)(this.FindName("BrowserControl")));
        }
    }
}

#pragma warning restore 1591
