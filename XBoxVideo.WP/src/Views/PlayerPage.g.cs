#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class PlayerPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.Grid RootGrid;
        
        internal System.Windows.Controls.Button InfoButton;
        
        internal System.Windows.Controls.Grid MoreGrid;
        
        internal System.Windows.Controls.StackPanel MorePanel;
        
        internal System.Windows.Controls.StackPanel SubtitlePanel;
        
        internal System.Windows.Controls.ListBox SubtitleLB;
        
        internal System.Windows.Controls.StackPanel RepeatPanel;
        
        internal System.Windows.Controls.ListBox RepeatLB;
        
        internal System.Windows.Controls.Grid CaptionSettingsPanel;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/PlayerPage.xaml", System.UriKind.Relative));
            this.RootGrid = ((System.Windows.Controls.Grid)(this.FindName("RootGrid")));
            this.InfoButton = ((System.Windows.Controls.Button)(this.FindName("InfoButton")));
            this.MoreGrid = ((System.Windows.Controls.Grid)(this.FindName("MoreGrid")));
            this.MorePanel = ((System.Windows.Controls.StackPanel)(this.FindName("MorePanel")));
            this.SubtitlePanel = ((System.Windows.Controls.StackPanel)(this.FindName("SubtitlePanel")));
            this.SubtitleLB = ((System.Windows.Controls.ListBox)(this.FindName("SubtitleLB")));
            this.RepeatPanel = ((System.Windows.Controls.StackPanel)(this.FindName("RepeatPanel")));
            this.RepeatLB = ((System.Windows.Controls.ListBox)(this.FindName("RepeatLB")));
            this.CaptionSettingsPanel = ((System.Windows.Controls.Grid)(this.FindName("CaptionSettingsPanel")));
        }
    }
}

#pragma warning restore 1591
