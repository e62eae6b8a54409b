#pragma warning disable 1591

namespace Toolkit {
    
    
    /// <summary>
    /// OAuthPane
    /// </summary>
    public partial class OAuthPane : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.WebBrowser WebView;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Toolkit;component/OAuthPane.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.WebView = ((Microsoft.Phone.Controls.WebBrowser)(this.FindName("WebView")));
        }
    }
}

#pragma warning restore 1591
