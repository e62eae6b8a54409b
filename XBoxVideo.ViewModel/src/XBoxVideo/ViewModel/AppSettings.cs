using System.Collections.Generic;
using System.Collections.ObjectModel;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The app's settings and stored lists, kept between runs by MainViewModel under
    /// Constants.DefaultAppSettingsId.
    /// </summary>
    public class AppSettings
    {
        public AppSettings()
        {
            CurrentRegionCultureString = "en-US";
            CurrentRegionString = "US";
            CurrentLanguage = "en";
            IsSupportingMovieStore = true;
            IsSupportingTVStore = true;
            DownloadItems = new List<DownloadModel>();
            PlaybackHistory = new List<PlaybackHistoryItem>();
            RentedHistory = new List<RentedHistoryItem>();
            MusicHubUrlMapper = new Dictionary<string, string>();
        }

        public string CurrentRegionCultureString { get; set; }

        public string CurrentRegionString { get; set; }

        public string CurrentLanguage { get; set; }

        public string HashEdsGenericValue { get; set; }

        public string HashEdsDetailsValue { get; set; }

        public string HashEdsBrowseValue { get; set; }

        public string HashPurchaseHistoryValue { get; set; }

        public bool IsSupportingMovieStore { get; set; }

        public bool IsSupportingTVStore { get; set; }

        public bool IsSupportingLastNightShow { get; set; }

        /// <summary>
        /// The player repeats a title when it ends.
        /// </summary>
        public bool IsRepeatOn { get; set; }

        /// <summary>
        /// The caption language last chosen in the player (null: captions off).
        /// </summary>
        public string SelectedClosedCaptionLanguage { get; set; }

        public bool IsTermsAccepted { get; set; }

        public string MinVideoSignInSupportedVersion { get; set; }

        public string MinVideoAppSupportedVersion { get; set; }

        public string MinVideoServiceSupportedVersion { get; set; }

        public string PackageVersion { get; set; }

        public string InstallId { get; set; }

        public List<DownloadModel> DownloadItems { get; set; }

        public List<PlaybackHistoryItem> PlaybackHistory { get; set; }

        public RecentlyPlayedVideo RecentlyPlayedVideo { get; set; }

        /// <summary>
        /// The purchase history as last saved; it is handed to MainViewModel when the history is
        /// loaded from the cache.
        /// </summary>
        public ObservableCollection<PurchasedItem> PurchaseHistory { get; set; }

        public List<RentedHistoryItem> RentedHistory { get; set; }

        public Dictionary<string, string> MusicHubUrlMapper { get; set; }
    }
}
