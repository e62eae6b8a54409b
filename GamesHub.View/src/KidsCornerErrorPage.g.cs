#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// KidsCornerErrorPage
    /// </summary>
    public partial class KidsCornerErrorPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.StackPanel ErrorTitle;
        
        internal System.Windows.Controls.Grid ContentPanel;
        
        internal System.Windows.Controls.TextBlock ErrorExplanation;
        
        internal System.Windows.Controls.Button CloseAppButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/KidsCornerErrorPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.ErrorTitle = ((System.Windows.Controls.StackPanel)(this.FindName("ErrorTitle")));
            this.ContentPanel = ((System.Windows.Controls.Grid)(this.FindName("ContentPanel")));
            this.ErrorExplanation = ((System.Windows.Controls.TextBlock)(this.FindName("ErrorExplanation")));
            this.CloseAppButton = ((System.Windows.Controls.Button)(this.FindName("CloseAppButton")));
        }
    }
}

#pragma warning restore 1591
