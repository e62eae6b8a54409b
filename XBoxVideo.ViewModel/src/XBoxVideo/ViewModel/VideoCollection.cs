/*
 * Turns a service response into a bindable list of Video items, parsing either an XML content
 * manifest or JSON depending on ClassID. Both parsers build a local list first, then update
 * Collection inside a dispatcher callback, pick the tile type from the first item and call
 * base.SetResult. The JSON path works with an optional paging service: offset 0 starts a fresh
 * list, any later offset appends, and the offset then advances to the item count. Changes to the
 * busy flag are passed on to a parent StoreViewModel. Download progress listeners from the app's
 * saved download items can be attached to or detached from the listed videos.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Xml.Linq;
using BrataLio.ViewModel;
using Newtonsoft.Json.Linq;
using XBoxVideo.ViewModel.Enums;

namespace XBoxVideo.ViewModel
{
    public class VideoCollection : ResultItems<Video>
    {
        XNamespace atomns = "http://www.w3.org/2005/Atom";
        private string errorMessage;
        private bool isMovie;
        private bool isSmallTile;
        private bool isRequestBusy;
        private string header;

        /// <summary>
        /// Backing storage for MovieTileType; setting it directly raises no change notification.
        /// </summary>
        public TileType movieTileType { get; set; }

        public ResultItem Parent { get; set; }

        public string Header
        {
            get { return header; }
            set
            {
                if (header != value)
                {
                    header = value;
                    RaisePropertyChanged("Header");
                }
            }
        }

        /// <summary>
        /// Setting this also notifies HasErrorMessage because that value is derived from it; there
        /// is no equality check, so every set notifies.
        /// </summary>
        public string ErrorMessage
        {
            get { return errorMessage; }
            set
            {
                errorMessage = value;
                RaisePropertyChanged("ErrorMessage");
                RaisePropertyChanged("HasErrorMessage");
            }
        }

        public Boolean HasErrorMessage
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        public TileType MovieTileType
        {
            get { return movieTileType; }
            set
            {
                movieTileType = value;
                RaisePropertyChanged("MovieTileType");
            }
        }

        public bool IsRequestBusy
        {
            get { return isRequestBusy; }
            set
            {
                isRequestBusy = value;
                RaisePropertyChanged("IsRequestBusy");
                // Besides its own notification, the parent is told through
                // StoreRequestBusyChanged, with null event args, but only when the parent is a
                // StoreViewModel and a handler is set.
                var storeViewModel = Parent as StoreViewModel;
                if (storeViewModel != null)
                {
                    if (storeViewModel.StoreRequestBusyChanged != null)
                    {
                        storeViewModel.StoreRequestBusyChanged(this, null);
                    }
                }
            }
        }

        public VideoCollection()
            : base()
        {
        }

        /// <summary>
        /// False only when the internet is unavailable and the collection is empty; with a
        /// connection it is true even when there are no items.
        /// </summary>
        public bool HasVideosOffline
        {
            get
            {
                if (MainViewModel.Instance.IsInternetAvailable)
                {
                    return true;
                }
                else if (Collection.Count.Equals(0))
                {
                    return false;
                }
                else
                    return true;
            }
        }

        public override void SetResult(string data)
        {
            // These two ClassID values use the XML content-manifest parser; every other ClassID is
            // parsed as JSON.
            if (ClassID.Equals("VideoCollection_LastNightShows") || ClassID.Equals("StoreViewModel_Sets"))
            {
                XMLSetsParsing(data);
            }
            else
            {
                JsonParsing(data);
            }
        }

        /// <summary>
        /// Reads the first Slot of each SlotGroup into a Video and then replaces the whole
        /// collection; the XML path has no paging.
        /// </summary>
        public void XMLSetsParsing(string data)
        {
            List<Video> videos = new List<Video>();

            Video video;

            XDocument xDoc = null;

            try
            {
                xDoc = XDocument.Parse(data);
            }
            catch (Exception e)
            {
                // If the whole document fails to parse, Error is recorded and the method returns
                // without touching the collection or calling base.SetResult.
                Error = ExceptionHandler.HandleError(data, e, null);
                return;
            }

            if (xDoc != null)
            {
                // Expects a ContentManifest root with a Content child; SlotGroups are found at any
                // depth below Content.
                var contentBlock = (xDoc.Element("ContentManifest").Element("Content"));
                contentBlock.Element("Channel");
                var slotGroupBlocks = contentBlock.Descendants("SlotGroup");
                if (slotGroupBlocks != null)
                {
                    foreach (var element in slotGroupBlocks)
                    {
                        // A slot that throws, for example because an element is missing or the
                        // type is unknown, is reported and skipped while the other slots still
                        // load.
                        try
                        {
                            XElement slot = element.Element("Slot");
                            video = new Video();
                            // The Action's first attribute value, with every '/' removed, must
                            // equal a VideoType name; otherwise Enum.Parse throws and the slot is
                            // skipped.
                            video.VideoType = (VideoType)Enum.Parse(typeof(VideoType), slot.Element("Action").FirstAttribute.Value.Replace("/", ""));
                            video.Id = slot.Element("Action").Element("Target").Value;
                            // When ParentIdTarget is present, the Id read from Target is replaced
                            // by EdsIdTarget and the parent id is kept separately.
                            if (slot.Element("Action").Element("ParentIdTarget") != null)
                            {
                                video.ParentId = slot.Element("Action").Element("ParentIdTarget").Value;
                                video.Id = slot.Element("Action").Element("EdsIdTarget").Value;
                            }
                            // Episodes also store EdsIdTarget as MediaId; if that element is
                            // missing, reading it throws and the episode is skipped.
                            if (video.VideoType == VideoType.VideoMarketplaceEpisode)
                            {
                                video.MediaId = slot.Element("Action").Element("EdsIdTarget").Value;
                            }
                            video.Name = slot.Element("Title").Value;
                            // Movies get 219x300 resize parameters appended to the image URL and
                            // every other type gets 200x200; the parameters start with '&', so
                            // they extend the URL's existing query.
                            video.ThumbnailUrl = video.VideoType == VideoType.VideoMarketplaceMovie ? string.Format("{0}{1}", slot.Element("ImageUrl").Value, "&width=219&height=300&contenttype=image/jpeg&resize=true") : string.Format("{0}{1}", slot.Element("ImageUrl").Value, "&width=200&height=200&contenttype=image/jpeg&resize=true");
                            video.Image.LoadUrl(video.ThumbnailUrl, ImageSize.Large200X200, false, false);
                            videos.Add(video);
                        }
                        catch (Exception e)
                        {
                            e.Unhandled();
                        }
                    }
                }
            }

            // The collection is only changed inside this dispatcher callback, which receives the
            // finished local list; the empty string argument is ignored by the lambda.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                Collection.Clear();

                foreach (var item in videos)
                {
                    Collection.Add(item);
                }

                if (Collection.Count != 0)
                {
                    // The tile type follows the first item only: if it is a movie, the whole
                    // collection uses medium movie tiles, otherwise medium TV tiles.
                    if (Collection[0].VideoType == VideoType.VideoMarketplaceMovie)
                    {
                        MovieTileType = TileType.MediumMovieTile;
                    }
                    else
                    {
                        MovieTileType = TileType.MediumTVTile;
                    }
                }

                base.SetResult(data);
            }), "");
        }

        /// <summary>
        /// Builds Videos from the JSON Items array, then merges them into the collection according
        /// to the paging offset and sets the empty-result message.
        /// </summary>
        private void JsonParsing(string data)
        {
            List<Video> videos = new List<Video>();
            var totalCount = 0;
            Video video;

            JObject jObject = null;

            try
            {
                jObject = JObject.Parse(data);
            }
            catch (Exception e)
            {
                Error = ExceptionHandler.HandleError(data, e, null);
                return;
            }

            if (jObject != null)
            {
                if (jObject["Totals"] != null)
                {
                    // The total is taken from Count on the first Totals entry; it is stored only
                    // when the first page is loaded.
                    totalCount = (jObject["Totals"].FirstOrDefault()["Count"]).JsonValueToInt();
                }
                var items = jObject["Items"] as JArray;
                if (items != null)
                {
                    foreach (var jToken in items)
                    {
                        try
                        {
                            video = new Video();
                            var mediaGroupType = jToken.SelectToken("MediaGroup").JsonValueToString();
                            video.Id = jToken.SelectToken("ZuneId").JsonValueToString();
                            video.Name = jToken.SelectToken("Name").JsonValueToString();
                            // Any media group other than "MovieType" is treated as a series.
                            video.VideoType = mediaGroupType.Equals("MovieType") ? VideoType.VideoMarketplaceMovie : VideoType.VideoMarketplaceSeries;

                            var imagesJArray = jToken["Images"] as JArray;
                            // The thumbnail falls back in three steps: an exact image match, then
                            // an image at least wide enough, then the first image's ResizeUrl with
                            // fixed size parameters; an item without an Images array gets no
                            // thumbnail and loads no image.
                            if (imagesJArray != null)
                            {
                                video.ThumbnailUrl = ImageHelper.GetExactImageUrl(imagesJArray, video.VideoType);
                                if (video.ThumbnailUrl == null)
                                {
                                    video.ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(imagesJArray, video.VideoType);
                                    if (video.ThumbnailUrl == null)
                                    {
                                        video.ThumbnailUrl = string.Format("{0}{1}", jToken["Images"].FirstOrDefault()["ResizeUrl"].JsonValueToString(), video.VideoType == VideoType.VideoMarketplaceMovie ? "&width=219&height=300&contenttype=image/jpeg&resize=true" : "&width=200&height=200&contenttype=image/jpeg&resize=true");
                                    }
                                }
                                video.Image.LoadUrl(video.ThumbnailUrl, ImageSize.Large200X200, false, false);
                            }

                            videos.Add(video);
                        }
                        catch (Exception e)
                        {
                            e.Unhandled();
                        }
                    }
                }
            }

            MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
            {
                // With a paging service, offset 0 stores the total and clears the list, while any
                // later offset appends to it; without one, results always replace the list.
                var ipagingService = MainVMBase.InstanceBase.ServiceFactory.GetService(this) as IPagingServiceRequest;
                if (ipagingService != null)
                {
                    if (ipagingService.Offset == 0)
                    {
                        ipagingService.AvailableRecordCount = totalCount;
                        Collection.Clear();
                    }
                }
                else
                {
                    Collection.Clear();
                }

                foreach (var item in videos)
                {
                    Collection.Add(item);
                }

                if (Collection.Count != 0)
                {
                    // This uses the same first-item rule as the XML path, so an appended page
                    // cannot change the tile type set by earlier items.
                    if (Collection[0].VideoType == VideoType.VideoMarketplaceMovie)
                    {
                        MovieTileType = TileType.MediumMovieTile;
                    }
                    else
                    {
                        MovieTileType = TileType.MediumTVTile;
                    }
                }

                base.SetResult(data);
                if (ipagingService != null)
                {
                    // The offset advances to the item count: a first page of 25 gives 25, and
                    // appending 25 more gives 50 for the next request.
                    ipagingService.Offset = Collection.Count;
                }

                // An empty collection shows the localized no-videos text; otherwise the message is
                // cleared, which also makes HasErrorMessage false.
                ErrorMessage = Collection.Count == 0 ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText") : string.Empty;

            }), "");
        }

        public void AttachDownloadStatus()
        {
            // Does nothing unless a user is signed in, because matches are tied to that user's
            // XUID.
            if (!MainViewModel.Instance.IsAuthenticated)
                return;
            foreach (var video in Collection)
            {
                // Matches on video Id and the signed-in user's XUID, so another user's download of
                // the same video is ignored; only the first match is attached.
                var match = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(n => n.Id.Equals(video.Id) && n.OwnerId.Equals(MainViewModel.Instance.AuthenticatedUser.XUID));
                if (match != null)
                {
                    video.DownloadData = match;
                    video.DownloadData.AttachProgressListener();
                }
            }
        }

        public void DetachDownloadStatus()
        {
            // ToList takes a snapshot of the collection, and only items whose download status is
            // Downloading have their progress listener detached.
            var downloadingItems = Collection.ToList().FindAll(n => n.DownloadData.Status.Equals(DownloadStatus.Downloading));
            foreach (var videoDownload in downloadingItems)
            {
                videoDownload.DownloadData.DetachProgressListener();
            }
        }

        public void DetachSeriesDownloadStatus()
        {
            var videoDownloads = Collection;
            foreach (var videoSeries in videoDownloads)
            {
                // Collects this user's downloads that are downloading or waiting for power, Wi-Fi
                // or a slot, and that share the ParentId in the series' DownloadData.
                var seriesSeasonDownloads = MainViewModel.Instance.AppSettings.DownloadItems.FindAll(n
                => (n.Status.Equals(DownloadStatus.Downloading) || n.Status.Equals(DownloadStatus.WaitingForExternalPower) || n.Status.Equals(DownloadStatus.WaitingForWiFi) || n.Status.Equals(DownloadStatus.Waiting))
                && n.OwnerId == MainViewModel.Instance.AuthenticatedUser.XUID && n.ParentId == videoSeries.DownloadData.ParentId);
                // For a series with no such downloads, nothing is detached and its season status
                // update keeps running.
                if (seriesSeasonDownloads.Count > 0)
                {
                    DownloadModel.DetachDownloadsStatus(seriesSeasonDownloads);
                    videoSeries.DownloadData.StopSeasonDownloadStatusUpdate();
                }
            }
        }
    }
}
