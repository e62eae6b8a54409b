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
