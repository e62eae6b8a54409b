namespace XBoxVideo.Account.Tests
{
    using System.Windows;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// An account that has not accepted the terms of use taps the first page's sign-in button: its
    /// service token is refused, the terms page opens with its ticket and runs the terms flow in
    /// its browser (the token exchange through the sign-in helper), and the sign-in goes on as
    /// the sign-in button's does: the collection loads, and signing out leaves the app not busy.
    /// </summary>
    [Collection("app")]
    public class TermsTests
    {
        [Fact]
        public void Newcomer_SignInOpensTheTermsPage_AndAcceptingSignsInAndLoadsTheCollection()
        {
            SignOut();
            StandInServer.SetKeyboardLogin("newcomer@example.com", "stand-in-pass-2");
            try
            {
                HomePage home = BackHome();
                OnUI(() => ((UIElement)home.FindName("SignInButton")).PerformTap());
                Shows<AcceptTOSPage>();

                Wait(() => Main.IsAuthenticated && Main.HomeViewModel.IsCollectionLoaded);
                Assert.Equal("Fresh Newcomer", Main.AuthenticatedUser.UserName);
                Assert.IsNotType<AcceptTOSPage>(CurrentPage.View);
                Assert.True(PurchaseHistoryHelper.IsDownloadCompleted);
                Assert.False(Main.IsAppBusy);

                // Signed out, the app is not busy, so the sign-in button signs in again.
                SignOut();
                Assert.False(Main.IsAppBusy);
                home = BackHome();
                OnUI(() => ((UIElement)home.FindName("SignInButton")).PerformTap());
                Wait(() => Main.IsAuthenticated);
            }
            finally
            {
                SignOut();
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }
        }
    }
}
