namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Sign-in and sign-out through the account page's LoginCommand: 001 with the stand-in
    /// broker, the user and XSTS tokens and the profile; then the collection the sign-in loads.
    /// </summary>
    [Collection("app")]
    public class SignInTests
    {
        [Fact]
        public void SignIn_PublishesUserWithGamertagXuidLocaleAndTokens_AndSignOutEndsIt()
        {
            SignOut();
            SignIn();

            var user = Main.AuthenticatedUser;
            Assert.Equal("Harbour Viewer", user.UserName);
            Assert.Equal("2533274790000001", user.XUID);
            Assert.Equal("en-US", user.Locale);
            Assert.NotNull(user.XSTSLicensingToken);

            SignOut();
            Assert.Null(Main.AuthenticatedUser.XSTSToken_MMP);
            Assert.Empty(Main.PurchaseHistory);
        }

        [Fact]
        public void WrongPassword_ShowsTheSignInFailure()
        {
            SignOut();
            StandInServer.SetKeyboardLogin("viewer@example.com", "not-the-password");
            try
            {
                ShowsMessage(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), () => Main.LoginCommand.Execute(null));
                Assert.False(Main.IsSigningIn);
                Assert.False(Main.IsAuthenticated);
            }
            finally
            {
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }
        }

        [Fact]
        public void NoNetwork_SignInWindowStaysOnItsErrorPage_AndBackEndsTheSignIn()
        {
            SignOut();
            string root = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            Environment.SetEnvironmentVariable("SERVICE_ROOT", "http://127.0.0.1:9");
            try
            {
                bool windowOpen = false;
                Main.AuthenticationHelper.OnLoginWindowVisibilityChanged += (s, e) => windowOpen = e.IsWindowOpened;
                Main.LoginCommand.Execute(null);
                Wait(() => windowOpen);
                Thread.Sleep(500);
                Assert.True(Main.IsSigningIn);

                Assert.True(Main.AuthenticationHelper.OnBackKeyPress());
                Assert.False(Main.IsSigningIn);
                Assert.False(Main.IsAuthenticated);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SERVICE_ROOT", root);
            }
        }

        [Fact]
        public void Collection_ListsTheTitlesTheRunOrdered()
        {
            OwnLowWater();
            var request = new CollectionRequest(ServiceRequestIds.CollectionRequest);
            var collection = (PurchaseHistoryViewModel)request.Result;

            collection.PrepareResult().Wait();
            Wait(() => collection.TVSeries.Collection.Count > 0);

            // Nothing priced is owned: only the free episode's series (and perhaps the free short).
            Assert.Equal(new[] { "Harbour Patrol" }, collection.TVSeries.Collection.Select(v => v.Name));
            Assert.All(collection.Movies.Collection, v => Assert.Equal("Harbour Lights (Short)", v.Name));
        }
    }
}
