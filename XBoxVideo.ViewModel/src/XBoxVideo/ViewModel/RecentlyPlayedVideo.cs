/*
 * Holds what the app keeps about one recently played video: its identity, title and type,
 * duration, caption data, URLs for playback, background and sharing, stream location and provider
 * contents. Every field is a plain settable property on top of ResultItem.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;
using Microsoft.Phone.Info;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    [SuppressMessage( "Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling" )]
    public class RecentlyPlayedVideo : BrataLio.ViewModel.ResultItem
    {
        /// <summary>
        /// Nothing is initialised here, so ClosedCaptions and ProviderContents start out null.
        /// </summary>
        public RecentlyPlayedVideo()
        { }

        public String MediaId { get; set; }
        public String Name { get; set; }
        public VideoType VideoType { get; set; }
        public double DurationInSeconds { get; set; }
        public bool IsClosedCaptioning { get; set; }
        public String PlayUrl { get; set; }
        public String BackgroundImageUrl { get; set; }
        public List<ClosedCaption> ClosedCaptions { get; set; }

        public String ShareUrl { get; set; }
        public LocationInfo StreamLocationInfo { get; set; }

        public List<ProviderContent> ProviderContents { get; set; }
    }
}
