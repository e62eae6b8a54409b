#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// ImmediateUpdateTextBox
    /// </summary>
    public partial class ImmediateUpdateTextBox : System.Windows.Controls.UserControl {
        
        internal System.Windows.Controls.TextBox ContentTextBox;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/ImmediateUpdateTextBox.xaml", System.UriKind.Relative));
            this.ContentTextBox = ((System.Windows.Controls.TextBox)(this.FindName("ContentTextBox")));
        }
    }
}

#pragma warning restore 1591
