/*
 * Opens the video player for a saved hub entry. The public NavigateToPlayer looks up the entry's
 * query string by Id in AppSettings.MusicHubUrlMapper, parses it into the urlMapper field and
 * chooses a path. Offline or downloaded items and local videos go straight to the private
 * NavigateToPlayer. Movies first fetch movie details, and other media fetch episode details, so
 * that their ProviderContents can be passed on. The private overload reuses a registered
 * PlayerRequest for the Id, or builds a PlayBack from the parsed keys, and then hands it to
 * AddServiceAndNavigate. urlMapper is shared state, so the public method must run before any of
 * the others.
 */
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Threading;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class MusicHubModel : ResultItem
    {
        /// <summary>
        /// Key/value pairs parsed from the entry's stored query string. The public NavigateToPlayer
        /// sets it, and the details callbacks and the private overload read it later.
        /// </summary>
        Dictionary<string, string> urlMapper;

        public MusicHubModel() { }

        public void NavigateToPlayer()
        {
            // An item whose entry the app no longer keeps (it keeps the last 25) opens home, as a
            // start without an Id does.
            string queryString;
            if (!MainViewModel.Instance.AppSettings.MusicHubUrlMapper.TryGetValue(this.Id, out queryString))
            {
                MainVMBase.InstanceBase.Navigate(ServiceRequestIds.HomeRequest);
                return;
            }
            // Indexing this dictionary throws KeyNotFoundException for an absent key. Every key
            // read below is therefore required, except ShareUrl for local videos and the
            // closed-caption keys when IsClosedCaptioning is not true.
            urlMapper = queryString.ParseQueryString();

            bool isOffline = Convert.ToBoolean(urlMapper["IsAvailableOffline"]);
            var type = urlMapper["MediaType"];
            var mediaType = (VideoType)Enum.Parse(typeof(VideoType), type);

            if (!isOffline)
            {
                // A copy downloaded by the signed-in user (matched on Id, and on OwnerId against
                // the XUID) counts as offline even when the stored flag says otherwise, so it
                // skips the details request.
                var videoItem = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(c => c.Id.Equals(this.Id) && c.OwnerId.Equals(MainViewModel.Instance.AuthenticatedUser.XUID));
                if (videoItem != null)
                    isOffline = true;
            }

            // Only online, non-local media need provider details. Example: MediaType
            // VideoMarketplaceMovie with IsAvailableOffline False and no download goes to the
            // movie request. Any other non-local type, such as an episode, goes to the episode
            // request keyed by MediaId.
            if (!isOffline && mediaType != VideoType.LocalVideo)
            {
                if (mediaType != VideoType.VideoMarketplaceMovie)
                {
                    GetTVEpisodeDetailsandNavigate();
                    return;
                }
                else
                {
                    GetMovieDetailsandNavigate();
                    return;
                }
            }

            NavigateToPlayer(urlMapper);
        }

        /// <summary>
        /// Requests movie details for this Id and, when the download finishes, navigates with the
        /// returned ProviderContents. Navigation happens inside the callback, not when this method
        /// returns.
        /// </summary>
        void GetMovieDetailsandNavigate()
        {
            var movierequest = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, this.Id), null) { VideoId = this.Id };
            EventHandler handler = null;
            handler = (sender, result) =>
                {
                    // The handler removes itself first so it runs only once for this request
                    // object.
                    movierequest.DownloadFinished -= handler;

                    var movieDetails = movierequest.Result as MovieDetailsViewModel;
                    NavigateToPlayer(urlMapper, movieDetails.ProviderContents);
                };
            movierequest.DownloadFinished += handler;
            movierequest.Execute(true);
        }

        void GetTVEpisodeDetailsandNavigate()
        {
            // Episode details are keyed by the stored MediaId, not by this item's Id.
            var mediaId = urlMapper["MediaId"];
            var episodeDetailsRequest = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, mediaId), null) { MediaId = mediaId };
            EventHandler handler = null;
            handler = (sender, result) =>
            {
                episodeDetailsRequest.DownloadFinished -= handler;

                var episodeDetails = episodeDetailsRequest.Result as EpisodeDetailsViewModel;

                NavigateToPlayer(urlMapper, episodeDetails.ProviderContents);
            };
            episodeDetailsRequest.DownloadFinished += handler;
            episodeDetailsRequest.Execute(true);
        }

        void NavigateToPlayer(Dictionary<string, string> data, List<ProviderContent> providerContents = null)
        {
            // An existing PlayerRequest registered under this Id's request key is reused as is, so
            // the parsed data and providerContents are ignored on that path.
            var playerService = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.PlayerRequest, this.Id)) as PlayerRequest;
            if (playerService == null)
            {
                var name = data["Title"];
                var type = data["MediaType"];

                var PlayerSource = data["PlayerSource"];
                var IsClosedCaptioning = data["IsClosedCaptioning"];
                var IsPurchased = data["IsPurchased"];
                var Duration = data["DurationInSeconds"];

                var isOffline = Convert.ToBoolean(data["IsAvailableOffline"]);
                // Read from the urlMapper field rather than from data; every call made from this
                // class passes urlMapper, so both hold the same map.
                var MediaId = urlMapper["MediaId"];

                //Fill the Model
                PlayBack playBack = new PlayBack();

                // Null on the offline and local paths, which leaves ProviderContents unset.
                if (providerContents != null)
                {
                    playBack.ProviderContents = providerContents;
                }

                bool isCCTrue;
                // A value that does not parse as a boolean leaves isCCTrue false, and
                // IsClosedCaptioning gets that same value below. Only a true value adds the single
                // caption entry.
                if (Boolean.TryParse(IsClosedCaptioning, out isCCTrue))
                {
                    if (isCCTrue)
                    {
                        var closedCaption = new ClosedCaption() { Name = data["ClosedCaptionLanguage"], Url = data["ClosedCaptionUrl"] };
                        playBack.ClosedCaptions = new List<ClosedCaption>();
                        playBack.ClosedCaptions.Add(closedCaption);
                    }
                }

                playBack.Id = this.Id;
                playBack.MediaId = MediaId;
                playBack.DisplayName = name;
                playBack.PlaybackType = (PlaybackType)Enum.Parse(typeof(PlaybackType), data["PlayBackType"]);

                // Offline entries keep PlayerSource as a plain path string. Online ones need an
                // absolute URI, since new Uri throws on a relative one. An online item the user
                // has since downloaded is redirected to its local copy: XUID 123 and Id abc give
                // /data/123/abc, with PlaybackType forced to Download.
                if (isOffline)
                {
                    playBack.OfflineUrl = PlayerSource;
                }
                else
                {
                    playBack.PlayerSource = new Uri(PlayerSource);

                    var downloadedContent = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(c => c.Id.Equals(playBack.Id) && c.OwnerId.Equals(MainViewModel.Instance.AuthenticatedUser.XUID));
                    if (downloadedContent != null)
                    {
                        playBack.OfflineUrl = string.Format("/data/{0}/{1}", MainViewModel.Instance.AuthenticatedUser.XUID, playBack.Id);
                        playBack.PlaybackType = PlaybackType.Download;
                    }
                }

                playBack.IsClosedCaptioning = isCCTrue;
                playBack.IsPurchased = Convert.ToBoolean(IsPurchased);
                playBack.DurationinSeconds = Convert.ToDouble(Duration);
                playBack.MediaType = (VideoType)Enum.Parse(typeof(VideoType), type);
                // Local videos have no share link, so ShareUrl is read only for other types.
                if (playBack.MediaType != VideoType.LocalVideo)
                {
                    playBack.ShareUrl = data["ShareUrl"];
                }
                playBack.BackgroundImageUrl = data["BackgroundImageUrl"];

                playBack.Name = data["Name"];

                // Stream location details are attached only when a key id is present; the URL and
                // policy ticket keys are then required too.
                if (data["StreamLocationKeyId"] != string.Empty)
                {
                    playBack.StreamLocationInfo = new LocationInfo()
                    {
                        KeyId = data["StreamLocationKeyId"],
                        PlaybackUrl = data["StreamLocationUrl"],
                        SignedLicensePolicyTicket = data["SignedLicensePolicyTicket"]
                    };
                }

                // Both images load from the same background URL but cache under different names,
                // {Id}_Wide and {Id}_Hub. Loading starts here and is not awaited before
                // navigation.
                playBack.WideTileImage = new IsolatedImage(playBack.BackgroundImageUrl, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                playBack.WideTileImage.CacheFileName = string.Format("{0}_Wide", playBack.Id);
                playBack.WideTileImage.LoadIsoImageAsync();

                var url = playBack.BackgroundImageUrl;
                playBack.MusicHubImage = new IsolatedImage(url, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
                playBack.MusicHubImage.CacheFileName = string.Format("{0}_Hub", playBack.Id);
                playBack.MusicHubImage.LoadIsoImageAsync();

                //Set to Player
                playerService = new PlayerRequest(string.Format(ServiceRequestIds.PlayerRequest, this.Id), playBack);
            }
            //Navigate to Player
            MainVMBase.InstanceBase.AddServiceAndNavigate(playerService);
        }
    }
}
