#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class MovieDetailsPage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal Microsoft.Phone.Controls.Pivot MainPivot;
        
        internal System.Windows.Controls.ScrollViewer DetailsScrollViewer;
        
        internal System.Windows.Controls.Primitives.ToggleButton ToggleQuality;
        
        internal System.Windows.Controls.Button BuyButton;
        
        internal System.Windows.Controls.Button RentButton;
        
        internal Microsoft.Phone.Controls.PivotItem ReviewsPivotItem;
        
        internal XBoxVideo.WP.UserControls.MovieReviewsControl ReviewsControl;
        
        internal Microsoft.Phone.Controls.PivotItem CastPivotItem;
        
        internal XBoxVideo.WP.UserControls.MovieCastControl MovieCastControl;
        
        internal Microsoft.Phone.Controls.PivotItem RelatedVideosPivotItem;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl RelatedVideosListingControl;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/MovieDetailsPage.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.MainPivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("MainPivot")));
            this.DetailsScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("DetailsScrollViewer")));
            this.ToggleQuality = ((System.Windows.Controls.Primitives.ToggleButton)(this.FindName("ToggleQuality")));
            this.BuyButton = ((System.Windows.Controls.Button)(this.FindName("BuyButton")));
            this.RentButton = ((System.Windows.Controls.Button)(this.FindName("RentButton")));
            this.ReviewsPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("ReviewsPivotItem")));
            this.ReviewsControl = ((XBoxVideo.WP.UserControls.MovieReviewsControl)(this.FindName("ReviewsControl")));
            this.CastPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("CastPivotItem")));
            this.MovieCastControl = ((XBoxVideo.WP.UserControls.MovieCastControl)(this.FindName("MovieCastControl")));
            this.RelatedVideosPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("RelatedVideosPivotItem")));
            this.RelatedVideosListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("RelatedVideosListingControl")));
        }
    }
}

#pragma warning restore 1591
