namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Linq;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using DaldaVan.WP.Views;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Net.NetworkInformation;
    using ServiceStandIn;
    using XBoxVideo.UI.Helper;
    using XBoxVideo.Views;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.UserControls;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// Buying, renting and free videos, from the details page's buy and rent buttons through
    /// PurchaseHelper, the inventory and the billing stand-ins (which answer unpaid).
    /// </summary>
    [Collection("app")]
    public class PurchaseTests
    {
        [Theory]
        [InlineData(PurchaseAction.Buy, "Iron Meadow")]
        [InlineData(PurchaseAction.Rent, "Signal Lost")]
        [InlineData(PurchaseAction.Rent, "Iron Meadow", "$5.49")]
        public void BuyOrRent_ThePurchasePageEndsUnpaid_AndTheMovieStaysUnowned(PurchaseAction action, string title, string downloadRent = null)
        {
            // Signed out, the tap signs in first; the purchase goes on once the history is in.
            SignOut();
            HomePage home = BackHome();
            Open(() => TapVideo(home, title));
            var page = Shows<MovieDetailsPage>();
            var details = (MovieDetailsViewModel)page.DataContext;
            Wait(() => details.OfferInstanceDetails != null && details.PriceVisibility);

            // Not owned: buy and rent are offered with their prices.
            Wait(() => OnUI(() => Texts(page.FindName("RentButton"))).Contains("$4.99"));
            Assert.Equal(new[] { "BUY SD", "$14.99" }, OnUI(() => Texts(page.FindName("BuyButton"))));
            Wait(() => OnUI(() => ((Button)page.FindName("BuyButton")).Visibility == Visibility.Visible && ((Button)page.FindName("RentButton")).Visibility == Visibility.Visible));
            if (action == PurchaseAction.Buy)
            {
                // Sold in SD and HD: the page's switch offers the HD buy at its price, and that is the offer ordered.
                OnUI(() => Tap(page, "ToggleQuality"));
                Assert.Equal(new[] { "BUY HD", "$19.99" }, OnUI(() => Texts(page.FindName("BuyButton"))));
            }

            PurchaseViewModel purchase = null;
            ShowsMessage(Main.GetStringResource("WP8_VIDEO_ErrorMessage_C101A002"), () =>
            {
                OnUI(() => Tap(CurrentPage.View, action == PurchaseAction.Buy ? "BuyButton" : "RentButton"));
                if (action == PurchaseAction.Rent)
                {
                    // Each choice shows its own rent's price; Signal Lost is rented to stream only, so download shows none and can't be chosen.
                    var options = Shows<PurchaseOptionsPage>();
                    var stream = (RadioButton)options.FindName("StreamingRadioButton");
                    var download = (RadioButton)options.FindName("DownloadRadioButton");
                    Wait(() => OnUI(() => stream.IsChecked == true));
                    Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_StreamCapsText"), "$4.99" }, OnUI(() => Texts(stream)));
                    Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_DownloadCapsText"), downloadRent }.Where(t => t != null), OnUI(() => Texts(download)));
                    Assert.Equal(new[] { true, downloadRent != null }, OnUI(() => new[] { stream.IsEnabled, download.IsEnabled }));
                    OnUI(() => Tap(options, "ContinueBuyButton"));
                }

                purchase = (PurchaseViewModel)Shows<PurchasePage>().DataContext;
            });
            Assert.False(details.IsPurchased);

            // The purchase page posts the offer of the format chosen (the HD buy, an SD rent).
            Assert.Equal(action == PurchaseAction.Buy ? VideoFormat.HD : VideoFormat.SD, details.OfferInstanceDetails.OfferDetailsList.Single(o => o.SignedOffer == purchase.SignedOffer).VideoFormatType);

            // The tap is reported as an action of the page it was made on.
            Wait(() => StandInServer.TelemetryEvents().Any(e => e.Contains("PageAction") && e.Contains("PageName:MovieDetails")));
        }

        [Fact]
        public void Buy_TappedOffline_GoesOnWhenARetryFindsTheNetworkBack()
        {
            SignIn();
            HomePage home = BackHome();
            Open(() => TapVideo(home, "Iron Meadow"));
            var page = Shows<MovieDetailsPage>();
            var details = (MovieDetailsViewModel)page.DataContext;
            Wait(() => details.OfferInstanceDetails != null && details.PriceVisibility);
            Wait(() => OnUI(() => ((Button)page.FindName("BuyButton")).Visibility == Visibility.Visible));

            // No network: the box's Retry (each box's answer here) finds none twice; the network is back for the next.
            int retries = 0;
            EventHandler<DismissedEventArgs> retried = (sender, e) =>
            {
                if (Interlocked.Increment(ref retries) == 2)
                {
                    DeviceNetworkInformation.SetNetworkAvailable(true);
                }
            };
            UIHelper.DismissedEvent += retried;
            DeviceNetworkInformation.SetNetworkAvailable(false);
            try
            {
                // The buy the user asked for goes on (the purchase page, unpaid), and the user stays signed in.
                ShowsMessage(Main.GetStringResource("WP8_VIDEO_ErrorMessage_C101A002"), () =>
                {
                    OnUI(() => Tap(page, "BuyButton"));
                    Shows<PurchasePage>();
                });
            }
            finally
            {
                UIHelper.DismissedEvent -= retried;
                DeviceNetworkInformation.SetNetworkAvailable(true);
            }

            Assert.Equal(2, Volatile.Read(ref retries));
            Assert.True(Main.IsAuthenticated);
        }

        [Fact]
        public void FreeVideo_OrderedWithItsDetailsPagesBuyButton_IsOwnedAndJoinsTheCollection()
        {
            SignIn();
            HomePage home = BackHome();
            BasePage set = Open(() => TapVideo(home, "Family night"));
            var list = OnUI(() => Find<LongListSelector>(set.View).Single());
            Wait(() => OnUI(() => list.Items.Count) == 3);
            BasePage page = Open(() => list.SelectedItem = list.Items.Cast<Video>().First(v => v.Name == "Harbour Lights (Short)"));
            var details = (MovieDetailsViewModel)page.Service.Result;
            Wait(() => details.IsFreePrePurchased && details.FreePurchaseOfferId != null);
            Assert.Equal("Harbour Lights (Short)", OnUI(() => ((Pivot)page.View.FindName("MainPivot")).Title));
            var buy = (Button)page.View.FindName("BuyButton");
            var rent = (Button)page.View.FindName("RentButton");

            // Free and not owned: buy (which orders it) is offered, rent is not, nor the quality switch (SD alone) or a critics' score (none).
            Wait(() => OnUI(() => buy.Visibility == Visibility.Visible && rent.Visibility == Visibility.Collapsed));
            Assert.Equal(Visibility.Collapsed, OnUI(() => ((UIElement)page.View.FindName("ToggleQuality")).Visibility));
            Assert.Equal(Visibility.Collapsed, OnUI(() => ((FrameworkElement)((FrameworkElement)page.View.FindName("ReviewsControl")).FindName("TomatoMeterPanel")).Visibility));
            OnUI(() => Tap(page.View, "BuyButton"));

            Wait(() => details.IsPurchased && !Main.IsOverlayOpen);

            // Owned: neither buy nor rent is offered any more.
            Wait(() => OnUI(() => buy.Visibility == Visibility.Collapsed && rent.Visibility == Visibility.Collapsed));
            PinAndUnpin(page);
            // The tile's front was composed with the title's picture.
            Assert.Same(details.Image.Value, OnUI(() => Find<Image>((PinTileControl)Application.Current.Resources["PinTileControl"]).Single().Source));
            var collection = ((Panorama)BackHome().FindName("MainPano")).Items[0];
            Wait(() => OnUI(() => Shown(collection)).Contains("Harbour Lights (Short)"));

            // Opened first in a run (nothing kept: the tap's request starts without the details), the owned short shows Pin once they come.
            Main.ServiceFactory.AddService(new MovieDetailsRequest(page.Service.Id, null) { VideoId = details.Id });
            var owned = OnUI(() => Find<LongListSelector>((DependencyObject)collection).First());
            BasePage first = Open(() => owned.SelectedItem = owned.Items.Cast<Video>().First(v => v.Name == "Harbour Lights (Short)"));
            BarButton(first, Main.GetStringResource("WP8_VIDEO_PinText"));
        }
    }
}
