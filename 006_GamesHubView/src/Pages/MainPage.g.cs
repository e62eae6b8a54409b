#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// MainPage
    /// </summary>
    public partial class MainPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal Microsoft.Phone.Controls.Panorama MainPagePanorama;
        
        internal System.Windows.Controls.Grid CollectionAppBarSpacer;
        
        internal GamesHub.View.AvatarOverlay Avatar;
        
        internal System.Windows.Controls.Grid NotificationsPaneAppBarSpacer;
        
        internal System.Windows.Controls.Grid SpotlightAppBarSpacer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/MainPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.MainPagePanorama = ((Microsoft.Phone.Controls.Panorama)(this.FindName("MainPagePanorama")));
            this.CollectionAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("CollectionAppBarSpacer")));
            this.Avatar = ((GamesHub.View.AvatarOverlay)(this.FindName("Avatar")));
            this.NotificationsPaneAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("NotificationsPaneAppBarSpacer")));
            this.SpotlightAppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("SpotlightAppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
