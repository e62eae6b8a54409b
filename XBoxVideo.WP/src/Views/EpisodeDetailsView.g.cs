#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class EpisodeDetailsView : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal System.Windows.Controls.ScrollViewer EpisodeDetailsScrollViewer;
        
        internal System.Windows.Controls.Primitives.ToggleButton ToggleQuality;
        
        internal System.Windows.Controls.Button ButtonMyVideos;
        
        internal System.Windows.Controls.ProgressBar ResumeProgressBar;
        
        internal System.Windows.Documents.Run ReleaseDate;
        
        internal System.Windows.Controls.TextBlock DisplayDurationText;
        
        internal System.Windows.Controls.TextBlock GenreText;
        
        internal System.Windows.Controls.TextBlock ParentalRatingText;
        
        internal System.Windows.Controls.TextBlock StudioNameText;
        
        internal System.Windows.Controls.Button BuyButton;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/EpisodeDetailsView.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.EpisodeDetailsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("EpisodeDetailsScrollViewer")));
            this.ToggleQuality = ((System.Windows.Controls.Primitives.ToggleButton)(this.FindName("ToggleQuality")));
            this.ButtonMyVideos = ((System.Windows.Controls.Button)(this.FindName("ButtonMyVideos")));
            this.ResumeProgressBar = ((System.Windows.Controls.ProgressBar)(this.FindName("ResumeProgressBar")));
            this.ReleaseDate = ((System.Windows.Documents.Run)(this.FindName("ReleaseDate")));
            this.DisplayDurationText = ((System.Windows.Controls.TextBlock)(this.FindName("DisplayDurationText")));
            this.GenreText = ((System.Windows.Controls.TextBlock)(this.FindName("GenreText")));
            this.ParentalRatingText = ((System.Windows.Controls.TextBlock)(this.FindName("ParentalRatingText")));
            this.StudioNameText = ((System.Windows.Controls.TextBlock)(this.FindName("StudioNameText")));
            this.BuyButton = ((System.Windows.Controls.Button)(this.FindName("BuyButton")));
        }
    }
}

#pragma warning restore 1591
