/*
 * Describes one deliverable media file: instance Id, address, size, format, encoding, caption
 * files and offer instances. PlayBack keeps a list of these and passes it into license data.
 */
using System.Collections.Generic;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{
    public class ProviderContent
    {
        public string MediaInstanceID { get; set; }

        public string Url { get; set; }

        public bool ClosedCaptioning { get; set; }

        public long SizeInBytes { get; set; }

        public string ResolutionFormat { get; set; }

        public string VideoEncoding { get; set; }

        public List<ClosedCaption> ClosedCaptionFiles { get; set; }

        public List<ProviderOfferInstance> OfferInstances { get; set; }
    }
}
