/*
 * Models one playable video and keeps shared app settings, reached through
 * MainViewModel.Instance.AppSettings, in step with it. Those settings are the playback history
 * list, the single recently played slot and a music hub map capped at 25 entries.
 * WriteToPlaybackHistory records the resume point. StoreRecentlyPlayedVideo and
 * RemoveRecentlyPlayedVideo fill or clear the slot and notify the home view model.
 * UpdateMusicHubData stores the text built by CreateUrl. The license methods look the item up in
 * purchase history.
 */
using BrataLio.ViewModel;
using Microsoft.Phone.Tasks;
using Microsoft.Phone.UserData;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Windows;
using System.Windows.Controls;
using XBoxVideo.ViewModel.Enums;
using XBoxVideo.ViewModel;

namespace DaldaVan.ViewModel
{
    public class PlayBack : ResultItem
    {

        public string ShareUrl { get; set; }

        public Uri PlayerSource { get; set; }

        public string OfflineUrl { get; set; }

        public DownloadLocation OfflineFileLocation { get; set; }

        public bool IsClosedCaptioning { get; set; }

        public List<ClosedCaption> ClosedCaptions { get; set; }

        public bool IsPurchased { get; set; }

        public double DurationinSeconds { get; set; }

        /// <summary>
        /// Searched again on every read, so each access scans the history. Local videos match by Id
        /// alone. Other videos must also match the signed-in user's XUID, so one title can have an
        /// entry per user.
        /// </summary>
        public PlaybackHistoryItem PlaybackHistoryItem
        {
            get
            {
                if (MediaType == VideoType.LocalVideo)
                {
                    return
                        MainViewModel.Instance.AppSettings.PlaybackHistory.Where(p => p.Id == Id).FirstOrDefault();
                }
                else
                {
                    return
                        MainViewModel.Instance.AppSettings.PlaybackHistory.Where(
                            p => p.Id == Id && p.XUID == MainViewModel.Instance.AuthenticatedUser.XUID).FirstOrDefault();
                }
            }
        }

        public IsolatedImage WideTileImage { get; set; }

        public IsolatedImage MusicHubImage { get; set; }

        public VideoType MediaType { get; set; }

        public string BackgroundImageUrl { get; set; }

        public string Name { get; set; }

        public string MediaId { get; set; }

        public PlaybackType PlaybackType { get; set; }

        public LocationInfo StreamLocationInfo { get; set; }

        public bool IsLocalVideo
        {
            get
            {
                return MediaType == VideoType.LocalVideo;
            }
        }

        public List<ProviderContent> ProviderContents { get; set; }

		public void WriteToPlaybackHistory(TimeSpan startupPosition, bool isPlaybackEnded)
		{
			// Only purchased titles for a signed-in user, or local videos, are recorded; anything
			// else leaves the history unchanged.
			if ((MainViewModel.Instance.IsAuthenticated && IsPurchased) || MediaType == VideoType.LocalVideo)
			{
				if (PlaybackHistoryItem != null)
				{
					// A finished playback resets the resume point to zero. Stopping at 90 s of a
					// 600 s video stores 90, which PercentagePlayed shows as 15.
					PlaybackHistoryItem.StartupPositioninSeconds = isPlaybackEnded ? 0 : startupPosition.TotalSeconds;

					// Duration, date and local flag change only on a stop before the end, so
					// finishing a video leaves its last played date as it was.
					if (!isPlaybackEnded)
					{
						PlaybackHistoryItem.DurationinSeconds = DurationinSeconds;
						PlaybackHistoryItem.LastPlayedDate = DateTime.UtcNow;
						PlaybackHistoryItem.IsLocalVideo = MediaType == VideoType.LocalVideo;
					}
				}
				else
				{
					// With no entry yet, a playback that already ended adds nothing; only an
					// unfinished one creates an entry.
					if (!isPlaybackEnded)
					{
						PlaybackHistoryItem playbackHistoryItem = new PlaybackHistoryItem
						{
							Id = Id,
							DurationinSeconds = DurationinSeconds,
							StartupPositioninSeconds = startupPosition.TotalSeconds,
							XUID = MainViewModel.Instance.AuthenticatedUser.XUID,
							LastPlayedDate = DateTime.UtcNow,
							IsLocalVideo = MediaType == VideoType.LocalVideo
						};

						MainViewModel.Instance.AppSettings.PlaybackHistory.Add(playbackHistoryItem);
					}
				}
			}
		}

        /// <summary>
        /// Clears the slot only when it holds this item's Id, then notifies the home view model if
        /// one exists so bound views refresh.
        /// </summary>
        public void RemoveRecentlyPlayedVideo()
        {
            if ((MainViewModel.Instance.AppSettings.RecentlyPlayedVideo != null)
                    && (MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id == Id))
            {
                MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = null;

                if (MainViewModel.Instance.HomeViewModel != null)
                {
                    MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("RecentlyPlayedVideo");
                }
            }
        }

        public void StoreRecentlyPlayedVideo()
        {
            // If the slot already holds this Id it returns at once, so later changes to this item
            // do not reach the stored copy.
            if ((MainViewModel.Instance.AppSettings.RecentlyPlayedVideo != null)
                    && (MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id == Id))
            {
                return;
            }

            RecentlyPlayedVideo recentlyPlayedVideo = new RecentlyPlayedVideo();
            recentlyPlayedVideo.Id = Id;
            recentlyPlayedVideo.Name = Name;
            recentlyPlayedVideo.DisplayName = DisplayName;
            recentlyPlayedVideo.DurationInSeconds = DurationinSeconds;
            recentlyPlayedVideo.PlayUrl = Convert.ToString(PlayerSource);
            recentlyPlayedVideo.IsClosedCaptioning = IsClosedCaptioning;
            // The caption and provider lists are assigned by reference, so the stored entry shares
            // them with this item.
            recentlyPlayedVideo.ClosedCaptions = ClosedCaptions;
            recentlyPlayedVideo.BackgroundImageUrl = BackgroundImageUrl;
            recentlyPlayedVideo.VideoType = MediaType;
            recentlyPlayedVideo.MediaId = MediaId;
            recentlyPlayedVideo.ShareUrl = ShareUrl;
            recentlyPlayedVideo.ProviderContents = ProviderContents;

            MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = recentlyPlayedVideo;

            if (MainViewModel.Instance.HomeViewModel != null)
            {
                MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("RecentlyPlayedVideo");
            }
        }

        /// <summary>
        /// Stores this item's serialised text in the music hub map keyed by Id; a null map is
        /// started fresh and written back in either branch below.
        /// </summary>
        public void UpdateMusicHubData()
        {
            string url = CreateUrl();

            Dictionary<string, string> urlMapper = MainViewModel.Instance.AppSettings.MusicHubUrlMapper;

            if (urlMapper == null)
            {
                urlMapper = new Dictionary<string, string>();
            }

            // Removing an existing entry first makes a replay of the same Id replace it, leaving
            // the count unchanged.
            if (urlMapper.ContainsKey(this.Id))
            {
                urlMapper.Remove(this.Id);
            }

            // The pairs pass through a list so this Id's pair is appended after all the others
            // before the dictionary is rebuilt.
            var list = urlMapper.ToList();
            list.Add(new KeyValuePair<string, string>(this.Id, url));
            urlMapper = list.ToDictionary(x => x.Key, x => x.Value);

            // The count passes 25 only when a new Id joins a full map: 25 plus one makes 26, the
            // first entry enumerated is dropped and 25 remain.
            if (urlMapper.Count > 25)
            {
                string removableRemovableKeyname = urlMapper.First().Key;
                string removableRemovableKeyUrl = urlMapper[removableRemovableKeyname];

                // The dropped entry's text is parsed first to read its IsAvailableOffline value,
                // written by CreateUrl as True or False; tile images are deleted only when it is
                // False.
                Dictionary<string, string> values = ExtentionMethods.ParseQueryString(removableRemovableKeyUrl);
                urlMapper.Remove(removableRemovableKeyname);
                MainViewModel.Instance.AppSettings.MusicHubUrlMapper = urlMapper;

                if (!Convert.ToBoolean(values["IsAvailableOffline"]))
                {
                    MainViewModel.Instance.RemovePlayBackCachedTileImages(removableRemovableKeyname);
                }
            }
            else
            {
                MainViewModel.Instance.AppSettings.MusicHubUrlMapper = urlMapper;
            }
        }

        /// <summary>
        /// Serialises this item into Key=Value pairs joined by &amp;, the form UpdateMusicHubData
        /// stores and later parses back.
        /// </summary>
        private string CreateUrl()
        {
            string closedCaptionName = string.Empty;
            string closedCaptionUrl = string.Empty;

            #region set closedCaption Name and Url

            // Only the first caption track is recorded; with no captions both fields stay empty.
            if (ClosedCaptions != null && ClosedCaptions.Count > 0)
            {
                closedCaptionName = ClosedCaptions[0].Name;
                closedCaptionUrl = ClosedCaptions[0].Url;
            }

            #endregion set closedCaption Name and Url

            // When an offline address exists it takes the place of the player source, and
            // IsAvailableOffline is written as True.
            bool isOfflineUrl = OfflineUrl != null ? true : false;
            // Without stream location info, the key Id, stream address and license ticket are
            // written as empty values.
            string streamingKeyId = this.StreamLocationInfo != null ? this.StreamLocationInfo.KeyId : string.Empty;
            string streamingLocationUrl = this.StreamLocationInfo != null ? this.StreamLocationInfo.PlaybackUrl : string.Empty;
            string signedLicensePolicyTicket = this.StreamLocationInfo != null ? this.StreamLocationInfo.SignedLicensePolicyTicket : string.Empty;
            // A video with no tile picture (a personal clip) keeps no picture address.
            string backgroundImageUrl = this.WideTileImage != null ? string.Format("http://{0}", this.WideTileImage.CacheFileName) : string.Empty;

            string url = string.Format("Id={0}&Title={1}&MediaId={2}&IsClosedCaptioning={3}&DurationInSeconds={4}&IsPurchased={5}&PlayerSource={6}&MediaType={7}&ClosedCaptionLanguage={8}&ClosedCaptionUrl={9}&IsAvailableOffline={10}&ShareUrl={11}&BackgroundImageUrl={12}&StreamLocationKeyId={13}&StreamLocationUrl={14}&SignedLicensePolicyTicket={15}&PlayBackType={16}&Name={17}&XUID={18}",
                this.Id, DisplayName, MediaId, IsClosedCaptioning, DurationinSeconds, IsPurchased, isOfflineUrl ? OfflineUrl : this.PlayerSource.ToString(),
                MediaType, closedCaptionName, closedCaptionUrl, isOfflineUrl, ShareUrl, backgroundImageUrl, streamingKeyId, streamingLocationUrl, signedLicensePolicyTicket,
                PlaybackType, Name, MainViewModel.Instance.AuthenticatedUser.XUID);

            return url;
        }

        /// <summary>
        /// The streaming media instance for this Id supplies the license right, which is left empty
        /// when none is found. The purchased item supplies the offer Id.
        /// </summary>
        public LicenseAcquirerData GetLicenseAcquirerData()
        {
            MediaInstance mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);
            PurchasedItem purchasedItem = PurchaseHistoryHelper.GetPurchasedItem(Id);
            string right = string.Empty;

            if (mediaInstance != null)
            {
                right = mediaInstance.LicenseRight.ToString();
            }

            return new LicenseAcquirerData
            {
                LicenseRight = right,
                ProviderContents = ProviderContents,
                OfferId = purchasedItem.OfferId,
                UseMDS = false
            };
        }

        /// <summary>
        /// Builds the same license data as GetLicenseAcquirerData, with UseMDS also false, and
        /// wraps it in a LicenseAcquirerMDS with the requested concurrency mode.
        /// </summary>
        public LicenseAcquirerMDS GetLicenseAcquirerForStreaming(ConcurrencyMode mode)
        {
            LicenseAcquirerMDS acquirer = null;

            MediaInstance mediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(Id);
            string right = string.Empty;

            if (mediaInstance != null)
            {
                right = mediaInstance.LicenseRight.ToString();
            }

            PurchasedItem purchasedItem = PurchaseHistoryHelper.GetPurchasedItem(Id);

            LicenseAcquirerData licenseAcquirerData = new LicenseAcquirerData
            {
                LicenseRight = right,
                ProviderContents = ProviderContents,
                OfferId = purchasedItem.OfferId,
                UseMDS = false
            };

            acquirer = new LicenseAcquirerMDS(licenseAcquirerData, mode);
            return acquirer;
        }
    }
}
