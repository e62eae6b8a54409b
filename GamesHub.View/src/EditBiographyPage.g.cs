#pragma warning disable 1591

namespace GamesHub.View {
    
    
    /// <summary>
    /// EditBiographyPage
    /// </summary>
    public partial class EditBiographyPage : GamesHub.View.PageBase {
        
        internal System.Windows.Controls.Grid LayoutRoot;
        
        internal System.Windows.Controls.TextBlock EditBiographyPageGamerTag;
        
        internal System.Windows.Controls.TextBlock EditBioPageTitle;
        
        internal System.Windows.Controls.TextBlock NameSectionTitle;
        
        internal System.Windows.Controls.TextBox NameSectionContent;
        
        internal System.Windows.Controls.TextBlock NameSectionCharacterCount;
        
        internal System.Windows.Controls.TextBlock MottoSectionTitle;
        
        internal System.Windows.Controls.TextBox MottoSectionContent;
        
        internal System.Windows.Controls.TextBlock MottoSectionCharacterCount;
        
        internal System.Windows.Controls.TextBlock LocationSectionTitle;
        
        internal System.Windows.Controls.TextBox LocationSectionContent;
        
        internal System.Windows.Controls.TextBlock LocationSectionCharacterCount;
        
        internal System.Windows.Controls.TextBlock BioSectionTitle;
        
        internal System.Windows.Controls.TextBox BioSectionContent;
        
        internal System.Windows.Controls.TextBlock BioSectionCharacterCount;
        
        internal System.Windows.Controls.TextBlock ChangeGamertagSectionTitle;
        
        internal System.Windows.Controls.TextBlock ChangeGamertagSectionDescription;
        
        internal System.Windows.Controls.TextBlock MicrosoftAccountSectionTitle;
        
        internal System.Windows.Controls.TextBlock MicrosoftAccountSectionDescription;
        
        internal System.Windows.Controls.TextBlock PrivacySettingsSectionTitle;
        
        internal System.Windows.Controls.TextBlock PrivacySettingsSectionDescription;
        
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
            System.Windows.Application.LoadComponent(this, new System.Uri("/GamesHub.View;component/Pages/EditBiographyPage.xaml", System.UriKind.Relative));
            this.LayoutRoot = ((System.Windows.Controls.Grid)(this.FindName("LayoutRoot")));
            this.EditBiographyPageGamerTag = ((System.Windows.Controls.TextBlock)(this.FindName("EditBiographyPageGamerTag")));
            this.EditBioPageTitle = ((System.Windows.Controls.TextBlock)(this.FindName("EditBioPageTitle")));
            this.NameSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("NameSectionTitle")));
            this.NameSectionContent = ((System.Windows.Controls.TextBox)(this.FindName("NameSectionContent")));
            this.NameSectionCharacterCount = ((System.Windows.Controls.TextBlock)(this.FindName("NameSectionCharacterCount")));
            this.MottoSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("MottoSectionTitle")));
            this.MottoSectionContent = ((System.Windows.Controls.TextBox)(this.FindName("MottoSectionContent")));
            this.MottoSectionCharacterCount = ((System.Windows.Controls.TextBlock)(this.FindName("MottoSectionCharacterCount")));
            this.LocationSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("LocationSectionTitle")));
            this.LocationSectionContent = ((System.Windows.Controls.TextBox)(this.FindName("LocationSectionContent")));
            this.LocationSectionCharacterCount = ((System.Windows.Controls.TextBlock)(this.FindName("LocationSectionCharacterCount")));
            this.BioSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("BioSectionTitle")));
            this.BioSectionContent = ((System.Windows.Controls.TextBox)(this.FindName("BioSectionContent")));
            this.BioSectionCharacterCount = ((System.Windows.Controls.TextBlock)(this.FindName("BioSectionCharacterCount")));
            this.ChangeGamertagSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("ChangeGamertagSectionTitle")));
            this.ChangeGamertagSectionDescription = ((System.Windows.Controls.TextBlock)(this.FindName("ChangeGamertagSectionDescription")));
            this.MicrosoftAccountSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("MicrosoftAccountSectionTitle")));
            this.MicrosoftAccountSectionDescription = ((System.Windows.Controls.TextBlock)(this.FindName("MicrosoftAccountSectionDescription")));
            this.PrivacySettingsSectionTitle = ((System.Windows.Controls.TextBlock)(this.FindName("PrivacySettingsSectionTitle")));
            this.PrivacySettingsSectionDescription = ((System.Windows.Controls.TextBlock)(this.FindName("PrivacySettingsSectionDescription")));
            this.AppBarSpacer = ((System.Windows.Controls.Grid)(this.FindName("AppBarSpacer")));
        }
    }
}

#pragma warning restore 1591
