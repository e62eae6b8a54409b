/*
 * Sets up the player biography page. The constructor fills the section titles from localized
 * resources and marks the view model to be saved. When PageBase activates the view model and no
 * app bar exists yet, it calls SetUpApplicationBar. That method adds an app bar with an Edit
 * button only when the profile belongs to the current gamer.
 */
namespace GamesHub.View
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using global::GamesHub.ViewModel;

    /// <summary>
    /// A page for showing various info about player like name, motto, location and bio. 
    /// </summary>
    public partial class BiographyPage
    {
        /// <summary>
        /// Initializes a new instance of the BiographyPage class.
        /// </summary>
        public BiographyPage() :
            base(suppressAccountErrors: false, isMainPage: false)
        {
            // Must run first: the named title elements assigned below are created here.
            this.InitializeComponent();
            this.BioPageTitle.Text = Resource.Resource.BioPage_BioPageTitle;
            this.NameSectionTitle.Text = Resource.Resource.BioPage_NameSectionTitle;
            this.MottoSectionTitle.Text = Resource.Resource.BioPage_MottoSectionTitle;
            this.LocationSectionTitle.Text = Resource.Resource.BioPage_LocationSectionTitle;
            this.BioSectionTitle.Text = Resource.Resource.BioPage_BioSectionTitle;
            this.NeedToSaveViewModel = true;
        }

        /// <summary>
        /// Set up application bar on Biography page.
        /// </summary>
        /// <param name="viewModelDataContext">ViewModel of data</param>
        protected override void SetUpApplicationBar(Toolkit.Common.ViewModelBase viewModelDataContext)
        {
            BiographyPageViewModel viewModel = viewModelDataContext as BiographyPageViewModel;
            if (viewModel != null)
            {
                // For another player's profile ApplicationBarContainer stays null, so PageBase
                // attaches no app bar.
                if (viewModel.ProfileIsCurrentGamer)
                {
                    GamesHubApplicationBar appBar = GamesHubApplicationBar.CreateDefaultAppBar(viewModel, null, null);

                    appBar.AddIconButton(
                    "Edit",
                    "76x76_Edit.png",
                    Resource.Resource.AppBar_EditIconText,
                    () =>
                    {
                        BiographyPageViewModel.NavigateToEditBiographyPage();
                    },
                    null);

                    this.ApplicationBarContainer = appBar;
                    // Sizes the spacer to the full app bar so the bar does not cover the page
                    // content.
                    this.AppBarSpacer.Height = appBar.CurrentAppBar.DefaultSize;
                }
            }
            else
            {
                // A view model of the wrong type also lands here; TryActivateViewModelBase catches
                // ArgumentException, so the page simply shows no app bar.
                throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type BiographyPageViewModel");
            }
        }
    }
}
