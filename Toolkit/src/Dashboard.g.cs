#pragma warning disable 1591

namespace Toolkit {
    
    
    /// <summary>
    /// Dashboard
    /// </summary>
    public partial class Dashboard : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.CheckBox HitTestCheckbox;
        
        internal System.Windows.Controls.ContentControl ContentHost;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Toolkit;component/Dashboard.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.HitTestCheckbox = ((System.Windows.Controls.CheckBox)(this.FindName("HitTestCheckbox")));
            this.ContentHost = ((System.Windows.Controls.ContentControl)(this.FindName("ContentHost")));
        }
    }
}

#pragma warning restore 1591
