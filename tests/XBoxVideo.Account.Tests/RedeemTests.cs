/*
 * Drives the redeem-code page from home: Redeem opens it from the app-bar menu, types the code,
 * taps redeem and waits for the view model's failure flag, then each test reads the error text and
 * view-model state from the returned page. TextOf and the checks read controls through OnUI. Every
 * case here is expected to end failed, which is why the helper waits on that flag alone.
 */
namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using DaldaVan.ViewModel;
    using Microsoft.Phone.Tasks;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Redeem codes, from the home page's menu "Redeem code" through RedeemCodePage's text box and
    /// button, the token check and the billing stand-in (which answers unpaid).
    /// </summary>
    [Collection("app")]
    public class RedeemTests
    {
        [Fact]
        public void MovieCode_IsVerifiedThenRefusedByBilling()
        {
            SignIn();
            var page = Redeem("PKITE-FREE1-2013A-BCDEF-GHJKM");

            // The code passes verification and still fails at billing, so the page shows the
            // generic unexpected-error text rather than a specific one.
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), TextOf(page, "ErrorTextBlock"));
            Assert.Equal("Paper Kites", TextOf(page, "OfferNameTextBlock"));
            Assert.False(((RedeemCodeViewModel)page.DataContext).ShowRedeemSuccessGrid);

            // No success part; the terms link opens the gift card terms for the region.
            var success = (FrameworkElement)page.FindName("RedeemSuccessPanel");
            Assert.Equal(Visibility.Collapsed, OnUI(() => success.Visibility));
            // The success panel's texts are still in the tree while it is collapsed, so Texts
            // returns its message and its details link.
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_RedeemSuccessMessage"), Main.GetStringResource("WP8_VIDEO_ViewDetailsText") }, OnUI(() => Texts(success)));
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_RedeemTermsOfUse"), OnUI(() => ((Button)page.FindName("TermsOfUseButton")).Content));
            OnUI(() => Tap(page, "TermsOfUseButton"));
            Assert.Contains(new Uri("http://www.xbox.com/en-US/legal/LiveTOU"), WebBrowserTask.Opened);
        }

        [Fact]
        public void PointsCode_RefusedByBilling_ShowsTheFailure()
        {
            SignIn();
            var page = Redeem("POINT-BUNDL-2013A-BCDEF-GHJKM");

            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), TextOf(page, "ErrorTextBlock"));
            Assert.False(((RedeemCodeViewModel)page.DataContext).ShowRedeemSuccessGrid);
        }

        [Fact]
        public void UsedCode_ShowsTheGenericMessage()
        {
            SignIn();
            var page = Redeem("USED0-CODE0-2013A-BCDEF-GHJKM");

            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), TextOf(page, "ErrorTextBlock"));
            // Verification refuses this code, and the view model keeps the refusal's code while
            // the text shown stays generic.
            Assert.Equal("C101A215", ((RedeemCodeViewModel)page.DataContext).VerificationErrorCode);
        }

        [Fact]
        public void BlankCode_ShowsTheBlankCodeMessageWithoutAsking()
        {
            // No sign-in here: the blank-code message is expected whatever session earlier tests
            // left behind.
            var page = Redeem("  ");

            Assert.Equal(Main.GetStringResource("WP8_VIDEO_BlankRedeemCodeErrorMessage"), TextOf(page, "ErrorTextBlock"));
        }

        /// <summary>From home, opens the redeem page, types the code, taps redeem and waits until it fails.</summary>
        private static RedeemCodePage Redeem(string code)
        {
            BackHome();
            // Menu finds the app-bar menu entry by its localized text on the current page, which
            // is home after BackHome.
            var page = (RedeemCodePage)Menu(CurrentPage, Main.GetStringResource("WP8_VIDEO_RedeemCodeText")).View;
            OnUI(() => ((TextBox)page.FindName("RedeemCodeTextBox")).Text = code);
            OnUI(() => Tap(page, "RedeemButton"));
            // Callers all expect a failure, so this waits on the failure flag alone.
            Wait(() => ((RedeemCodeViewModel)page.DataContext).IsRedeemingFailed);
            return page;
        }

        private static string TextOf(RedeemCodePage page, string name)
        {
            // FindName and Text are read on the UI thread through OnUI.
            return OnUI(() => ((TextBlock)page.FindName(name)).Text);
        }
    }
}
