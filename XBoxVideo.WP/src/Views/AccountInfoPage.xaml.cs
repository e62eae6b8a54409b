/*
 * Shows a single button that signs the user in or out, with a label that follows the app's
 * authentication state. Each load sets the label from the current state right away and then
 * subscribes to AuthenticationChanged to keep it current, and leaving the page unsubscribes. A tap
 * hands off to the shared LoginCommand.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using XBoxVideo.ViewModel;
using System.ComponentModel;

using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace XBoxVideo.WP.Views
{
    public partial class AccountInfoPage
    {
        /// <summary>
        /// Holds no sign-in state itself.
        /// </summary>
        public AccountInfoPage ()
        {
            InitializeComponent ();
            Loaded += AccountInfoPage_Loaded;
        }

        private void AccountInfoPage_Loaded (object sender, RoutedEventArgs e)
        {
            bool appInstancePreserved = MainVMBase.IsAppInstancePreserved;
            // Called directly first so the label is right before any change event arrives; the
            // handler ignores its sender and arguments.
            Instance_AuthenticationChanged (this, System.EventArgs.Empty);
            // Each load adds a subscription and OnNavigatedFrom removes one, so the two must stay
            // paired or the handler runs more than once per change.
            MainViewModel.Instance.AuthenticationChanged += Instance_AuthenticationChanged;
        }

        void Instance_AuthenticationChanged (object sender, System.EventArgs e)
        {
            // The button reads what a tap does: LoginCommand signs out when signed in.
            ButtonSignInOut.Content = MainViewModel.Instance.GetStringResource (MainViewModel.Instance.IsAuthenticated ? "WP8_VIDEO_SignOutText" : "WP8_VIDEO_SignInText");
        }

        protected override void OnNavigatedFrom (System.Windows.Navigation.NavigationEventArgs args, bool isBack)
        {
            MainViewModel.Instance.AuthenticationChanged -= Instance_AuthenticationChanged;
            base.OnNavigatedFrom (args, isBack);
        }

        protected override void OnBackNavigation (System.ComponentModel.CancelEventArgs cancelEvent)
        {
            base.OnBackNavigation (cancelEvent);
        }

        private void ButtonSignInOut_Click (object sender, RoutedEventArgs e)
        {
            // Both sign-in and sign-out go through the shared LoginCommand, which decides which
            // one to do.
            MainViewModel.Instance.LoginCommand.Execute (null);
        }
    }
}
