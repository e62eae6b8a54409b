/*
 * Serves as a short pass-through page that hands the user straight to the player. On Loaded it
 * clears the navigation busy flag, shows a localized "starting" overlay, hides the system tray and
 * calls NavigateToPlayer on its MusicHubModel. On leaving it removes a back entry and brings back
 * the tray, then closes the overlay.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;
using BrataLio.BaseUI;

namespace XBoxVideo.WP.Views
{
    public partial class MusicHubLandingPage : BrataLio.BaseUI.BaseUserControl
    {
        MusicHubModel datacontext = null;

        public MusicHubLandingPage()
        {
            InitializeComponent();
            this.Loaded+=MusicHubLandingPage_Loaded;
            
        }

        private void MusicHubLandingPage_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy("Navigation", false);
            MainViewModel.Instance.OverlayText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_StartingWithDotsText");
            MainViewModel.Instance.IsOverlayOpen = true;

            Microsoft.Phone.Shell.SystemTray.IsVisible = false;
            datacontext = this.DataContext as MusicHubModel;
            datacontext.NavigateToPlayer();
        }
       
        protected override void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            // The tray and overlay changes made in Loaded are undone here, so they do not carry
            // over to the next page.
            MainVMBase.InstanceBase.AppInstance.CurrentNavigation.RemoveBackEntry();
            Microsoft.Phone.Shell.SystemTray.IsVisible = true;
            MainViewModel.Instance.IsOverlayOpen = false;  
        }
    }
}
