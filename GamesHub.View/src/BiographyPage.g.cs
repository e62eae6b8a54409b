#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// BiographyPage
    /// </summary>
    public partial class BiographyPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBlock BiographyPageGamerTag;
        
        internal System.Windows.Controls.TextBlock BioPageTitle;
        
        internal System.Windows.Controls.TextBlock NameSectionTitle;
        
        internal System.Windows.Controls.TextBlock NameSectionContent;
        
        internal System.Windows.Controls.TextBlock MottoSectionTitle;
        
        internal System.Windows.Controls.TextBlock MottoSectionContent;
        
        internal System.Windows.Controls.TextBlock LocationSectionTitle;
        
        internal System.Windows.Controls.TextBlock LocationSectionContent;
        
        internal System.Windows.Controls.TextBlock BioSectionTitle;
        
        internal System.Windows.Controls.TextBlock BioSectionContent;
        
        internal System.Windows.Controls.Grid AppBarSpacer;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/BiographyPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.BiographyPageGamerTag = ((System.Windows.Controls.TextBlock)(this.FindName("BiographyPageGamerTag")));
            this.BioPageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("BioPageTitle")));
            this.NameSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("NameSectionTitle")));
            this.NameSectionContent = ((System.Windows.Controls.TextBlock)(this.FindName("NameSectionContent")));
            this.MottoSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("MottoSectionTitle")));
            this.MottoSectionContent = ((System.Windows.Controls.TextBlock)(this.FindName("MottoSectionContent")));
            this.LocationSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("LocationSectionTitle")));
            this.LocationSectionContent = ((System.Windows.Controls.TextBlock)(this.FindName("LocationSectionContent")));
            this.BioSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("BioSectionTitle")));
            this.BioSectionContent = ((System.Windows.Controls.TextBlock)(this.FindName("BioSectionContent")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
