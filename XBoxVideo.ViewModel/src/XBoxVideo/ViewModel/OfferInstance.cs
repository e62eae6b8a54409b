using System.Collections.Generic;
using System.Linq;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The offers of one title and the buy and rent prices shown for the selected format.
    /// </summary>
    public class OfferInstance : ResultItem
    {
        private string buyPrice;
        private string rentPrice;
        private string buyDisplayPrice;
        private string rentDisplayPrice;

        public List<OfferDetail> OfferDetailsList { get; set; }

        /// <summary>
        /// Whether the offer chosen is bought or rented.
        /// </summary>
        public PurchaseAction SelectedPurchaseType { get; set; }

        /// <summary>
        /// The offers a purchase can be made from: the same list as OfferDetailsList.
        /// </summary>
        public IEnumerable<OfferDetail> AvailablePurchaseOptions
        {
            get { return OfferDetailsList ?? new List<OfferDetail>(); }
        }

        /// <summary>
        /// True when one of the offers costs nothing.
        /// </summary>
        public bool IsFree
        {
            get { return OfferDetailsList != null && OfferDetailsList.Any(p => p.Price == 0); }
        }

        public bool IsPriceAvailable
        {
            get { return !string.IsNullOrEmpty(BuyPrice) || !string.IsNullOrEmpty(RentPrice); }
        }

        public string BuyPrice
        {
            get { return buyPrice; }
            set
            {
                buyPrice = value;
                RaisePropertyChanged("BuyPrice");
            }
        }

        public string RentPrice
        {
            get { return rentPrice; }
            set
            {
                rentPrice = value;
                RaisePropertyChanged("RentPrice");
            }
        }

        public string BuyDisplayPrice
        {
            get { return buyDisplayPrice; }
            set
            {
                buyDisplayPrice = value;
                RaisePropertyChanged("BuyDisplayPrice");
            }
        }

        public string RentDisplayPrice
        {
            get { return rentDisplayPrice; }
            set
            {
                rentDisplayPrice = value;
                RaisePropertyChanged("RentDisplayPrice");
            }
        }
    }
}
