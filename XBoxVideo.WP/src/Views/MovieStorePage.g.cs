#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class MovieStorePage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal Microsoft.Phone.Controls.Pivot MovieStorePivot;
        
        internal Microsoft.Phone.Controls.PivotItem NewPivotItem;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl NewReleasesVideoListingControl;
        
        internal Microsoft.Phone.Controls.PivotItem FeaturedPivotItem;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl FeaturedVideoListingControl;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl TopSellingVideoListingControl;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl TopRentalsVideoListingControl;
        
        internal XBoxVideo.WP.UserControls.VideoListingControl TopRatedVideoListingControl;
        
        internal XBoxVideo.WP.Controls.CustomPopupControl GenrePopupControl;
        
        internal XBoxVideo.WP.UserControls.ItemsListingControl GenresListControl;
        
        internal XBoxVideo.WP.Controls.CustomPopupControl StudioPopupControl;
        
        internal XBoxVideo.WP.UserControls.ItemsListingControl StudiosListControl;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/MovieStorePage.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.MovieStorePivot = ((Microsoft.Phone.Controls.Pivot)(this.FindName("MovieStorePivot")));
            this.NewPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("NewPivotItem")));
            this.NewReleasesVideoListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("NewReleasesVideoListingControl")));
            this.FeaturedPivotItem = ((Microsoft.Phone.Controls.PivotItem)(this.FindName("FeaturedPivotItem")));
            this.FeaturedVideoListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("FeaturedVideoListingControl")));
            this.TopSellingVideoListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("TopSellingVideoListingControl")));
            this.TopRentalsVideoListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("TopRentalsVideoListingControl")));
            this.TopRatedVideoListingControl = ((XBoxVideo.WP.UserControls.VideoListingControl)(this.FindName("TopRatedVideoListingControl")));
            this.GenrePopupControl = ((XBoxVideo.WP.Controls.CustomPopupControl)(this.FindName("GenrePopupControl")));
            this.GenresListControl = ((XBoxVideo.WP.UserControls.ItemsListingControl)(this.FindName("GenresListControl")));
            this.StudioPopupControl = ((XBoxVideo.WP.Controls.CustomPopupControl)(this.FindName("StudioPopupControl")));
            this.StudiosListControl = ((XBoxVideo.WP.UserControls.ItemsListingControl)(this.FindName("StudiosListControl")));
        }
    }
}

#pragma warning restore 1591
