#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class AccountInfoPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.Button ButtonSignInOut;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/AccountInfoPage.xaml", System.UriKind.Relative));
            this.ButtonSignInOut = ((System.Windows.Controls.Button)(this.FindName("ButtonSignInOut")));
        }
    }
}

#pragma warning restore 1591
