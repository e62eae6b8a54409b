#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// BlockingWaitOverlay
    /// </summary>
    public partial class BlockingWaitOverlay : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBlock TextBlock;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/BlockingWaitOverlay.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.TextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("TextBlock")));
        }
    }
}

#pragma warning restore 1591
