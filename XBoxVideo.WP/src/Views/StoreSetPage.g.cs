#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class StoreSetPage : BrataLio.BaseUI.BaseUserControl {
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/StoreSetPage.xaml", System.UriKind.Relative));
        }
    }
}

#pragma warning restore 1591
