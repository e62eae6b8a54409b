/*
 * Plain data pairing an item Id with an offer Id and an XUID.
 */
namespace DaldaVan.ViewModel
{
    public class RentedHistoryItem
    {
        public string Id { get; set; }

        public string OfferId { get; set; }

        public string XUID { get; set; }
    }
}
