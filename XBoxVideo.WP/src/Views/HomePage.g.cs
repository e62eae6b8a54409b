#pragma warning disable 1591

namespace XBoxVideo.WP.Views {
    
    
    public partial class HomePage : BrataLio.BaseUI.BaseUserControl {
        
        internal Microsoft.Phone.Shell.ApplicationBar appBar;
        
        internal Microsoft.Phone.Controls.Panorama MainPano;
        
        internal System.Windows.Controls.ScrollViewer HomeCollectionScrollViewer;
        
        internal System.Windows.Controls.Button SignInButton;
        
        internal System.Windows.Controls.Button CollectionButton;
        
        internal System.Windows.Controls.ListBox PersonalVideolist;
        
        internal System.Windows.Controls.Button TVStoreButton;
        
        internal System.Windows.Controls.Button MovieStoreButton;
        
        internal System.Windows.Controls.ScrollViewer SpotlightScrollViewer;
        
        internal System.Windows.Controls.StackPanel SearchPanel;
        
        internal System.Windows.Controls.TextBox SearchBox;
        
        internal System.Windows.Controls.Button SearchSubmitButton;
        
        internal System.Windows.Controls.ListBox SuggestionsList;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/XBoxVideo.WP;component/Views/HomePage.xaml", System.UriKind.Relative));
            this.appBar = ((Microsoft.Phone.Shell.ApplicationBar)(this.FindName("appBar")));
            this.MainPano = ((Microsoft.Phone.Controls.Panorama)(this.FindName("MainPano")));
            this.HomeCollectionScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("HomeCollectionScrollViewer")));
            this.SignInButton = ((System.Windows.Controls.Button)(this.FindName("SignInButton")));
            this.CollectionButton = ((System.Windows.Controls.Button)(this.FindName("CollectionButton")));
            this.PersonalVideolist = ((System.Windows.Controls.ListBox)(this.FindName("PersonalVideolist")));
            this.TVStoreButton = ((System.Windows.Controls.Button)(this.FindName("TVStoreButton")));
            this.MovieStoreButton = ((System.Windows.Controls.Button)(this.FindName("MovieStoreButton")));
            this.SpotlightScrollViewer = ((System.Windows.Controls.ScrollViewer)(this.FindName("SpotlightScrollViewer")));
            this.SearchPanel = ((System.Windows.Controls.StackPanel)(this.FindName("SearchPanel")));
            this.SearchBox = ((System.Windows.Controls.TextBox)(this.FindName("SearchBox")));
            this.SearchSubmitButton = ((System.Windows.Controls.Button)(this.FindName("SearchSubmitButton")));
            this.SuggestionsList = ((System.Windows.Controls.ListBox)(this.FindName("SuggestionsList")));
        }
    }
}

#pragma warning restore 1591
