#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// RadialProgressBar
    /// </summary>
    public partial class RadialProgressBar : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.Canvas RootCanvas;
        
        internal System.Windows.Shapes.Ellipse BackgroundArc;
        
        internal System.Windows.Shapes.Path ForegroundPath;
        
        internal System.Windows.Media.PathFigure ForegroundStart;
        
        internal System.Windows.Media.ArcSegment ForegroundArc;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/RadialProgressBar.xaml", System.UriKind.Relative));
            this.RootCanvas = ((System.Windows.Controls.Canvas)(this.FindName("RootCanvas")));
            this.BackgroundArc = ((System.Windows.Shapes.Ellipse)(this.FindName("BackgroundArc")));
            this.ForegroundPath = ((System.Windows.Shapes.Path)(this.FindName("ForegroundPath")));
            this.ForegroundStart = ((System.Windows.Media.PathFigure)(this.FindName("ForegroundStart")));
            this.ForegroundArc = ((System.Windows.Media.ArcSegment)(this.FindName("ForegroundArc")));
        }
    }
}

#pragma warning restore 1591
