namespace XBoxVideo.Tests
{
    using System;
    using System.IO.IsolatedStorage;
    using System.Linq;
    using System.Windows;
    using BrataLio.ViewModel;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP;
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

        /// <summary>Taps the page's pin button: a start tile for the page, showing the pictures the page composed, and the unpin text;
        /// a new start at the tile opens the title, which reads Unpin, as it does restored after tombstoning, and the tile stays;
        /// back on the page, a second tap removes it.</summary>
        public static void PinAndUnpin(BasePage page)
        {
            string pin = Main.GetStringResource("WP8_VIDEO_PinText"), uri = "/BasePage.xaml?id=" + page.Service.Id, id = ((BrataLio.ViewModel.ResultItem)page.Service.Result).Id;
            ApplicationBarIconButton button = BarButton(page, pin);
            OnUI(() => button.PerformClick());
            var tile = (FlipTileData)ShellTile.ActiveTiles.Single(t => t.NavigationUri.OriginalString == uri).Data;
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_VideoText"), "isostore:/shared/ShellContent/MediumTileBackground" + id + ".jpg", "isostore:/shared/ShellContent/MediumTileBackBackground" + id + ".jpg", null }, new[] { tile.Title, tile.BackgroundImage?.OriginalString, tile.BackBackgroundImage?.OriginalString, tile.WideBackgroundImage?.OriginalString });
            using (var store = System.IO.IsolatedStorage.IsolatedStorageFile.GetUserStoreForApplication())
            {
                Assert.True(store.FileExists("shared/ShellContent/MediumTileBackground" + id + ".jpg") && store.FileExists("shared/ShellContent/MediumTileBackBackground" + id + ".jpg"));
            }

            Assert.Equal(Main.GetStringResource("WP8_VIDEO_UnpinText"), OnUI(() => button.Text));

            BasePage started = StartAt(uri);
            Assert.IsType(page.View.GetType(), started.View);
            ShowsPinned(started, uri, ((Video)page.Service.Result).Name);
            ShowsPinned(Tombstone(), uri, ((Video)page.Service.Result).Name);
            MainVMBase.IsFromTombStoning = false;
            Assert.Same(page, Open(() => ((App)Application.Current).RootFrame.GoBack()));
            OnUI(() => button.PerformClick());
            Assert.DoesNotContain(ShellTile.ActiveTiles, t => t.NavigationUri.OriginalString == uri);
            Assert.Equal(pin, OnUI(() => button.Text));
        }

        /// <summary>Waits for the title's name and the page's pin button: it reads Unpin, and the title's tile is on Start.</summary>
        private static void ShowsPinned(BasePage page, string uri, string name)
        {
            string pin = Main.GetStringResource("WP8_VIDEO_PinText"), unpin = Main.GetStringResource("WP8_VIDEO_UnpinText");
            ApplicationBarIconButton button = null;
            Wait(() => ((Video)page.Service.Result).Name == name && (button = OnUI(() => page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == pin || b.Text == unpin))) != null);
            Assert.Equal(unpin, OnUI(() => button.Text));
            Assert.Contains(ShellTile.ActiveTiles, t => t.NavigationUri.OriginalString == uri);
        }

        /// <summary>
        /// The phone's part: the app is closed, then started at a Start tile's address (Launching and the navigation in one
        /// turn of the UI thread). The new process has only what Start and the data folder keep (read back from their files):
        /// no request, no page or app State, no history loaded.
        /// </summary>
        private static BasePage StartAt(string uri)
        {
            PhoneApplicationService.Current.RaiseClosing();
            ShellTile.Reset();
            IsolatedStorageSettings.Reset();
            PhoneApplicationService.Current.State.Clear();
            Main.ServiceFactory = new ServiceRequestConcreteFactory();
            Main.CurrentService = null;
            Main.PurchaseHistory = null;
            PurchaseHistoryHelper.IsDownloadCompleted = false;
            return Open(() =>
            {
                PhoneApplicationService.Current.RaiseLaunching();
                ((App)Application.Current).RootFrame.Navigate(new Uri(uri, UriKind.Relative));
            });
        }

        /// <summary>The phone tombstones the app on the page shown and brings it back (Activated and the page made anew in one
        /// turn of the UI thread): the page and the app keep only their State, serialized; no request lives, no history is loaded.</summary>
        private static BasePage Tombstone()
        {
            var frame = ((App)Application.Current).RootFrame;
            OnUI(() => frame.SwitchAway());
            PhoneApplicationService.Current.RaiseDeactivated(DeactivationReason.UserAction);
            Main.ServiceFactory = new ServiceRequestConcreteFactory();
            Main.CurrentService = null;
            Main.PurchaseHistory = null;
            return Open(() =>
            {
                PhoneApplicationService.Current.RaiseActivated(false);
                frame.SwitchBackTombstoned();
            });
        }

        /// <summary>Another account on the phone: signs out, runs the steps signed in as Fresh Newcomer, then signs her out and
        /// the viewer in again.</summary>
        public static void AsNewcomer(Action steps)
        {
            SignOut();
            StandInServer.SetKeyboardLogin("newcomer@example.com", "stand-in-pass-2");
            try
            {
                SignIn();
                Assert.Equal("Fresh Newcomer", Main.AuthenticatedUser.UserName);
                steps();
            }
            finally
            {
                SignOut();
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }

            SignIn();
        }

        /// <summary>Waits for the page's application bar to show a button with that text, and returns it.</summary>
        public static ApplicationBarIconButton BarButton(BasePage page, string text)
        {
            ApplicationBarIconButton button = null;
            Wait(() => (button = OnUI(() => page.ApplicationBar.Buttons.OfType<ApplicationBarIconButton>().FirstOrDefault(b => b.Text == text))) != null);
            return button;
        }

        /// <summary>Taps the menu item of a page's application bar and returns the page it opens.</summary>
        public static BasePage Menu(BasePage page, string text)
        {
            return Open(() => page.ApplicationBar.MenuItems.OfType<ApplicationBarMenuItem>().First(m => m.Text == text).PerformClick());
        }
    }
}
