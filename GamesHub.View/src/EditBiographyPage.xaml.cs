/*
 * Code-behind for a page that edits a gamer's name, motto, location and biography. The constructor
 * fills each section title from localized resources and binds the gamertag element to the view
 * model's static Gamer. SetUpApplicationBar adds Save and Cancel buttons that call the view model
 * and are given its SaveEnabled and CancelEnabled properties. Each text box's TextChanged handler
 * pushes its text into its binding source at once, so the view model holds every edit as it is
 * typed.
 */
using System;
using System.Windows;

using System.Windows.Controls;
using Microsoft.Phone.Controls;

using GamesHub.Resource;
using GamesHub.ViewModel;
using Toolkit.Common;

namespace GamesHub.View
{
    public partial class EditBiographyPage : PageBase
    {      
        public EditBiographyPage()
            : base(false, false)
        {
            // Must run before any named element below is touched, because those fields stay null
            // until the XAML has loaded.
            InitializeComponent();
            // The view model's Gamer is static, which a binding path cannot reach, so the title binds to the gamer itself.
            this.EditBiographyPageGamerTag.DataContext = EditBiographyPageViewModel.Gamer;
            this.EditBioPageTitle.Text = Resource.Resource.EditBiographyPage_EditBiographyPageTitle;
            this.NameSectionTitle.Text = Resource.Resource.BioPage_NameSectionTitle;
            this.MottoSectionTitle.Text = Resource.Resource.BioPage_MottoSectionTitle;
            this.LocationSectionTitle.Text = Resource.Resource.BioPage_LocationSectionTitle;
            this.BioSectionTitle.Text = Resource.Resource.BioPage_BioSectionTitle;
            this.ChangeGamertagSectionTitle.Text = Resource.Resource.EditBiographyPage_ChangeGamertagSectionTitle;
            this.MicrosoftAccountSectionTitle.Text = Resource.Resource.EditBiographyPage_MicrosoftAccountSectionTitle;
            this.MicrosoftAccountSectionDescription.Text = Resource.Resource.EditBiographyPage_MicrosoftAccountDescription;
            this.PrivacySettingsSectionTitle.Text = Resource.Resource.EditBiographyPage_PrivacySettingsSectionTitle;
            this.NeedToSaveViewModel = true;
        }

        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {            
            // A null argument and a view model of another type both reach the else branch and
            // throw ArgumentNullException.
            EditBiographyPageViewModel viewModel = viewModelDataContext as EditBiographyPageViewModel;

            if (viewModel != null)
            {
                var container = GamesHubApplicationBar.CreateDefaultAppBar(viewModel);
                container.AddIconButton("Edit", "76x76_Save.png", Resource.Resource.AppBar_SaveIconText, () => viewModel.SaveChanges(), "SaveEnabled", () => viewModel.SaveEnabled);
                container.AddIconButton("Cancel", "76x76_Close.png", Resource.Resource.EditBiographyPage_DiscardChanges_CancelText, () => viewModel.CancelChanges(), "CancelEnabled", () => viewModel.CancelEnabled);

                this.ApplicationBarContainer = container;

                // Reserves room under the content equal to the bar's full-size height.
                this.AppBarSpacer.Height = container.CurrentAppBar.DefaultSize;
            }
            else
            {
                throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type EditBiographyPageViewModel");
            }
        }

        private void NameSectionContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Pushing on every change means the view model already has the typed text if Save is
            // used while this box still has focus. The Text property must be bound in XAML,
            // because without a binding GetBindingExpression returns null and this line throws.
            NameSectionContent.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void MottoSectionContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            MottoSectionContent.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void LocationSectionContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            LocationSectionContent.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }

        private void BioSectionContent_TextChanged(object sender, TextChangedEventArgs e)
        {
            BioSectionContent.GetBindingExpression(TextBox.TextProperty).UpdateSource();
        }
    }
}
