using System;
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
    /// Why a licence could not be had.
    /// </summary>
    public class LicenseFailureEventArgs : EventArgs
    {
    }

    /// <summary>
    /// The player's licence acquirer for one streaming title and concurrency mode. The player asks
    /// it for a licence when it opens protected media; WasRequested tells whether it was asked.
    /// </summary>
    public class LicenseAcquirerMDS : System.Windows.Media.LicenseAcquirer
    {
        public LicenseAcquirerMDS(LicenseAcquirerData data, ConcurrencyMode mode)
        {
            Data = data;
            Mode = mode;
        }

        public LicenseAcquirerData Data { get; private set; }

        public ConcurrencyMode Mode { get; private set; }

        public bool WasRequested { get; private set; }

        public event EventHandler<XdlcLicenseResponse> LicenseAcquired;

        public event EventHandler<LicenseFailureEventArgs> LicenseAcquiringFailed;
    }
}
