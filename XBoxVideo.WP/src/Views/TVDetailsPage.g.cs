#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class TVDetailsPage : BrataLio.BaseUI.BaseUserControl {
        
        internal System.Windows.Controls.ListBox SeasonsList;
        
        internal Microsoft.Phone.Controls.LongListSelector EpisodesList;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/TVDetailsPage.xaml", System.UriKind.Relative));
            this.SeasonsList = ((System.Windows.Controls.ListBox)(this.FindName("SeasonsList")));
            this.EpisodesList = ((Microsoft.Phone.Controls.LongListSelector)(this.FindName("EpisodesList")));
        }
    }
}

#pragma warning restore 1591
