#pragma warning disable 1591

namespace XBoxVideo.WP.UserControls {
    
    
    public partial class MovieReviewsControl : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.ScrollViewer ReviewScrollViewer;
        
        internal System.Windows.Controls.StackPanel TomatoMeterPanel;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/XBoxVideo/WP/UserControls/MovieReviewsControl.xaml", System.UriKind.Relative));
            this.ReviewScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("ReviewScrollViewer")));
            this.TomatoMeterPanel = ((System.Windows.Controls.StackPanel)(this.FindName("TomatoMeterPanel")));
        }
    }
}

#pragma warning restore 1591
