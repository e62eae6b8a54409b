/*
 * Plain data for one offer instance of provider content, reached through
 * ProviderContent.OfferInstances.
 */
namespace DaldaVan.ViewModel
{
    public class ProviderOfferInstance
    {
        public string OfferId { get; set; }
        
        public string OfferInstanceId { get; set; }
        
        public string DistributionRight { get; set; }

        public string DeliveryFormat { get; set; }

        public string SignedLicensePolicyTicket { get; set; }
    }
}
