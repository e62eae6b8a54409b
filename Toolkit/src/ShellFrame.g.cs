#pragma warning disable 1591

namespace Toolkit {
    
    
    /// <summary>
    /// ShellFrame
    /// </summary>
    internal partial class ShellFrame : Microsoft.Phone.Controls.PhoneApplicationFrame {
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/Toolkit;component/ShellFrame.xaml", System.UriKind.Relative));
        }
    }
}

#pragma warning restore 1591
