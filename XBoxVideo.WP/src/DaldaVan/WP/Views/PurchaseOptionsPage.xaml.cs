/*
 * Shows the delivery choice for a rental and starts its purchase. On load it clears the navigation
 * busy flag and, unless restored from tombstoning, preselects streaming when available, otherwise
 * download. Continue picks the first rent offer matching the checked format and passes its ids,
 * signed offer and selected purchase type to the purchase helper.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using XBoxVideo.UI.Helper;
using XBoxVideo.ViewModel;
using BrataLio.BaseUI;
using BrataLio.ViewModel;

namespace DaldaVan.WP.Views
{
    public partial class PurchaseOptionsPage : BaseUserControl
    {
        private PurchaseOptionsViewModel dataContext;

        public PurchaseOptionsPage()
        {
            this.InitializeComponent();
            Loaded += PurchaseOptionsPage_Loaded;
        }

        private void PurchaseOptionsPage_Loaded(object sender, RoutedEventArgs e)
        {
            MainViewModel.Instance.SetAppBusy("Navigation", false);

            dataContext = DataContext as PurchaseOptionsViewModel;

            // After tombstoning the radio buttons are left as they are; otherwise streaming takes
            // precedence when both formats are available.
            if (!MainVMBase.IsFromTombStoning)
            {
                if ((dataContext != null) && (dataContext.StreamAvailable))
                {
                    StreamingRadioButton.IsChecked = true;
                }
                else if ((dataContext != null) && (dataContext.DownloadAvailable))
                {
                    DownloadRadioButton.IsChecked = true;
                }
            }
        }

        private void CancelBuyButton_Click(object sender, RoutedEventArgs e)
        {
            UIHelper.HandleBackNavigation();
        }

        private void ContinueBuyButton_Click(object sender, RoutedEventArgs e)
        {
            // Cast afresh from DataContext; this local hides the field set on load.
            var dataContext = DataContext as PurchaseOptionsViewModel;

            OfferDetail item;

            // Any state other than streaming being checked selects the Progressive offer.
            if (StreamingRadioButton.IsChecked.Value)
            {
                item = dataContext.RentOffers.FirstOrDefault(o => o.DeliveryFormatType == DeliveryFormat.Streaming);
            }
            else
            {
                item = dataContext.RentOffers.FirstOrDefault(o => o.DeliveryFormatType == DeliveryFormat.Progressive);
            }

            // When no offer matches the chosen format, the click does nothing.
            if (item != null)
                PurchaseHelper.InitiatePurchase(item.DisplayId, item.OfferId, item.SignedOffer, dataContext.MediaOfferInstance.SelectedPurchaseType);
        }
    }
}
