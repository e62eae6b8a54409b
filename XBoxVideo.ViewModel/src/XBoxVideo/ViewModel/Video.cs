/*
 * A Video is a catalogue title that reads its purchase, download and resume state from helper
 * classes by Id on each read, and asks remote services for stream locations and licences.
 * GetPreviewAssetLocation posts MediaId for a preview and reports back through properties and a
 * PreviewUrl change notification. GetAssetLocationForDownload and DownloadOfflineLicense both
 * start from the download media instance that PurchaseHistoryHelper picks out of ProviderContents,
 * and they report back through a callback. ProviderContents and the purchase history must
 * therefore be filled before either is called. DownloadData caches its lookup in a field until it
 * is set again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BrataLio.ViewModel;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A catalogue or collection title: a movie, series, season, episode or local video. Purchase
    /// state is looked up in the purchase history on every read.
    /// </summary>
    public class Video : ResultItem
    {
        /// <summary>
        /// Backing field for DownloadData; while it is null, the next read searches the stored
        /// downloads again.
        /// </summary>
        private DownloadModel downloadData;
        private string name;

        public Video()
        {
            // Each new instance starts with the "PreviewVideoSmall" placeholder image and an empty
            // ProviderContents list, so an instance that is never assigned a list still gives the
            // lookups an empty one rather than null.
            Image = new IsolatedImage(null, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], ImageSize.Medium, false, false, false);
            ProviderContents = new List<ProviderContent>();
        }

        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                // Of this file's properties, only Name, DownloadData and PreviewUrl raise change
                // notifications; bindings to the other auto-properties see only the value present
                // when they bind.
                RaisePropertyChanged("Name");
            }
        }

        public string ThumbnailUrl { get; set; }

        public string ThumbnailUrl_MusicHub { get; set; }

        public string BackgroundImageUrl { get; set; }

        public string ExplanationText { get; set; }

        public string LocalVideoUrl { get; set; }

        public string MediaId { get; set; }

        public string ParentId { get; set; }

        public string ShareUrl { get; set; }

        public VideoType VideoType { get; set; }

        public bool IsCollectionInstance { get; set; }

        public bool ShowDownloadStatusUI { get; set; }

        public double DurationInSeconds { get; set; }

        public bool IsClosedCaptioning { get; set; }

        public List<ClosedCaption> ClosedCaptions { get; set; }

        public List<ProviderContent> ProviderContents { get; set; }

        public LocationInfo StreamLocationInfo { get; set; }

        public IsolatedImage Image { get; set; }

        public IsolatedImage WideTileImage { get; set; }

        public string PreviewUrl { get; set; }

        public bool IsPreviewUrlAvailable { get; set; }

        public bool IsAssetLocationCompleted { get; set; }

        public string AssetLocationError { get; set; }

        public bool IsFreePrePurchased { get; set; }

        public string FreePurchaseSignedOffer { get; set; }

        public string FreePurchaseOfferId { get; set; }

        public string DownloadUrl { get; set; }

        public long SizeInBytes { get; set; }

        public bool IsPurchased
        {
            // Not stored here: each read asks the purchase history by Id, so the answer follows
            // the history once it loads, but no change notification is raised when it does.
            get { return PurchaseHistoryHelper.GetStatusIsPurchased(Id); }
        }

        public bool IsDownloadable
        {
            get { return PurchaseHistoryHelper.GetStatusIsDownloadable(Id); }
        }

        /// <summary>
        /// The signed-in user's resume entry for this title, created on first read.
        /// </summary>
        public PlaybackHistoryItem PlaybackHistoryItem
        {
            // Built from Id and DurationInSeconds, so DurationInSeconds should be set before the
            // first read.
            get { return PlaybackHelper.GetPlaybackItemInstance(Id, DurationInSeconds); }
        }

        /// <summary>
        /// On first read (also after being set to null), the signed-in user's stored download of
        /// this title, matched as VideoCollection.AttachDownloadStatus matches it; else a new one
        /// with status None.
        /// </summary>
        public DownloadModel DownloadData
        {
            get
            {
                // The search runs only while signed in. It needs both the title Id and the owner
                // XUID to match, so a download stored by another account on the same phone is not
                // picked up.
                if (downloadData == null && MainViewModel.Instance.IsAuthenticated)
                {
                    downloadData = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(n => n.Id.Equals(Id) && n.OwnerId.Equals(MainViewModel.Instance.AuthenticatedUser.XUID));
                }

                // Signed out or nothing stored: a new entry with status None is cached. Because
                // the field is then non-null, a later sign-in finds nothing new until DownloadData
                // is set to null.
                if (downloadData == null)
                {
                    downloadData = new DownloadModel();
                    downloadData.Status = Enums.DownloadStatus.None;
                }

                return downloadData;
            }

            set
            {
                downloadData = value;
                RaisePropertyChanged("DownloadData");
            }
        }

        /// <summary>
        /// A pinned movie or episode shows the medium front and back its details page composed
        /// into isolated storage, under the same title as a pinned series.
        /// </summary>
        public override CustomTileData PinTileData
        {
            get
            {
                // The same localized text goes on both faces of the tile.
                string title = MainViewModel.Instance.GetStringResource("WP8_VIDEO_VideoText");
                return new CustomTileData
                {
                    BackgroundImage = new Uri("isostore:" + string.Format(Constants.MediumTileBackgroundFileName, Id)),
                    BackBackgroundImage = new Uri("isostore:" + string.Format(Constants.MediumTileBackBackgroundFileName, Id)),
                    Title = title,
                    BackTitle = title,
                };
            }
        }

        public override void LoadIsoImages()
        {
            Image.LoadIsoImageAsync();
        }

        /// <summary>
        /// True when the download instance of this title has a licence recorded in the purchase
        /// history.
        /// </summary>
        public bool CheckLicenseAvailabilityonHistory()
        {
            MediaInstance mediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id, ProviderContents);
            // IsLicenseAvailable is nullable; null (never checked) counts the same as false.
            return mediaInstance != null && mediaInstance.IsLicenseAvailable.HasValue && mediaInstance.IsLicenseAvailable.Value;
        }

        /// <summary>
        /// Asks the delivery service where the preview of this title streams from. PreviewUrl or
        /// AssetLocationError is set, then IsAssetLocationCompleted.
        /// </summary>
        public void GetPreviewAssetLocation()
        {
            var wrh = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            // The endpoint is chosen by the current region's culture string.
            wrh.Request = string.Format(Constants.AssetLocationUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            wrh.AcceptHeaderRequired = true;
            // The same request template is used for downloads, filled there with the media
            // instance id, the licence right and "true" in place of MediaId, "Preview" and
            // "false".
            wrh.PostData = string.Format(Constants.AssetLocationRequest, MediaId, "Preview", "false", MainViewModel.Instance.DeviceUniqueId);
            wrh.DownloadFinished += (s, de) =>
            {
                // A transport error skips parsing, so the error branch below runs.
                LocationInfo locationInfo = string.IsNullOrEmpty(de.Error) ? LocationInfo.Parse(de.Result) : null;
                if (locationInfo != null && locationInfo.PlaybackUrl != null)
                {
                    PreviewUrl = locationInfo.PlaybackUrl;
                }
                else
                {
                    // With no transport error, the raw response body is stored as the error text,
                    // since it parsed to no playback URL.
                    AssetLocationError = string.IsNullOrEmpty(de.Error) ? de.Result : de.Error;
                }

                // Completion is flagged and PreviewUrl is raised on both outcomes, so a listener
                // must check AssetLocationError. A PreviewUrl from an earlier call is not cleared.
                IsAssetLocationCompleted = true;
                RaisePropertyChanged("PreviewUrl");
            };
            wrh.CallWebService();
        }

        /// <summary>
        /// Asks the delivery service where this title's download instance downloads from. The
        /// callback gets (success, the location with its DownloadUrl, error).
        /// </summary>
        public void GetAssetLocationForDownload(Action<bool, LocationOutput, string> callback)
        {
            MediaInstance mediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id, ProviderContents);
            // With no download instance in the history, no request is sent and the callback gets
            // failure with no error text.
            if (mediaInstance == null)
            {
                callback(false, null, null);
                return;
            }

            var wrh = new WebRequestHelper(RequestMethod.POST, ContentType.Xml);
            wrh.Request = string.Format(Constants.AssetLocationUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString);
            wrh.AcceptHeaderRequired = true;
            User user = MainViewModel.Instance.AuthenticatedUser;
            // The Authorization header is added only for a signed-in user holding the MMP service
            // token; otherwise the request goes without one.
            if (user != null && user.XSTSToken_MMP != null)
            {
                wrh.Headers = new Dictionary<string, string>();
                // The header pairs the first xui claim's uhs value with the token string.
                wrh.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", user.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, user.XSTSToken_MMP.Token));
            }

            // The instance id loses its "urn:uuid:" prefix and is upper-cased, e.g.
            // "urn:uuid:ab-12" becomes "AB-12".
            wrh.PostData = string.Format(Constants.AssetLocationRequest, mediaInstance.MediaInstanceId.Replace("urn:uuid:", "").ToUpper(), mediaInstance.LicenseRight, "true", MainViewModel.Instance.DeviceUniqueId);
            wrh.DownloadFinished += (s, de) =>
            {
                AssetLocation location = string.IsNullOrEmpty(de.Error) ? AssetLocation.Parse(de.Result) : null;
                // Only the first location output is used, and it counts only if it carries a
                // DownloadUrl.
                LocationOutput output = location != null && location.LocationOutputs != null ? location.LocationOutputs.FirstOrDefault() : null;
                if (output != null && output.DownloadUrl != null)
                {
                    callback(true, output, null);
                }
                else
                {
                    // On failure, the error text is the transport error or, failing that, the
                    // response body.
                    callback(false, null, string.IsNullOrEmpty(de.Error) ? de.Result : de.Error);
                }
            };
            wrh.CallWebService();
        }

        /// <summary>
        /// Requests the offline licence of this title's download instance from the licensing
        /// service. The callback gets (success, error response, error message); on success the
        /// instance is marked licensed in the purchase history.
        /// </summary>
        public void DownloadOfflineLicense(Action<bool, string, string> callback)
        {
            MediaInstance mediaInstance = PurchaseHistoryHelper.GetDownloadMediaInstance(Id, ProviderContents);
            PurchasedItem purchasedItem = PurchaseHistoryHelper.GetPurchasedItem(Id);
            // Among the provider contents for the download instance, this takes the first offer
            // instance whose OfferId matches the purchased item's OfferId. Its signed policy
            // ticket becomes the licence request.
            ProviderOfferInstance offerInstance = ProviderContents == null || mediaInstance == null ? null :
                ProviderContents.Where(p => p.MediaInstanceID == mediaInstance.MediaInstanceId && p.OfferInstances != null)
                    .SelectMany(p => p.OfferInstances).FirstOrDefault(o => o.OfferId == purchasedItem.OfferId);

            // With no matching offer or no licensing token, the callback reports failure before
            // any request is sent.
            if (offerInstance == null || MainViewModel.Instance.AuthenticatedUser == null || MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken == null)
            {
                callback(false, null, null);
                return;
            }

            var request = new LicenseRequest
            {
                ClientChallenge = string.Empty,
                ClientType = "WinPhone8Video",
                DeviceName = string.Format(Constants.InventoryDeviceNameFormat, MainViewModel.Instance.DeviceUniqueId),
                PolicyTicket = offerInstance.SignedLicensePolicyTicket
            };

            var token = MainViewModel.Instance.AuthenticatedUser.XSTSLicensingToken;
            var wrh = new WebRequestHelper(RequestMethod.POST, ContentType.JSON);
            wrh.Request = Constants.AcquireLicenseUrl;
            wrh.AcceptHeaderRequired = true;
            wrh.Headers = new Dictionary<string, string>();
            // This request is signed with the licensing token, not the MMP token used for asset
            // locations.
            wrh.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", token.DisplayClaims.Xui[0].Uhs, token.Token));
            wrh.PostData = Serializer.SerializeToJsonString(request);
            wrh.DownloadFinished += (s, de) =>
            {
                XdlcLicenseResponse response = string.IsNullOrEmpty(de.Error) ? XdlcLicenseResponse.Parse(de.Result) : null;
                // Success needs at least one key in the parsed response.
                if (response != null && response.Keys != null && response.Keys.Count > 0)
                {
                    // The flag is set on the instance object returned by the history lookup above,
                    // which CheckLicenseAvailabilityonHistory also reads through the same helper.
                    mediaInstance.IsLicenseAvailable = true;
                    callback(true, null, null);
                }
                else
                {
                    // On failure, the service's error text or response goes in the second
                    // argument; the third stays null.
                    callback(false, string.IsNullOrEmpty(de.Error) ? de.Result : de.Error, null);
                }
            };
            wrh.CallWebService();
        }
    }
}
