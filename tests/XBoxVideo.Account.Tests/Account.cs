namespace XBoxVideo.Tests
{
    using System.Linq;
    using Microsoft.Phone.Shell;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using Xunit;

    /// <summary>The account jobs' shared steps.</summary>
    public sealed partial class VideoApp
    {
        public const string LowWater = "e74a7a3f-4545-5354-a160-7e16b1985232";

        /// <summary>Opens a signed-in viewer's details of the free episode Low Water, ordering its free HD download unless the episode is owned.</summary>
        public static EpisodeDetailsViewModel OwnLowWater()
        {
            SignIn();
            var request = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, LowWater), "Low Water") { MediaId = LowWater };
            Main.ServiceFactory.AddService(request);
            Run(request);
            var episode = (EpisodeDetailsViewModel)request.Result;
            Wait(() => episode.OfferInstanceDetails.OfferDetailsList != null);
            if (PurchaseHistoryHelper.GetPurchasedItem(episode.Id).Id == null)
            {
                var offer = episode.OfferInstanceDetails.OfferDetailsList.First(o => o.VideoFormatType == VideoFormat.HD);
                OrderFree(offer.OfferId, offer.SignedOffer);
            }

            episode.UpdatePurchaseHistoryUIState();
            return episode;
        }

        /// <summary>Taps the page's pin button: a start tile for the page, showing the pictures the page composed, and the unpin text; a second tap removes it.</summary>
        public static void PinAndUnpin(BasePage page)
        {
            string pin = Main.GetStringResource("WP8_VIDEO_PinText"), uri = "/BasePage.xaml?id=" + page.Service.Id, id = ((BrataLio.ViewModel.ResultItem)page.Service.Result).Id;
            ApplicationBarIconButton button = null;
            Wait(() => (button = OnUI(() => page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == pin))) != null);
            OnUI(() => button.PerformClick());
            var tile = (FlipTileData)ShellTile.ActiveTiles.Single(t => t.NavigationUri.OriginalString == uri).Data;
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_VideoText"), "isostore:/shared/ShellContent/MediumTileBackground" + id + ".jpg", "isostore:/shared/ShellContent/MediumTileBackBackground" + id + ".jpg", null }, new[] { tile.Title, tile.BackgroundImage?.OriginalString, tile.BackBackgroundImage?.OriginalString, tile.WideBackgroundImage?.OriginalString });
            using (var store = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication())
            {
                Assert.True(store.FileExists("shared/ShellContent/MediumTileBackground" + id + ".jpg") && store.FileExists("shared/ShellContent/MediumTileBackBackground" + id + ".jpg"));
            }

            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnpinText"), OnUI(() => button.Text));
            OnUI(() => button.PerformClick());
            Assert.DoesNotContain(ShellTile.ActiveTiles, t => t.NavigationUri.OriginalString == uri);
            Assert.Equal(pin, OnUI(() => button.Text));
        }

        /// <summary>Taps the menu item of a page's application bar and returns the page it opens.</summary>
        public static BasePage Menu(BasePage page, string text)
        {
            return Open(() => page.ApplicationBar.MenuItems.OfType<ApplicationBarMenuItem>().First(m => m.Text == text).PerformClick());
        }
    }
}
