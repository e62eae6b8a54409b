#pragma warning disable 1591

namespace Toolkit {
    
    
    /// <summary>
    /// FlyoutHost
    /// </summary>
    public partial class FlyoutHost : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.Grid MaskGrid;
        
        internal System.Windows.Controls.Border FlyoutBorder;
        
        internal System.Windows.Controls.ContentControl FlyoutContainer;
        
        internal System.Windows.Shapes.Polygon Glyph;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Toolkit;component/FlyoutHost.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.MaskGrid = ((System.Windows.Controls.Grid)(this.FindName("MaskGrid")));
            this.FlyoutBorder = ((System.Windows.Controls.Border)(this.FindName("FlyoutBorder")));
            this.FlyoutContainer = ((System.Windows.Controls.ContentControl)(this.FindName("FlyoutContainer")));
            this.Glyph = ((System.Windows.Shapes.Polygon)(this.FindName("Glyph")));
        }
    }
}

#pragma warning restore 1591
