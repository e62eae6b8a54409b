/*
 * A loading page that, on a fresh navigation, recovers the view model mapped from its URI before
 * base handling runs, and asks to be taken off the navigation stack.
 */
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
        /// Always true for this page; nothing here varies it.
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
            // A deep link arrives as a new navigation and brings the view model UriMapper built.
            if (e != null && e.NavigationMode == System.Windows.Navigation.NavigationMode.New)
            {
                this.RecoverMappedUriDataContext(typeof(ProfileLoadPageViewModel));
            }

            base.OnNavigatedTo(e);
        }
    }
}
