#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class RedeemCodePage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.TextBox RedeemCodeTextBox;
        
        internal System.Windows.Controls.Button RedeemButton;
        
        internal System.Windows.Controls.TextBlock ErrorTextBlock;
        
        internal System.Windows.Controls.TextBlock OfferNameTextBlock;
        
        internal System.Windows.Controls.Button TermsOfUseButton;
        
        internal System.Windows.Controls.StackPanel RedeemSuccessPanel;
        
        internal System.Windows.Controls.Button ViewDetailsButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/RedeemCodePage.xaml", System.UriKind.Relative));
            this.RedeemCodeTextBox = ((System.Windows.Controls.TextBox)(this.FindName("RedeemCodeTextBox")));
            this.RedeemButton = ((System.Windows.Controls.Button)(this.FindName("RedeemButton")));
            this.ErrorTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("ErrorTextBlock")));
            this.OfferNameTextBlock = ((System.Windows.Controls.TextBlock)(this.FindName("OfferNameTextBlock")));
            this.TermsOfUseButton = ((System.Windows.Controls.Button)(this.FindName("TermsOfUseButton")));
            this.RedeemSuccessPanel = ((System.Windows.Controls.StackPanel)(this.FindName("RedeemSuccessPanel")));
            this.ViewDetailsButton = ((System.Windows.Controls.Button)(this.FindName("ViewDetailsButton")));
        }
    }
}

#pragma warning restore 1591
