#pragma warning disable 1591

namespace DaldaVan.WP.Views {
    
    
    public partial class PurchaseOptionsPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.RadioButton StreamingRadioButton;
        
        internal System.Windows.Controls.RadioButton DownloadRadioButton;
        
        internal System.Windows.Controls.Button ContinueBuyButton;
        
        internal System.Windows.Controls.Button CancelBuyButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/DaldaVan/WP/Views/PurchaseOptionsPage.xaml", System.UriKind.Relative));
            this.StreamingRadioButton = ((System.Windows.Controls.RadioButton)(this.FindName("StreamingRadioButton")));
            this.DownloadRadioButton = ((System.Windows.Controls.RadioButton)(this.FindName("DownloadRadioButton")));
            this.ContinueBuyButton = ((System.Windows.Controls.Button)(this.FindName("ContinueBuyButton")));
            this.CancelBuyButton = ((System.Windows.Controls.Button)(this.FindName("CancelBuyButton")));
        }
    }
}

#pragma warning restore 1591
