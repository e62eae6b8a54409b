/*
 * Holds a title's display details and its offers, and derives the buy and rent choices the
 * purchase screen shows. Offers are filtered to the title's MediaFormat and cached on the first
 * non-empty read. AvailableOffers and MediaFormat must therefore be set before BuyOffer,
 * RentOffers, or the availability and price properties are read.
 */
using BrataLio.ViewModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;


namespace XBoxVideo.ViewModel
{
    public class PurchaseOptionsViewModel : ResultItem
    {
        #region Members

        private OfferDetail buyOffer;
        private List<OfferDetail> rentOffers;

        #endregion Members

        #region Properties

        public string Name { get; set; }

        public string ReleaseDate { get; set; }

        public string DisplayDuration { get; set; }

        public string ParentalRating { get; set; }

        public string Genre { get; set; }

        public Studio Studio { get; set; }

        public VideoType MediaType { get; set; }

        public bool IsHDDownloadSupported
        {
            get
            {
                // True for any format except HD. DownloadAvailable uses it, so HD titles never
                // offer a rental download.
                return (this.MediaFormat == VideoFormat.HD) ? false : true;
            }
        }

        public VideoFormat MediaFormat { get; set; }

        public string SeasonName { get; set; }

        public string EpisodeTitle { get; set; }

        public IsolatedImage Image { get; set; }

        public OfferInstance MediaOfferInstance { get; set; }

        public OfferDetail SelectedOffer { get; set; }

        public List<OfferDetail> AvailableOffers { get; set; }

        public OfferDetail BuyOffer
        {
            get
            {
                if (buyOffer == null)
                {
                    // Cached only once a match is found; while none exists, the query reruns on
                    // each read. AvailableOffers must not be null here.
                    buyOffer = this.AvailableOffers.FirstOrDefault(o => o.DistributionRight == PurchaseAction.Buy && o.VideoFormatType == this.MediaFormat);
                }
                return buyOffer;
            }
        }

        public List<OfferDetail> RentOffers
        {
            get
            {
                // An empty list, including the one the constructor creates, means not yet filled.
                // A title without rent offers therefore reruns the query on every read.
                if (rentOffers.Count == 0)
                {
                    rentOffers = this.AvailableOffers.Where(o => o.DistributionRight == PurchaseAction.Rent && o.VideoFormatType == this.MediaFormat).ToList();
                }
                return rentOffers;
            }
        }

        public bool DownloadAvailable
        {
            get
            {
                if (RentOffers != null && this.IsHDDownloadSupported)
                {
                    // Needs both a non-HD format and a rent offer with progressive delivery.
                    return this.RentOffers.Any(o => o.DeliveryFormatType == DeliveryFormat.Progressive);
                }
                return false;
            }
        }

        public bool StreamAvailable
        {
            get
            {
                if (RentOffers != null)
                {
                    return this.RentOffers.Any(o => o.DeliveryFormatType == DeliveryFormat.Streaming);
                }
                return false;
            }
        }

        public string DownloadPrice
        {
            get { return RentPrice(DeliveryFormat.Progressive); }
        }

        public string StreamPrice
        {
            get { return RentPrice(DeliveryFormat.Streaming); }
        }

        // The delivery's own rent offer's price; none when the title has no such offer.
        private string RentPrice(DeliveryFormat delivery)
        {
            // If several rent offers share the delivery format, the first one's price is used.
            OfferDetail offer = this.RentOffers.FirstOrDefault(o => o.DeliveryFormatType == delivery);
            return offer != null ? offer.DisplayPrice : null;
        }

        #endregion Properties

        #region Constructors

        public PurchaseOptionsViewModel()
        {
            // Starts with no URL, showing the small preview placeholder until a real image is set.
            this.Image = new IsolatedImage(null, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], ImageSize.VerySmall, false, false, false);
            this.MediaOfferInstance = new OfferInstance();
            // RentOffers reads Count before filling, so this list must exist from the start.
            this.rentOffers = new List<OfferDetail>();
        }

        #endregion Constructors
    }
}
