namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using DaldaVan.ViewModel;
    using XBoxVideo.ViewModel;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Buying, renting, free videos and redeem codes, from the details and redeem view models
    /// through PurchaseHelper, the inventory and the billing stand-ins (which answer unpaid).
    /// </summary>
    [Collection("app")]
    public class PurchaseTests
    {
        private const string IronMeadow = "80d4e88a-c895-51a1-92eb-d6031f50ff94";

        [Theory]
        [InlineData(PurchaseAction.Buy)]
        [InlineData(PurchaseAction.Rent)]
        public void BuyOrRent_PurchasePageIsAnsweredUnpaid_AndTheMovieStaysUnowned(PurchaseAction action)
        {
            SignIn();
            var details = Details(IronMeadow);
            var offer = details.GetPurchaseOptionsInstance().AvailableOffers.First(o => o.DistributionRight == action);

            PurchaseHelper.InitiatePurchase(offer.DisplayId, offer.OfferId, offer.SignedOffer, action);
            string id = string.Format(ServiceRequestIds.PurchaseRequest, offer.DisplayId);
            Wait(() => Main.ServiceFactory.GetService(id) != null);
            var purchase = (PurchaseViewModel)((PurchaseRequest)Main.ServiceFactory.GetService(id)).Result;

            // What the purchase page's browser does: open the flow, answer its authRequest with
            // an XSTS token for the party it names, and read its last message.
            var first = PurchaseHelper.ParseNewMktPlcPurchaseBrowserPostMessage(Regex.Match(Post(string.Format(Constants.PurchaseUrl_NewMarketplace, action), "Offer=" + Uri.EscapeDataString(purchase.SignedOffer) + "&FlowId=" + purchase.FlowId + "&client=Phone", "application/x-www-form-urlencoded"), "id=\"postMessage\">(.*?)</script>").Groups[1].Value);
            Assert.Equal(PostMessageType.AuthRequest, first.MessageType);
            var token = new TaskCompletionSource<XASTokenResponse>();
            Main.AuthenticationHelper.GetXToken(Main.AuthenticatedUser.MSATicket, first.RelyingParty, "live.xbox.com", "RETAIL", (ok, response, error) => token.SetResult(response));
            var xsts = token.Task.Result;
            string answer = Post("https://start.ui.xboxlive.com/message", "{\"message\":\"authResponse\",\"relyingParty\":\"" + first.RelyingParty + "\",\"auth\":\"XBL3.0 x=" + xsts.DisplayClaims.Xui[0].Uhs + ";" + xsts.Token + "\",\"flowId\":\"" + purchase.FlowId + "\"}", "application/json");

            Assert.Equal(PostMessageType.Error, PurchaseHelper.ParseNewMktPlcPurchaseBrowserPostMessage(answer).MessageType);
            Assert.Contains("PaymentRequired", answer);
            Assert.False(details.IsPurchased);
        }

        [Fact]
        public void FreeVideo_IsOrderedAndJoinsTheCollection()
        {
            SignIn();
            var details = Details("59d9a4f0-480e-509d-adc3-165b867853cb");
            Assert.True(details.IsFreePrePurchased);

            var result = new TaskCompletionSource<bool>();
            PurchaseHelper.PurchaseFreeVideo(details.FreePurchaseOfferId, details.FreePurchaseSignedOffer, (ok, answer) => result.SetResult(ok));

            Assert.True(result.Task.Wait(TimeSpan.FromSeconds(20)) && result.Task.Result);
            Assert.True(details.IsPurchased);
        }

        [Fact]
        public void RedeemCode_IsVerifiedThenRefusedByBilling()
        {
            SignIn();
            var redeem = new RedeemCodeViewModel { RedeemCode = "PKITE-FREE1-2013A-BCDEF-GHJKM" };

            redeem.RedeemCommand.Execute(null);
            Wait(() => redeem.IsRedeemingFailed);

            Assert.Equal("Paper Kites", redeem.OfferName);
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"), redeem.ErrorMessage);
            Assert.False(redeem.ShowRedeemSuccessGrid);
        }

        [Fact]
        public void RedeemCode_Empty_ShowsTheBlankCodeMessageWithoutAsking()
        {
            var redeem = new RedeemCodeViewModel { RedeemCode = "  " };

            redeem.RedeemCommand.Execute(null);

            Assert.True(redeem.IsRedeemingFailed);
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_BlankRedeemCodeErrorMessage"), redeem.ErrorMessage);
        }

        private static MovieDetailsViewModel Details(string id)
        {
            var request = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, id), null) { VideoId = id };
            Main.ServiceFactory.AddService(request);
            Run(request);
            return (MovieDetailsViewModel)request.Result;
        }
    }
}
