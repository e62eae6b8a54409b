#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// ExtendedGameInfo
    /// </summary>
    public partial class ExtendedGameInfo : System.Windows.Controls.UserControl {
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/ExtendedGameInfo.xaml", System.UriKind.Relative));
        }
    }
}

#pragma warning restore 1591
