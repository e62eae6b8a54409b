namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Sign-in and sign-out through the account page's LoginCommand: OnlineId with the stand-in
    /// broker, the user and XSTS tokens and the profile; then the collection page the sign-in fills.
    /// </summary>
    [Collection("app")]
    public class SignInTests
    {
        [Fact]
        public void SignIn_PublishesUserWithGamertagXuidLocaleAndTokens_AndSignOutEndsIt()
        {
            // The account page's button and the home page's button each read what a tap on them does.
            SignOut();
            // The strings come from the app's resources, so the checks follow whatever text those
            // resources hold.
            string signIn = Main.GetStringResource("WP8_VIDEO_SignInText"), signOut = Main.GetStringResource("WP8_VIDEO_SignOutText");
            var home = (Button)BackHome().FindName("SignInButton");
            Assert.Equal(signIn, OnUI(() => home.Content));
            // Opens the settings entry from the current page's menu and gets the account page
            // whose view holds ButtonSignInOut.
            BasePage account = Menu(CurrentPage, Main.GetStringResource("WP8_VIDEO_SettingsText"));
            var button = (Button)account.View.FindName("ButtonSignInOut");
            Assert.Equal(signIn, OnUI(() => button.Content));
            OnUI(() => button.PerformClick());
            // Sign-in counts as finished only when the user is authenticated, no longer signing
            // in, and the purchase history download is done. Waiting on IsAuthenticated alone
            // could let the later sign-out overlap the history load.
            Wait(() => Main.IsAuthenticated && !Main.IsSigningIn && PurchaseHistoryHelper.IsDownloadCompleted);
            // The button label updates apart from the flags above, so it gets its own wait.
            Wait(() => OnUI(() => button.Content) as string == signOut);

            var user = Main.AuthenticatedUser;
            Assert.Equal("Harbour Viewer", user.UserName);
            Assert.Equal("2533274790000001", user.XUID);
            Assert.Equal("en-US", user.Locale);
            Assert.NotNull(user.XSTSLicensingToken);

            BackHome();
            Assert.Equal(signOut, OnUI(() => home.Content));
            // The home button is tapped only after the app is no longer busy.
            Wait(() => !Main.IsAppBusy);
            OnUI(() => home.PerformTap());
            Wait(() => !Main.IsAuthenticated);
            // After sign-out, AuthenticatedUser is still an object but its MMP token is null, and
            // the purchase history is emptied.
            Assert.Null(Main.AuthenticatedUser.XSTSToken_MMP);
            Assert.Empty(Main.PurchaseHistory);
            Wait(() => OnUI(() => home.Content) as string == signIn);
        }

        [Fact]
        public void WrongPassword_ShowsTheSignInFailure()
        {
            SignOut();
            StandInServer.SetKeyboardLogin("viewer@example.com", "not-the-password");
            try
            {
                // A refused password shows the generic unexpected-error message, not a separate
                // wrong-password text.
                ShowsMessage(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), () => Main.LoginCommand.Execute(null));
                Assert.False(Main.IsSigningIn);
                Assert.False(Main.IsAuthenticated);
            }
            finally
            {
                // Puts back the default viewer's password so later tests in the shared collection
                // sign in normally.
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }
        }

        [Fact]
        public void NoNetwork_SignInWindowStaysOnItsErrorPage_AndBackEndsTheSignIn()
        {
            SignOut();
            // Saved for finally. A null here means the variable was unset, and setting it back to
            // null removes it again.
            string root = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            Environment.SetEnvironmentVariable("SERVICE_ROOT", "http://127.0.0.1:9");
            try
            {
                bool windowOpen = false;
                // The handler stays attached after the test and only sets this local flag.
                Main.AuthenticationHelper.OnLoginWindowVisibilityChanged += (s, e) => windowOpen = e.IsWindowOpened;
                Main.LoginCommand.Execute(null);
                Wait(() => windowOpen);
                // Gives the window time to reach its error page. IsSigningIn must still be true
                // then, so the error page alone does not end the sign-in.
                Thread.Sleep(500);
                Assert.True(Main.IsSigningIn);

                // The cancelled window ends the pending sign-in, which fails as any failed sign-in does.
                ShowsMessage(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), () => Assert.True(Main.AuthenticationHelper.OnBackKeyPress()));
                // OnBackKeyPress returns true when it handles the key, and closing the window
                // clears both flags.
                Assert.False(Main.IsSigningIn);
                Assert.False(Main.IsAuthenticated);
            }
            finally
            {
                Environment.SetEnvironmentVariable("SERVICE_ROOT", root);
            }
        }

        [Fact]
        public void Collection_FromHome_AsksToSignIn_SaysWhenEmpty_AndShowsTheOwnedTitlesEachTimeItOpens()
        {
            // Signed out, the collection asks the user to sign in; signed in with nothing owned (the
            // services as seeded), it says it is empty.
            SignOut();
            StandInServer.Reset();
            HomePage home = BackHome();
            BasePage page = Open(() => Tap(home, "CollectionButton"));
            var hint = (FrameworkElement)page.View.FindName("SignInGrid");
            var empty = (FrameworkElement)page.View.FindName("EmptyCollectionText");
            // The sign-in hint shows exactly one string.
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_CollectionSignInText") }, OnUI(() => Texts(hint)));
            Assert.Equal(new[] { Visibility.Visible, Visibility.Collapsed }, OnUI(() => new[] { hint.Visibility, empty.Visibility }));
            Assert.DoesNotContain(Main.GetStringResource("WP8_VIDEO_NoVideosFoundText"), OnUI(() => Texts(page.View)));
            SignIn();
            home = BackHome();
            page = Open(() => Tap(home, "CollectionButton"));
            hint = (FrameworkElement)page.View.FindName("SignInGrid");
            empty = (FrameworkElement)page.View.FindName("EmptyCollectionText");
            // The collection loads after the page opens, so the empty text becomes visible only
            // later.
            Wait(() => OnUI(() => empty.Visibility) == Visibility.Visible);
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_CollectionEmptyText"), OnUI(() => ((TextBlock)empty).Text));
            Assert.Equal(Visibility.Collapsed, OnUI(() => hint.Visibility));
            OwnLowWater();

            // Only the free episode's series is owned: the movie list, shown first, has no results.
            var owned = new List<string> { "Harbour Patrol" };
            Assert.Empty(Main.PurchaseHistory.Where(p => p.MediaType == VideoType.VideoMarketplaceMovie));
            // Runs twice to show that the page lists the owned titles every time it opens, not
            // only on the first load.
            for (int i = 0; i < 2; i++)
            {
                home = BackHome();
                page = Open(() => Tap(home, "CollectionButton"));
                Wait(() => OnUI(() => Shown(page.View).Count) == owned.Count);
                Assert.Equal(owned, OnUI(() => Shown(page.View).OrderBy(n => n)));
                // The first no-content panel shows the no-videos text, matching the absence of
                // movie purchases checked above.
                Wait(() => OnUI(() => Texts(page.View.FindName("NoContentPanel1"))).Contains(Main.GetStringResource("WP8_VIDEO_NoVideosFoundText")));
                // With a title owned, both the sign-in hint and the empty-collection text stay
                // collapsed.
                Assert.Equal(new[] { Visibility.Collapsed, Visibility.Collapsed }, OnUI(() => new[] { ((FrameworkElement)page.View.FindName("SignInGrid")).Visibility, ((FrameworkElement)page.View.FindName("EmptyCollectionText")).Visibility }));
                BackHome();
            }
        }
    }
}
