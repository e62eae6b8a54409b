namespace XBoxVideo.Account.Tests
{
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// An account that has not accepted the terms of use signs in from the first page: its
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
                Main.LoginCommand.Execute(null);
                Shows<AcceptTOSPage>();

                Wait(() => Main.IsAuthenticated && Main.HomeViewModel.IsCollectionLoaded);
                Assert.Equal("Fresh Newcomer", Main.AuthenticatedUser.UserName);
                Assert.IsNotType<AcceptTOSPage>(CurrentPage.View);
                Assert.True(PurchaseHistoryHelper.IsDownloadCompleted);
                Assert.False(Main.IsAppBusy);

                SignOut();
                Assert.False(Main.IsAppBusy);
            }
            finally
            {
                SignOut();
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }
        }
    }
}
