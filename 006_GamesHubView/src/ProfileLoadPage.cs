using GamesHub.ViewModel;
using Toolkit.Common;

namespace GamesHub.View
{
    public partial class ProfileLoadPage : PageBase
    {
        public ProfileLoadPage()
            : base(false, false)
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Removed from the back stack, so pressing Back never returns to this loading page.
        /// </summary>
        public override bool RemoveFromNavigationStack
        {
            get
            {
                return true;
            }
        }

        protected override void OnNavigatedTo(System.Windows.Navigation.NavigationEventArgs e)
        {
            // Only a back navigation recovers the saved view model; a forward navigation gets a
            // new one.
            if (e != null && e.NavigationMode == System.Windows.Navigation.NavigationMode.Back)
            {
                this.RecoverMappedUriDataContext(typeof(ProfileLoadPageViewModel));
            }

            base.OnNavigatedTo(e);
        }
    }
}
