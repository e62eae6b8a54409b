#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// AvatarOverlay
    /// </summary>
    public partial class AvatarOverlay : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.DrawingSurface DrawingSurface;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/AvatarOverlay.xaml", System.UriKind.Relative));
            this.DrawingSurface = ((System.Windows.Controls.DrawingSurface)(this.FindName("DrawingSurface")));
        }
    }
}

#pragma warning restore 1591
