using System.Collections.Generic;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// What a streaming licence request needs: the right, the title's files and the offer.
    /// </summary>
    public class LicenseAcquirerData
    {
        public string LicenseRight { get; set; }

        public List<ProviderContent> ProviderContents { get; set; }

        public string OfferId { get; set; }

        public bool UseMDS { get; set; }
    }

    /// <summary>
    /// The player's licence acquirer for one streaming title and concurrency mode.
    /// </summary>
    public class LicenseAcquirerMDS
    {
        public LicenseAcquirerMDS(LicenseAcquirerData data, ConcurrencyMode mode)
        {
            Data = data;
            Mode = mode;
        }

        public LicenseAcquirerData Data { get; private set; }

        public ConcurrencyMode Mode { get; private set; }
    }
}
