using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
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

        /// <summary>
        /// The player asks for a licence: the request goes to the licensing service as
        /// ManualLicenseChecker makes it, for the file of the title's offer, and the answer raises
        /// LicenseAcquired or LicenseAcquiringFailed, then tells the player whether a licence came.
        /// </summary>
        protected override void OnAcquireLicense(Stream licenseChallenge, Uri licenseServerUri)
        {
            WasRequested = true;
            ProviderContent content = Data.ProviderContents == null ? null : Data.ProviderContents.FirstOrDefault(p => p.OfferInstances != null && p.OfferInstances.Any(o => o.OfferId == Data.OfferId));
            new ManualLicenseChecker(content == null ? null : content.MediaInstanceID, (acquired, response) =>
            {
                if (acquired && LicenseAcquired != null)
                {
                    LicenseAcquired(this, response);
                }
                else if (!acquired && LicenseAcquiringFailed != null)
                {
                    LicenseAcquiringFailed(this, new LicenseFailureEventArgs());
                }

                SetLicenseResponse(acquired ? new MemoryStream() : null);
            }).Check(Data);
        }
    }
}
