#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// TOUPage
    /// </summary>
    public partial class TOUPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.StackPanel LayoutRoot;
        
        internal System.Windows.Controls.TextBlock TOUText;
        
        internal System.Windows.Controls.Button TermsOfUseButton;
        
        internal System.Windows.Controls.Button PrivacyStatementButton;
        
        internal System.Windows.Controls.TextBlock AcceptText;
        
        internal System.Windows.Controls.Button AcceptButton;
        
        internal System.Windows.Controls.Button CancelButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/TOUPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.StackPanel)(this.FindName("LayoutRoot")));
            this.TOUText = ((System.Windows.Controls.TextBlock)(this.FindName("TOUText")));
            this.TermsOfUseButton = ((System.Windows.Controls.Button)(this.FindName("TermsOfUseButton")));
            this.PrivacyStatementButton = ((System.Windows.Controls.Button)(this.FindName("PrivacyStatementButton")));
            this.AcceptText = ((System.Windows.Controls.TextBlock)(this.FindName("AcceptText")));
            this.AcceptButton = ((System.Windows.Controls.Button)(this.FindName("AcceptButton")));
            this.CancelButton = ((System.Windows.Controls.Button)(this.FindName("CancelButton")));
        }
    }
}

#pragma warning restore 1591
