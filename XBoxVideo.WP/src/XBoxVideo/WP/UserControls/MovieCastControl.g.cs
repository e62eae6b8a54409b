#pragma warning disable 1591

namespace XBoxVideo.WP.UserControls {
    
    
    public partial class MovieCastControl : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.ScrollViewer CastScrollViewer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/XBoxVideo/WP/UserControls/MovieCastControl.xaml", System.UriKind.Relative));
            this.CastScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("CastScrollViewer")));
        }
    }
}

#pragma warning restore 1591
