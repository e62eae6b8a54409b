namespace GamesHub.View
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Windows;
    using System.Windows.Controls;
    using global::GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Toolkit.Common;
    using Resource = Resource.Resource;

    /// <summary>
    /// A page that compare game's achievement of the two diffirent player. 
    /// </summary>
    public partial class CompareGameAchievementsPage
    {
        /// <summary>
        /// It identifies the component name of this page.
        /// </summary>
        private const string ComponentName = "CompareGameAchievementsPage";

        /// <summary>
        /// Initializes a new instance of the CompareGameAchievementsPage class.
        /// </summary>
        public CompareGameAchievementsPage() :
            base(suppressAccountErrors: false, isMainPage: false)
        {
            // InitializeComponent must run before SetUpApplicationBar, which sets the height of
            // AppBarSpacer from the markup.
            this.InitializeComponent();
            this.CompareGameAchievementsPageTitle.Text = Resource.YouProfilePage_CompareTitle;
            this.NeedToSaveViewModel = true;
        }

        /// <summary>
        /// Set up application bar on CompareGameAchievements page.
        /// </summary>
        /// <param name="viewModelDataContext">ViewModel of data</param>
        protected override void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
            // A DataContext of any other type, or null, throws below; PageBase catches that
            // ArgumentException, so the page stays usable without an app bar.
            CompareGameAchievementsPageViewModel viewModel = viewModelDataContext as CompareGameAchievementsPageViewModel;
            if (viewModel != null)
            {
                // This page always gets a minimized bar, so the spacer uses MiniSize rather than
                // DefaultSize.
                GamesHubApplicationBar appBar = GamesHubApplicationBar.CreateMinimizedAppBar(viewModel, null, null);

                // The lambda captures viewModel, so refresh always runs against the view model the
                // bar was built for, even if DataContext is replaced later.
                appBar.AddRefreshMenuItem(
                    () =>
                    {
                        viewModel.ManualRefreshCommand.Execute(null);
                    },
                    null);

                // Assigning the container is what lets PageBase attach the bar and subscribe to
                // AppBarChangedEvent; leaving it null means no bar is shown.
                this.ApplicationBarContainer = appBar;
                this.AppBarSpacer.Height = appBar.CurrentAppBar.MiniSize;
            }
            else
            {
                throw new ArgumentNullException("viewModelDataContext", "Must not be null and of the type CompareGameAchievementsPageViewModel");
            }
        }

        /// <summary>
        /// Called when the page first loads; switches to the page enter visual state.
        /// </summary>
        /// <param name="sender">PageBase</param>
        /// <param name="e">Event data for the event</param>
        private void PageBase_Loaded(object sender, RoutedEventArgs e)
        {
            // Auto switch the "page in" animate storyboard.
            VisualStateManager.GoToState(this, "PageEnterState", false);
        }
    }
}
