/*
 * Describes one purchasable offer and builds its display title from localized string resources,
 * based on the distribution right, delivery format and video format. IsPlayable checks the offer
 * id against the offer instances of a list of providers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class OfferDetail
    {
        public PurchaseAction DistributionRight { get; set; }

        public DeliveryFormat DeliveryFormatType { get; set; }

        public string SignedOffer { get; set; }

        public double Price { get; set; }

        public string DisplayPrice { get; set; }

        public VideoFormat VideoFormatType { get; set; }

        public string OfferId { get; set; }

        public string DisplayId { get; set; }

        /// <summary>
        /// Example: an HD rental delivered by streaming gives the HD text, a space, then the stream
        /// caps text. Any action other than Rent uses the download-stream text, whatever the
        /// delivery format.
        /// </summary>
        public string OfferDetailsTitle
        {
            get
            {
                var distributionText = string.Empty;
                var formatText = string.Empty;

                if (DistributionRight == PurchaseAction.Rent)
                {
                    // A rental with any other delivery format leaves the distribution text empty.
                    switch (DeliveryFormatType)
                    {
                        case DeliveryFormat.Streaming:
                            distributionText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_StreamCapsText");
                            break;

                        case DeliveryFormat.Progressive:
                            distributionText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadCapsText");
                            break;
                    }
                }
                else
                {
                    distributionText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_DownloadStreamText");
                }

                switch (VideoFormatType)
                {
                    case VideoFormat.HD:
                        formatText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_HDText");
                        break;

                    case VideoFormat.SD:
                        formatText = MainViewModel.Instance.GetStringResource("WP8_VIDEO_SDText");
                        break;
                }

                // Missing parts stay empty, so the title can start or end with a space.
                return string.Format("{0} {1}", formatText, distributionText);
            }
        }

        public string OfferInstanceId { get; set; }

        public bool IsPlayable(List<ProviderContent> playableProviders)
        {
            // Ids are compared ignoring case, and providers without instances and instances
            // without an id are skipped. An empty list or a null OfferId gives false, and a null
            // list throws.
            return playableProviders.Any(p => p.OfferInstances != null && p.OfferInstances.Any(o => o.OfferId != null && o.OfferId.Equals(OfferId, StringComparison.OrdinalIgnoreCase)));
        }
    }
}
