namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Linq;
    using DaldaVan.WP.Views;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Buying, renting and free videos, from the details view model through PurchaseHelper, the
    /// inventory and the billing stand-ins (which answer unpaid).
    /// </summary>
    [Collection("app")]
    public class PurchaseTests
    {
        [Theory]
        [InlineData(PurchaseAction.Buy)]
        [InlineData(PurchaseAction.Rent)]
        public void BuyOrRent_ThePurchasePageEndsUnpaid_AndTheMovieStaysUnowned(PurchaseAction action)
        {
            SignIn();
            HomePage home = BackHome();
            Open(() => TapVideo(home, "Iron Meadow"));
            var details = (MovieDetailsViewModel)Shows<MovieDetailsPage>().DataContext;
            Wait(() => details.OfferInstanceDetails != null && details.PriceVisibility);

            ShowsMessage(Main.GetStringResource("WP8_VIDEO_ErrorMessage_C101A002"), () =>
            {
                OnUI(() => Tap(CurrentPage.View, action == PurchaseAction.Buy ? "BuyButton" : "RentButton"));
                if (action == PurchaseAction.Rent)
                {
                    var options = Shows<PurchaseOptionsPage>();
                    OnUI(() => Tap(options, "ContinueBuyButton"));
                }

                Shows<PurchasePage>();
            });
            Assert.False(details.IsPurchased);
        }

        [Fact]
        public void FreeVideo_IsOrderedAndJoinsTheCollection()
        {
            SignIn();
            var details = Details("59d9a4f0-480e-509d-adc3-165b867853cb");
            Assert.True(details.IsFreePrePurchased);

            OrderFree(details.FreePurchaseOfferId, details.FreePurchaseSignedOffer);

            Assert.True(details.IsPurchased);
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
