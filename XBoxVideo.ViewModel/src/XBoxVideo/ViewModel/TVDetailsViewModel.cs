/*
 * Drives the details page for a TV series: SetResult parses the series JSON into display
 * properties, then starts requests for the user's rating, the season list, the chosen season's
 * details and its episodes; related videos and the recently played episode's provider details load
 * the same way when their methods run. Each load goes through a request object whose
 * DownloadFinished handler fills collections on this object, and UI-bound changes are queued with
 * the base dispatcher's BeginInvoke. SetResult must run before LoadSeasons or
 * LoadSelectedSeasonDetails, because it assigns TVSeriesId and the serviceRequest that season
 * selection is saved into. Each stage reports busy state to MainViewModel under its own key, set
 * true and later false. episodeIdList gathers the loaded ids that RecentlyPlayedEpisode searches.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Newtonsoft.Json.Linq;
using System.Globalization;
using System.Collections.ObjectModel;
using System.Windows.Input;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using BrataLio.ViewModel;
using Microsoft.Phone.Info;
using System.Runtime.CompilerServices;
using XBoxVideo.ViewModel.Helpers;
using DaldaVan.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Extends ResultItem and overrides SetResult and PinTileData. SetResult sets the series-level
    /// fields, and the season-level state is replaced whenever a season is selected.
    /// </summary>
    public class TVDetailsViewModel : ResultItem
    {
        /// <summary>
        /// Text shown when there are no extras. The episode loaders set it to a localized message
        /// or clear it, and SetResult resets it to empty.
        /// </summary>
        string extrasNotAvailableErrorMessage;
        public string ExtrasNotAvailableErrorMessage
        {
            get
            {
                return extrasNotAvailableErrorMessage;
            }
            set
            {
                extrasNotAvailableErrorMessage = value;
                RaisePropertyChanged("ExtrasNotAvailableErrorMessage");
            }
        }

        /// <summary>
        /// Cleared at the start of LoadSelectedSeasonDetails and set once the first episode page
        /// finishes. None of these three flags raises change notification.
        /// </summary>
        public bool IsSeasonDetailsLoaded { get; set; }
        /// <summary>
        /// Set after each pass of the season-list handler, including passes that find no seasons.
        /// </summary>
        public bool IsSeasonListLoaded { get; set; }

        /// <summary>
        /// Set by relatedVideosRequest_DownloadFinished once the related videos request completes.
        /// </summary>
        public bool IsRelatedVideosLoaded { get; set; }

        /// <summary>
        /// Recomputed on every read. PlaybackHelper picks an id from episodeIdList, and only
        /// SelectedSeason.Episodes is searched for it, not the extras. A match is updated in place
        /// with its download status and owner, and, when it has no provider contents, with those of
        /// the app's stored recently played video of the same id. It is returned only if its
        /// playback history has a nonzero startup position. Callers that need it several times keep
        /// it in a local to avoid repeating the lookup.
        /// </summary>
        public Episode RecentlyPlayedEpisode
        {
            get
            {
                string recentlyPlayedEpisodeId = PlaybackHelper.GetRecentlyPlayedEpisode(episodeIdList);
                Episode recentlyPlayedEpisode = SelectedSeason.Episodes.FirstOrDefault(p => p.Id == recentlyPlayedEpisodeId);
                if (recentlyPlayedEpisode != null)
                {
                    DownloadModel downloadModel = MainViewModel.Instance.AppSettings.DownloadItems.FirstOrDefault(n => n.Id.Equals(recentlyPlayedEpisodeId));
                    if (downloadModel != null)
                    {
                        recentlyPlayedEpisode.DownloadData.Status = downloadModel.Status;
                        recentlyPlayedEpisode.DownloadData.OwnerId = downloadModel.OwnerId;
                    }

                    if (recentlyPlayedEpisode != null && (recentlyPlayedEpisode.ProviderContents == null || recentlyPlayedEpisode.ProviderContents.Count == 0))
                    {
                        // Provider contents are borrowed only when the stored video has the same
                        // id as the found episode.
                        if (MainViewModel.Instance.AppSettings.RecentlyPlayedVideo != null && MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id == recentlyPlayedEpisodeId)
                        {
                            recentlyPlayedEpisode.ProviderContents = MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.ProviderContents;
                        }
                    }
                }
                // Example: a startup position of 0 seconds returns null even though the episode
                // was found and updated above.
                return recentlyPlayedEpisode != null && recentlyPlayedEpisode.PlaybackHistoryItem != null && recentlyPlayedEpisode.PlaybackHistoryItem.StartupPositioninSeconds != 0 ? recentlyPlayedEpisode : null;
            }
        }

        private VideoCollection relatedVideos;
        /// <summary>
        /// Created empty on first read, so bindings never see null. LoadRelatedVideos replaces it
        /// with the request's result collection.
        /// </summary>
        public VideoCollection RelatedVideos
        {
            get
            {
                if (relatedVideos == null)
                {
                    relatedVideos = new VideoCollection();
                }

                return this.relatedVideos;
            }

            set
            {
                this.relatedVideos = value;
                RaisePropertyChanged("RelatedVideos");
            }
        }

        private bool isUserRated;
        /// <summary>
        /// Also raises Ratings, because the Ratings getter switches to the localized your-rating
        /// text while this flag is true.
        /// </summary>
        public bool IsUserRated
        {
            get
            {
                return isUserRated;
            }
            set
            {
                isUserRated = value;
                RaisePropertyChanged("IsUserRated");
                RaisePropertyChanged("Ratings");
            }
        }

        /// <summary>
        /// -1 means no season chosen yet. The setter raises no notification; LoadSeasons raises
        /// SelectedIndex on the dispatcher after choosing a season.
        /// </summary>
        private int selectedIndex = -1;
        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }

            set
            {
                selectedIndex = value;
            }
        }

        /// <summary>
        /// Description and the review fields are set only in SetResult and raise no change
        /// notification.
        /// </summary>
        private string description;
        public string Description
        {
            get
            {
                return description;
            }

            set
            {
                description = value;
            }
        }

        /// <summary>
        /// Holds the all-time rating count as text from SetResult. The getter hides it behind the
        /// localized your-rating string once the user has rated.
        /// </summary>
        private string ratings;
        public string Ratings
        {
            get
            {
                if (IsUserRated)
                {
                    return MainViewModel.Instance.GetStringResource("WP8_VIDEO_YourRatingText");
                }
                return ratings;
            }
            set
            {
                ratings = value;

            }
        }

        private string reviewSourceName;

        public string ReviewSourceName
        {
            get
            {
                return reviewSourceName;
            }

            set
            {
                reviewSourceName = value;
            }
        }

        private string reviewScore;

        public string ReviewScore
        {
            get
            {
                return reviewScore;
            }

            set
            {
                reviewScore = value;
            }
        }

        private SeasonCollection seasons;
        /// <summary>
        /// Lazily created. LoadSeasons replaces it with the season request's result, which its
        /// handler then reads as pages arrive.
        /// </summary>
        public SeasonCollection Seasons
        {
            get
            {
                if (seasons == null)
                {
                    seasons = new SeasonCollection();
                }

                return seasons;
            }

            set
            {
                seasons = value;
            }
        }

        /// <summary>
        /// Holds either the scaled all-time average from SetResult or, after GetRating, the user's
        /// own integer rating.
        /// </summary>
        private double averageRating;
        public double AverageRating
        {
            get { return averageRating; }
            set { averageRating = value; RaisePropertyChanged("AverageRating"); }
        }
        SeasonDetails selectedSeason;
        /// <summary>
        /// The getter creates an empty SeasonDetails on first read. LoadSeasonDetails later
        /// replaces it with a request result, and episode pages are added to whichever object is
        /// current when they arrive.
        /// </summary>
        public SeasonDetails SelectedSeason
        {
            get
            {
                if (selectedSeason == null)
                {
                    selectedSeason = new SeasonDetails();
                }

                return selectedSeason;
            }

            set
            {
                selectedSeason = value;
                RaisePropertyChanged("SelectedSeason");
            }
        }
        /// <summary>
        /// Enabled only by the block-list callback in LoadSelectedSeasonEpisodes for an unpurchased
        /// season. LoadSeasonDetails resets it to false for each new season.
        /// </summary>
        private bool canEnableSasonPurchase;
        public bool CanEnableSasonPurchase
        {
            get
            {
                return canEnableSasonPurchase;
            }

            set
            {
                canEnableSasonPurchase = value;
                RaisePropertyChanged("CanEnableSasonPurchase");
            }
        }

        private ObservableCollection<Episode> allExtras;
        /// <summary>
        /// Extras loaded by LoadEpisodes with isAllExtra set. LoadAllExtraEpisodes replaces the
        /// whole collection on each load.
        /// </summary>
        public ObservableCollection<Episode> AllExtras
        {
            get
            {
                if (allExtras == null)
                {
                    allExtras = new ObservableCollection<Episode>();
                }

                return allExtras;
            }

            set
            {
                allExtras = value;
                RaisePropertyChanged("AllExtras");
            }
        }

        /// <summary>
        /// Series id from the parsed JSON. It keys the season, related-video and rating requests,
        /// so SetResult must set it before those run.
        /// </summary>
        public string TVSeriesId { get; set; }
        private string name;
        public string Name
        {
            get
            {
                return name;
            }

            set
            {
                name = value;
                RaisePropertyChanged("Name");
            }
        }

        /// <summary>
        /// Copied onto every loaded episode and used in the share link of the recently played
        /// episode.
        /// </summary>
        public string TVSeriesZuneId { get; set; }

        /// <summary>
        /// Taken from the season collection in the season handler. When it is null and the season
        /// has no extras of its own, the extras message is shown.
        /// </summary>
        public string AllExtraId { get; set; }

        public string ReviewSourceUrl { get; set; }


        private ICommand launchBrowserCommand;
        /// <summary>
        /// Created on first read. The command passes its string parameter to
        /// OnLaunchBrowserCommand.
        /// </summary>
        public ICommand LaunchBrowserCommand
        {
            get
            {
                if (launchBrowserCommand == null)
                {
                    launchBrowserCommand = new RelayCommand<string>(OnLaunchBrowserCommand);
                }
                return launchBrowserCommand;
            }
        }

        /// <summary>
        /// Gets or sets the background image URL.
        /// </summary>
        /// <value>
        /// The background image URL.
        /// </value>
        /// This property is added due to CSSD-20721.
        public string BackgroundImageUrl { get; set; }
        /// <summary>
        /// Set in SetResult through a chain of image fallbacks, and reused as the background when
        /// no background image is found.
        /// </summary>
        public string ThumbnailUrl { get; set; }


        /// <summary>
        /// Builds live-tile data. The thumbnail is the small and medium front image, the background
        /// URL is the wide front image, and the back images point to isolated-storage files whose
        /// names embed Id. new Uri(string) throws on null or relative input, so both URLs must be
        /// absolute before pinning. Example: Id 42 gives a medium back image at
        /// isostore:/shared/ShellContent/MediumTileBackBackground42.jpg.
        /// </summary>
        public override CustomTileData PinTileData
        {
            get
            {
                string mediumBackgroundImage = ThumbnailUrl;
                string wideBackgroundImage = BackgroundImageUrl;
                string mediumBackImageUrl = String.Format("/shared/ShellContent/MediumTileBackBackground{0}.jpg", Id);
                string wideBackImageUrl = String.Format("/shared/ShellContent/WideTileBackBackground{0}.jpg", Id);
                // Front and back titles share the same localized string.
                string title = MainViewModel.Instance.GetStringResource("WP8_VIDEO_VideoText");


                CustomTileData tileData = new CustomTileData
                {
                    SmallBackgroundImage = new Uri(mediumBackgroundImage),
                    BackgroundImage = new Uri(mediumBackgroundImage),
                    WideBackgroundImage = new Uri(wideBackgroundImage),
                    BackBackgroundImage = new Uri("isostore:" + mediumBackImageUrl),
                    WideBackBackgroundImage = new Uri("isostore:" + wideBackImageUrl),
                    Title = title,
                    BackTitle = title,
                };
                return tileData;
            }
        }

        /// <summary>
        /// True only for a season that is not purchased and whose offer details report a price;
        /// OfferInstanceDetails must be non-null. LoadSelectedSeasonEpisodes raises it after
        /// purchase status is computed.
        /// </summary>
        public bool IsPriceVisible
        {
            get
            {
                if (!SelectedSeason.IsPurchased && SelectedSeason.OfferInstanceDetails.IsPriceAvailable)
                {
                    return true;
                }
                return false;
            }
        }

        private Episode lastWeekEpisode;
        /// <summary>
        /// Set after each non-extra page to the episode whose MediaId equals the season's
        /// LastWeekEpisodeId. It is cleared first, so a season without a match shows none.
        /// </summary>
        public Episode LastWeekEpisode
        {
            get
            {
                return this.lastWeekEpisode;
            }

            set
            {
                this.lastWeekEpisode = value;
                RaisePropertyChanged("LastWeekEpisode");
            }
        }

        /// <summary>
        /// True once SetResult has parsed a non-empty Name. SetResult raises it on the dispatcher
        /// after parsing.
        /// </summary>
        public bool IsDetailsAvailable
        {
            get
            {
                if (string.IsNullOrEmpty(Name))
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Always true online. Offline it is true only when the selected season's EpisodeCount,
        /// which is set after each episode page, is above zero. Example: offline with EpisodeCount
        /// 0 gives false.
        /// </summary>
        public bool IsEpisodesAvailable
        {
            get
            {
                if (!MainViewModel.Instance.IsInternetAvailable)
                 {
                    if (SelectedSeason.EpisodeCount <= 0)
                        return false;
                    else
                        return true;
                 }
                else
                    return true;
            }
        }

        private bool isLoadCompleted;
        /// <summary>
        /// Set true after every non-extra episode page and never reset in this class.
        /// </summary>
        public bool IsLoadCompleted
        {
            get
            {
                return isLoadCompleted;
            }
            set
            {
                isLoadCompleted = value;
                RaisePropertyChanged("IsLoadCompleted");
            }
        }

        /// <summary>
        /// Details request for this item, looked up by Id in SetResult. LoadSelectedSeasonDetails
        /// stores the chosen season id and index on it, and the tombstone path in LoadSeasons reads
        /// them back.
        /// </summary>
        TVDetailsRequest serviceRequest;
        /// <summary>
        /// Season requested from outside before the list loads; it only steers the first choice in
        /// LoadSeasons. The private selectedSeasonId below differs only in case and holds the
        /// season actually being loaded.
        /// </summary>
        public string SelectedSeasonId { get; set; }

        private string selectedSeasonId;

        public TVDetailsViewModel()
            : base()
        {
        }
        /// <summary>
        /// If parsing fails, this records Error and returns before any UI update, rating or season
        /// load. Otherwise each element of Items overwrites the same properties, so the last one
        /// wins. An exception inside one item goes to Unhandled and the loop continues with the
        /// next. The UI-bound reset and base.SetResult are then queued on the dispatcher, while
        /// GetRating (only for a signed-in user) and LoadSeasons start at once on the current
        /// thread.
        /// </summary>
        public override void SetResult(string data)
        {

            // as yields null when the stored service is not a TVDetailsRequest. Season selection
            // and LoadSelectedSeasonDetails later dereference this field.
            serviceRequest = MainViewModel.Instance.ServiceFactory.GetService(Id) as TVDetailsRequest;

            JObject json = null;

            try
            {
                json = JObject.Parse(data);
            }
            catch (Exception jException)
            {

                Error = ExceptionHandler.HandleError(data, jException);
                return;
            }

            if (json != null)
            {
                NumberFormatInfo numberFormatProvider = new CultureInfo(MainViewModel.Instance.AppSettings.CurrentRegionCultureString).NumberFormat;
                JArray itemCollection = json["Items"] as JArray;
                if (itemCollection != null)
                {
                    foreach (var item in itemCollection)
                    {
                        try
                        {
                        
                        this.TVSeriesId = item["ID"].JsonValueToString();
                        this.TVSeriesZuneId = item["ZuneId"].JsonValueToString();
                        this.Name = item["Name"].JsonValueToString();
                        this.Ratings = item["AllTimeRatingCount"].JsonValueToString();
                        // The service value is multiplied by five. Example: 0.8 becomes 4.0.
                        this.AverageRating = item["AllTimeAverageRating"].JsonValueToDouble() * Convert.ToDouble(5);
                        this.Description = item["Description"].JsonValueToString();

                        JArray reviewSourceCollection = item["ReviewSources"] as JArray;
                        if (reviewSourceCollection != null)
                        {
                            // Each review source overwrites the previous one, so name, score and
                            // URL come from the last entry of ReviewSources.
                            foreach (JToken reviewSource in reviewSourceCollection)
                            {
                                this.ReviewSourceName = reviewSource["Name"].JsonValueToString();
                                // The score text is shortened with Truncate(2) before display.
                                this.ReviewScore = reviewSource["ReviewScore"].JsonValueToString().Truncate(2);
                                this.ReviewSourceUrl = reviewSource["Url"].JsonValueToString();
                            }
                        }

                        // Thumbnail fallbacks, in order: the exact-size series image, then an
                        // image of at least a given width, then the first image's ResizeUrl with a
                        // 200 by 200 JPEG resize query appended.
                        JArray images = item["Images"] as JArray;
                        this.ThumbnailUrl = ImageHelper.GetExactImageUrl(images, VideoType.VideoMarketplaceSeries);
                        this.BackgroundImageUrl = ImageHelper.GetBackgroundImageUrl(images);
                        if (this.ThumbnailUrl == null)
                        {
                            this.ThumbnailUrl = ImageHelper.GetAtleastWidthImageUrl(images, VideoType.VideoMarketplaceSeries);

                            if (this.ThumbnailUrl == null)
                            {
                                // An empty or missing Images array makes this expression throw,
                                // and the per-item catch below handles it.
                                this.ThumbnailUrl =
                                    String.Format("{0}{1}",
                                    (item["Images"].FirstOrDefault()["ResizeUrl"]).JsonValueToString(),
                                    "&width=200&height=200&contenttype=image/jpeg&resize=true");
                               
                            }
                        }
                        // Example: a series with only a poster image gets that poster as both
                        // thumbnail and background.
                        if (this.BackgroundImageUrl == null)
                        {
                            this.BackgroundImageUrl = ThumbnailUrl;
                        }
                        }
                        catch (Exception exception)
                        {
                            // Unhandled is an extension on the exception; the loop then goes on
                            // with the next item.
                            exception.Unhandled();
                        }
                    }
                }

            }


            // Queued so the property changes and base.SetResult happen on the dispatcher thread.
            // The empty string only satisfies the Action<string> signature.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {

                // Cleared here, and GetRating queues its own update only after its awaits, so a
                // rating from an earlier series does not linger.
                this.IsUserRated = false;
                ExtrasNotAvailableErrorMessage = String.Empty;
                
                RaisePropertyChanged("IsDetailsAvailable");
                // As the movie's: the page reads the series' details parsed above.
                base.SetResult(data);
            }), "");

            // Rating is fetched only for a signed-in user. It runs asynchronously and does not
            // hold up LoadSeasons.
            if (MainViewModel.Instance.IsAuthenticated)
            {
                GetRating();
            }


            LoadSeasons();
        }


        /// <summary>
        /// Loads the season list in pages and picks the season to show. A request cached in
        /// ServiceFactory is reused with ClearResult set from connectivity, or a new one is
        /// created, and HasValue is cleared when offline. The handler runs after each page: it
        /// chooses a season once, asks for the next page while more remain, and detaches itself
        /// when the list is complete.
        /// </summary>
        public void LoadSeasons()
        {
            // Captured by the handler, so a season is chosen on the first page only; later pages
            // just extend the list.
            bool isSeasonListFirstTimeLoaded = false;
            SeasonsRequest seasonsRequest = MainViewModel.Instance.ServiceFactory.GetService(string.Format(ServiceRequestIds.SeasonRequest, TVSeriesId)) as SeasonsRequest;

            if (seasonsRequest != null)
            {
                seasonsRequest.ClearResult = MainViewModel.Instance.IsInternetAvailable;
            }

            if (seasonsRequest == null)
            {
                seasonsRequest = new SeasonsRequest(string.Format(ServiceRequestIds.SeasonRequest, TVSeriesId), TVSeriesId);
            }

            seasonsRequest.TVSeriesZuneId = TVSeriesId;
            seasonsRequest.Offset = 0;
            if (!MainViewModel.Instance.IsInternetAvailable)
            {
                seasonsRequest.HasValue = false;
            }
            Seasons = new SeasonCollection();
            // Points Seasons at the request's own result collection, which the handler reads as
            // pages arrive.
            Seasons = seasonsRequest.Result as SeasonCollection;

            EventHandler seasonsDownloadFinishedHandler = null;
            seasonsDownloadFinishedHandler = (s, e) =>
            {
                MainViewModel.Instance.SetAppBusy("TVDetails_LoadSeasons", true);

                // AllExtraId comes from the season collection and is read by the extras-message
                // check in LoadSelectedSeasonEpisodes.
                this.AllExtraId = Seasons.AllExtraId;

                if (Seasons.Collection.Count != 0)
                {
                    // When the app was tombstoned and not preserved, the index and season id that
                    // LoadSelectedSeasonDetails saved on serviceRequest are restored instead of
                    // choosing a season afresh.
                    if (IsAppInstancePreserved == false
                        && IsFromTombStoning)
                    {
                        this.SelectedIndex = Convert.ToInt32(serviceRequest.SelectedIndex);
                        this.selectedSeasonId = serviceRequest.SelectedSeasonId;
                        if (!isSeasonListFirstTimeLoaded)
                            LoadSelectedSeasonDetails(this.selectedSeasonId);
                        isSeasonListFirstTimeLoaded = true;
                    }
                    else if (!isSeasonListFirstTimeLoaded)
                    {
                        // Choice order: a purchased season; otherwise the last season when no
                        // SelectedSeasonId was given; otherwise the season whose id matches
                        // SelectedSeasonId. Example with three seasons: if season 2 is purchased,
                        // index 1 is selected; with nothing purchased and no request, index 2, the
                        // last entry, is selected.
                        string purchasedSeasonNumber = PurchaseHistoryHelper.GetPurchasedSeason(TVSeriesId);
                        // The helper's "0" is treated as no purchased season for this series.
                        if (purchasedSeasonNumber != "0")
                        {
                            Season season = Seasons.Collection.FirstOrDefault(p => p.SeasonNumber.ToString() == purchasedSeasonNumber);
                            if (season != null)
                            {
                                this.SelectedIndex = Seasons.Collection.IndexOf(season);
                                this.selectedSeasonId = season.SeasonId;
                            }
                        }
                        else if (this.SelectedSeasonId == null)
                        {
                            this.SelectedIndex = Seasons.Count - 1;
                            this.selectedSeasonId = Seasons.Collection.Last().SeasonId;
                        }
                        else
                        {
                            // If no season matches, IndexOf(null) gives -1 while the requested id
                            // is still loaded.
                            Season season = Seasons.Collection.FirstOrDefault(p => p.SeasonId == this.SelectedSeasonId);
                            this.SelectedIndex = Seasons.Collection.IndexOf(season);
                            this.selectedSeasonId = SelectedSeasonId;
                        }

                        LoadSelectedSeasonDetails(this.selectedSeasonId);
                        
                        isSeasonListFirstTimeLoaded = true;
                    }

                    // Another page is requested while Seasons.Count + 1 is below
                    // AvailableRecordCount. Example: with 10 available, 8 loaded requests another
                    // page and 9 loaded stops and detaches the handler.
                    if (Seasons.Count + 1 < seasonsRequest.AvailableRecordCount)
                        seasonsRequest.Execute(true);
                    else
                        seasonsRequest.DownloadFinished -= seasonsDownloadFinishedHandler;

                }

                // Busy is cleared and the list is flagged loaded after every pass, even when no
                // seasons came back.
                MainViewModel.Instance.SetAppBusy("TVDetails_LoadSeasons", false);

                IsSeasonListLoaded = true;
                // Seasons and SelectedIndex change without notification above, so both are raised
                // here on the dispatcher.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((sender) =>
                {
                    RaisePropertyChanged("Seasons");
                    RaisePropertyChanged("SelectedIndex");
                }), "");
            };

            // Attached before Execute so the handler also sees the first page.
            seasonsRequest.DownloadFinished += seasonsDownloadFinishedHandler;
            seasonsRequest.Execute(true);

        }


        /// <summary>
        /// Fetches the user's own rating for the series. The sync token is requested first, and
        /// only when MainViewModel has none. The MediaId lookup then returns the rating as text.
        /// Empty text counts as 0 and changes nothing; a nonzero value replaces AverageRating and
        /// sets IsUserRated on the dispatcher. Example: "4" sets AverageRating to 4 and makes
        /// Ratings show the your-rating text.
        /// </summary>
        public async void GetRating()
        {
            if (TVSeriesId != null)
            {
                Action<string> updateMethods = null;
                if (string.IsNullOrEmpty(MainViewModel.Instance.SyncToken))
                    MainViewModel.Instance.SyncToken = await RatingHelper.GetRating(TVSeriesId,
                        RatingUrlType.ReadAll);
                string currentUserId = await RatingHelper.GetRating(TVSeriesId, RatingUrlType.MediaId);
                string userRating = currentUserId;
                // Convert.ToInt32 throws on non-numeric text, so this relies on the helper
                // returning digits or nothing.
                int ratingValue = String.IsNullOrEmpty(userRating) ? 0 : Convert.ToInt32(userRating);
                if (ratingValue != 0)
                {
                    updateMethods = (s) =>
                    {
                        this.AverageRating = ratingValue;
                        this.IsUserRated = true;
                    };
                    MainVMBase.InstanceBase.Dispatcher.BeginInvoke(updateMethods, "");
                }
            }
        }

        /// <summary>
        /// Switches to season id. It saves id and SelectedIndex on serviceRequest for restore after
        /// tombstoning, empties the old season's lists and episodeIdList, and raises
        /// RecentlyPlayedEpisode so the old one disappears. LoadSeasonDetails must run before
        /// LoadEpisodes: it replaces SelectedSeason, and LoadEpisodes then creates fresh lists on
        /// the new object.
        /// </summary>
        public void LoadSelectedSeasonDetails(string id)
        {
            IsSeasonDetailsLoaded = false;
            serviceRequest.SelectedSeasonId = id;
            serviceRequest.SelectedIndex = SelectedIndex.ToString();
            SelectedSeason.Episodes = new ObservableCollection<Episode>();
            RaisePropertyChanged("RecentlyPlayedEpisode");
            SelectedSeason.Extras = new ObservableCollection<Episode>();
            // Cleared so RecentlyPlayedEpisode searches only ids of the season being loaded; the
            // episode loaders refill it.
            episodeIdList.Clear();
            LoadSeasonDetails(id);
            LoadEpisodes(id);
        }

        /// <summary>
        /// Creates a fresh details request each time instead of taking one from ServiceFactory,
        /// binds SelectedSeason to its Result, and keeps the season busy key set until the download
        /// finishes.
        /// </summary>
        public void LoadSeasonDetails(string id)
        {
            SeasonDetailsRequest seasonRequest = new SeasonDetailsRequest(string.Format(ServiceRequestIds.SeasonDetailsRequest, id), id);
            seasonRequest.SeriesId = TVSeriesId;
            SelectedSeason = new SeasonDetails();
            SelectedSeason = seasonRequest.Result as SeasonDetails;
            // Stays disabled until the block-list check for the new season's episodes enables it.
            CanEnableSasonPurchase = false;
            SelectedSeason.SeasonId = id;
            // On completion the season image is loaded and the series ZuneId is copied onto
            // SelectedSeason.
            seasonRequest.DownloadFinished += (s, e) =>
            {
                SelectedSeason.Image.LoadUrl(SelectedSeason.ThumbnailUrl, ImageSize.Medium);
                SelectedSeason.Image.LoadIsoImages();

                MainViewModel.Instance.SetAppBusy("TVDetails_SeasonChanged", false);
                SelectedSeason.SeriesZuneId = TVSeriesZuneId;
            };

            MainViewModel.Instance.SetAppBusy("TVDetails_SeasonChanged", true);
            seasonRequest.Execute(true);
        }
        /// <summary>
        /// currentRetry and maxRetryLimit are shared by the chain of episode pages that
        /// LoadEpisodes starts. maxEpisodeCount is the page size used to work out how many
        /// follow-up requests are needed.
        /// </summary>
        private int currentRetry;
        private int maxRetryLimit;
        private int maxEpisodeCount = 25;
        /// <summary>
        /// Ids of every loaded episode and extra; RecentlyPlayedEpisode searches this list.
        /// </summary>
        private List<string> episodeIdList = new List<string>();
        /// <summary>
        /// Starts the first page of episodes, or of all extras when isAllExtra is true, using a
        /// request cached in ServiceFactory under the matching id or a new one. The retry counters
        /// are reset here, so a new load restarts the counting for any earlier chain. One handler
        /// serves both kinds and tells them apart by IsAllExtra.
        /// </summary>
        public void LoadEpisodes(string id, bool isAllExtra = false)
        {
            currentRetry = 0;
            maxRetryLimit = 0;
            var episodeRequestId = !isAllExtra ? string.Format(ServiceRequestIds.EpisodesRequest, id) : string.Format(ServiceRequestIds.ExtrasEpisodesRequest, id);

            EpisodesRequest episodesRequest = MainViewModel.Instance.ServiceFactory.GetService(episodeRequestId) as EpisodesRequest;

            if (episodesRequest == null)
            {
                episodesRequest = new EpisodesRequest(episodeRequestId, id);
            }
            episodesRequest.RequestCount = 0;
            episodesRequest.IsAllExtra = isAllExtra;
            // The handler removes itself when it runs, so a reused request does not build up
            // handlers across loads.
            episodesRequest.DownloadFinished += new EventHandler(episodesRequest_DownloadFinished);
            episodesRequest.SeriesZuneId = TVSeriesZuneId;
            episodesRequest.SeriesId = TVSeriesId;
            episodesRequest.Offset = 0;
            // For season episodes the lists are emptied so pages append to a clean collection; an
            // extras load leaves them untouched.
            if (!isAllExtra)
            {
                SelectedSeason.Episodes = new ObservableCollection<Episode>();
                SelectedSeason.Extras = new ObservableCollection<Episode>();
            }

            MainViewModel.Instance.SetAppBusy("TVDetails_LoadEpisodes", true);
            if (!MainViewModel.Instance.IsInternetAvailable)
            {
                episodesRequest.HasValue = false;
            }
            episodesRequest.Execute(true);
        }

        /// <summary>
        /// Runs once per finished page. It detaches itself (a new delegate for the same instance
        /// method compares equal, so -= works), copies the request's state into locals, and hands
        /// the result to the extras or season loader. For season episodes it then works out how
        /// many follow-up pages are needed and starts the next one, which calls back into this
        /// handler until currentRetry reaches maxRetryLimit.
        /// </summary>
        private void episodesRequest_DownloadFinished(object sender, EventArgs e)
        {
            EpisodesRequest episodesRequest = sender as EpisodesRequest;
            episodesRequest.DownloadFinished -= new EventHandler(episodesRequest_DownloadFinished);

            bool isAllExtra = episodesRequest.IsAllExtra;
            int currentRequestCount = episodesRequest.RequestCount;
            int currentOffsetValue = episodesRequest.Offset;
            int availableEpisodeCount = episodesRequest.AvailableRecordCount;
            string selectedSeasonId = episodesRequest.SeasonId;
            EpisodeCollection resultCollection = episodesRequest.Result as EpisodeCollection;

            if (isAllExtra)
            {
                LoadAllExtraEpisodes(resultCollection);
                MainViewModel.Instance.SetAppBusy("TVDetails_LoadEpisodes", false);
            }
            else
            {
                LastWeekEpisode = null;
                LoadSelectedSeasonEpisodes(resultCollection);

                if (!string.IsNullOrEmpty(SelectedSeason.LastWeekEpisodeId) && SelectedSeason.Episodes.Count > 0)
                {
                    LastWeekEpisode = (SelectedSeason.Episodes.Where(p => p.MediaId == SelectedSeason.LastWeekEpisodeId)).FirstOrDefault();
                }
                MainViewModel.Instance.SetAppBusy("TVDetails_LoadEpisodes", false);
            }

            // Example with maxEpisodeCount 25: 60 records give 60/25 - 1 = 1, plus 1 for the
            // remainder of 10, so 2 follow-ups. 50 records give 1. 20 records give -1, so there is
            // no follow-up.
            maxRetryLimit = episodesRequest.AvailableRecordCount / maxEpisodeCount - 1;
            if (episodesRequest.AvailableRecordCount > maxEpisodeCount && (episodesRequest.AvailableRecordCount % maxEpisodeCount) != 0)
            {
                maxRetryLimit = maxRetryLimit + 1;
            }

            IsSeasonDetailsLoaded = true;

            //Respectively, make the call to get all the episodes for the given season
            if (maxRetryLimit > 0 && currentRetry < maxRetryLimit && !isAllExtra)
            {
                // Trace for 60 records: the first page starts request _1 and sets currentRetry to
                // 1, page _1 starts _2 and sets it to 2, and page _2 stops because 2 is not below
                // 2, giving three pages in all.
                currentRequestCount = currentRequestCount + 1;
                // Each follow-up id appends its page number to the season's episode request id, so
                // every page has its own cache entry in ServiceFactory.
                episodesRequest = MainViewModel.Instance.ServiceFactory.GetService(string.Format("{0}_{1}", string.Format(ServiceRequestIds.EpisodesRequest, selectedSeasonId), currentRequestCount)) as EpisodesRequest;
                if (episodesRequest == null)
                {
                    episodesRequest = new EpisodesRequest(string.Format("{0}_{1}", string.Format(ServiceRequestIds.EpisodesRequest, selectedSeasonId), currentRequestCount), selectedSeasonId);
                }
                episodesRequest.RequestCount = currentRequestCount;
                episodesRequest.IsAllExtra = isAllExtra;
                episodesRequest.SeriesZuneId = TVSeriesZuneId;
                episodesRequest.SeriesId = TVSeriesId;
                // The finished page's Offset is carried forward to the next request.
                episodesRequest.Offset = currentOffsetValue;
                // The count is copied onto the new request because the EpisodeCount update below
                // reads it from whichever request the variable now holds.
                episodesRequest.AvailableRecordCount = availableEpisodeCount;
                episodesRequest.DownloadFinished += new EventHandler(episodesRequest_DownloadFinished);
                if (!MainViewModel.Instance.IsInternetAvailable)
                {
                    episodesRequest.HasValue = false;
                }

                episodesRequest.Execute(true);
                currentRetry++;
            }

            ///This IF condition is added because episodesRequest_DownloadFinished event gets called for
            ///AllExtraEpisodes request as well.
            if (!isAllExtra)
            {
                // episodesRequest may now be the follow-up request. Its AvailableRecordCount was
                // copied above, so the count is the same either way.
                SelectedSeason.EpisodeCount = episodesRequest.AvailableRecordCount;
                RaisePropertyChanged("IsEpisodesAvailable");
            }

        }



        /// <summary>
        /// Rebuilds AllExtras from the result, tagging each extra with series, season and
        /// background data and adding its id to episodeIdList. It then fetches details for the
        /// recently played episode if there is one, raises SeasonChanged, and on the dispatcher
        /// sets the extras message and clears the busy key.
        /// </summary>
        private void LoadAllExtraEpisodes(EpisodeCollection episodes)
        {
            AllExtras = new ObservableCollection<Episode>();

            foreach (Episode episode in episodes.Collection)
            {
                episode.TvSeriesZuneId = TVSeriesZuneId;
                episode.BackgroundImageUrl = this.BackgroundImageUrl;
                episode.SeasonId = SelectedSeason.SeasonId;
                episode.SeriesId = TVSeriesId;
                // Example: number "2" and name "Behind the Scenes" give "2 Behind the Scenes".
                episode.EpisodeFullName = string.Format("{0} {1}", episode.EpisodeNumber, episode.EpisodeName);
                episodeIdList.Add(episode.Id);
                AllExtras.Add(episode);
            }
            // This change is added due to CSSD-19476
            if (RecentlyPlayedEpisode != null)
            {
                GetEpisodeDetails(RecentlyPlayedEpisode.MediaId);
            }

            // SeasonChanged is a public field, raised here with null event args.
            if (SeasonChanged != null)
            {
                SeasonChanged(this, null);
            }

            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {
                RaisePropertyChanged("RecentlyPlayedEpisode");

                // This condition is added because a variation in ID is given by EDS for extras, 
                // and hence while last week's episodes are being loaded, switching to extra will not work.
                // switchng between extras is fine.
                if ((AllExtras.Count + SelectedSeason.Extras.Count) == 0)
                {
                    ExtrasNotAvailableErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText");
                }
                else
                {
                    ExtrasNotAvailableErrorMessage = String.Empty;
                }

                MainViewModel.Instance.SetAppBusy("TVDetails_LoadEpisodes", false);
            }), "");

        }
        /// <summary>
        /// Sorts one page of results into the selected season. EpisodeNumber "0" marks an extra
        /// shown by its Name; any other number becomes a numbered episode with its download data
        /// filled. Purchase status is then computed, an unpurchased season runs the block-list
        /// check that may enable season purchase, and the UI-side flags are raised on the
        /// dispatcher.
        /// </summary>
        private void LoadSelectedSeasonEpisodes(EpisodeCollection seasonEpisodes)
        {
            List<string> episodesId = new List<string>();
            foreach (Episode episode in seasonEpisodes.Collection)
            {
                episode.TvSeriesZuneId = TVSeriesZuneId;
                episode.BackgroundImageUrl = this.BackgroundImageUrl;
                episode.SeasonId = SelectedSeason.SeasonId;
                episode.SeriesId = TVSeriesId;
                if (episode.EpisodeNumber == "0")
                {
                    episode.EpisodeFullName = episode.Name;
                    SelectedSeason.Extras.Add(episode);
                }
                else
                {
                    // Example: episode "3" named "Pilot" becomes "3 Pilot".
                    episode.EpisodeFullName = string.Format("{0} {1}", episode.EpisodeNumber, episode.EpisodeName);
                    episode.DownloadData.PopulateBasicDetails(episode);
                    SelectedSeason.Episodes.Add(episode);
                }
                episodeIdList.Add(episode.Id);
                episodesId.Add(episode.Id);
            }

            // This change is added due to CSSD-19476
            if (RecentlyPlayedEpisode != null)
            {
                GetEpisodeDetails(RecentlyPlayedEpisode.MediaId);
            }

            // episodesId holds only this page's ids, so each page recomputes IsPurchased from its
            // own episodes.
            SelectedSeason.IsPurchased = PurchaseHistoryHelper.GetSeasonStatusIsPurchased(episodesId);

            if (!selectedSeason.IsPurchased)
            {
                // The callback sets CanEnableSasonPurchase to the isPlayable value it receives,
                // whenever it runs.
                selectedSeason.CkeckToBlockList((isPlayable) =>
                {
                    CanEnableSasonPurchase = isPlayable;
                });
            }


            if (SeasonChanged != null)
            {
                SeasonChanged(this, null);
            }

            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {
                RaisePropertyChanged("RecentlyPlayedEpisode");
                // The message appears only when the series has no all-extras id and this season
                // has no extras of its own.
                if (AllExtraId == null && SelectedSeason.Extras.Count == 0)
                {
                    ExtrasNotAvailableErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText");
                }
                else
                {
                    ExtrasNotAvailableErrorMessage = String.Empty;
                }

                RaisePropertyChanged("IsPriceVisible");
            }), "");

            MainViewModel.Instance.SetAppBusy("TVDetails_LoadEpisodes", false);
            // Set after every page, so it turns true after the first page even while later pages
            // are still loading.
            IsLoadCompleted = true;

        }

        /// <summary>
        /// Opens url through a browse-type LauncherAction by running its InvokeService command with
        /// a null parameter.
        /// </summary>
        private void OnLaunchBrowserCommand(string url)
        {
            LauncherAction action = new LauncherAction
            {
                ItemType = LauncherItemType.Browse,
                Url = url
            };
            //Updated for CSSD-28985
            action.InvokeService.Execute(null);
        }

        /// <summary>
        /// Requests the details of one episode by canonical id, with the region culture and field
        /// set from app settings in the query. Headers start as a copy of
        /// MainViewModel.RequestHeaders, so additions stay local to this request. A signed-in user
        /// without an Authorization header gets one built from the XSTS token, and
        /// EdsRequestHeaders are merged in when the device-type header is missing. The response
        /// goes to episodeDetailsRequest_DownloadFinished.
        /// </summary>
        private void GetEpisodeDetails(string id)
        {
            WebRequestHelper episodeDetailsSender = new WebRequestHelper(RequestMethod.Get);
            episodeDetailsSender.Request = string.Format("{0}{1}/details?ids={2}&idType=Canonical&mediaGroup=TVType&targetDevices=WindowsPC&firstPartyOnly=true&fields={3}", MainViewModel.Instance.EdsBaseUrl, MainViewModel.Instance.AppSettings.CurrentRegionCultureString, id, MainViewModel.Instance.AppSettings.HashEdsDetailsValue);
            episodeDetailsSender.AcceptHeaderRequired = true;
            episodeDetailsSender.Headers = new Dictionary<string, string>(MainViewModel.Instance.RequestHeaders);

            if (MainViewModel.Instance.IsAuthenticated && !episodeDetailsSender.Headers.ContainsKey("Authorization"))
            {
                // The header value carries the first display claim's Uhs and the token as
                // x=Uhs;token.
                if (MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP != null)
                    episodeDetailsSender.Headers.Add("Authorization", string.Format("XBL3.0 x={0};{1}", MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.DisplayClaims.Xui[0].Uhs, MainViewModel.Instance.AuthenticatedUser.XSTSToken_MMP.Token));
            }
            if (!episodeDetailsSender.Headers.ContainsKey("x-xbl-device-type"))
            {
                // Dictionary.Add throws on an existing key, so this relies on the copied headers
                // holding none of these keys.
                foreach (KeyValuePair<string, string> header in MainViewModel.Instance.EdsRequestHeaders)
                {
                    episodeDetailsSender.Headers.Add(header.Key, header.Value);
                }
            }

            episodeDetailsSender.DownloadFinished += new WebRequestHelper.DownloadFinishedEventHandler(episodeDetailsRequest_DownloadFinished);
            episodeDetailsSender.CallWebService();


        }


        /// <summary>
        /// Recreated for each details response. GetPurchaseDetailsOfEpisode fills its provider
        /// contents and caption fields before they are copied onto the episode.
        /// </summary>
        EpisodeDetailsViewModel episodeDetailsObject;
        /// <summary>
        /// Removes any Authorization entry from the shared RequestHeaders, then parses the
        /// response. For each item it reads the season number, parses the WindowsPC provider data,
        /// and copies captions, season number, share link and provider contents onto the recently
        /// played episode. A parse failure sets Error and returns before the dispatcher step.
        /// </summary>
        private void episodeDetailsRequest_DownloadFinished(object sender, DownloadFinishedEventArgs e)
        {
            if (MainViewModel.Instance.RequestHeaders.ContainsKey("Authorization"))
            {
                MainViewModel.Instance.RequestHeaders.Remove("Authorization");
            }

            episodeDetailsObject = new EpisodeDetailsViewModel();
            string data = e.Result;

            JObject json = null;
            try
            {
                json = JObject.Parse(data);
            }
            catch (Exception jException)
            {
                Error = ExceptionHandler.HandleError(data, jException);
                return;
            }

            if (json != null)
            {
                JArray itemCollection = json["Items"] as JArray;
                if (itemCollection != null)
                {
                    foreach (var item in itemCollection)
                    {
                        this.episodeDetailsObject.SeasonNumber = item["SeasonNumber"].JsonValueToInt();

                        JArray providerCollection = item["Providers"] as JArray;
                        if (providerCollection != null)
                        {
                            // Must run before the copy below, because it fills
                            // episodeDetailsObject's captions and provider contents.
                            GetPurchaseDetailsOfEpisode(providerCollection);
                        }

                        if (RecentlyPlayedEpisode != null)
                        {
                            this.RecentlyPlayedEpisode.IsClosedCaptioning = episodeDetailsObject.IsClosedCaptioning;
                            this.RecentlyPlayedEpisode.ClosedCaptions = episodeDetailsObject.ClosedCaptions;
                            this.RecentlyPlayedEpisode.SeasonNumber = episodeDetailsObject.SeasonNumber;
                            // The share link combines region culture, series Name, season number,
                            // series ZuneId and an episode-number anchor.
                            this.RecentlyPlayedEpisode.ShareUrl = string.Format("http://marketplace.xbox.com/{0}/TVShow/{1}/Season/{2}/{3}#Ep{4}", 
                                MainViewModel.Instance.AppSettings.CurrentRegionCultureString,
                                this.Name,
                                episodeDetailsObject.SeasonNumber,
                                TVSeriesZuneId,
                                this.RecentlyPlayedEpisode.EpisodeNumber);
                            this.RecentlyPlayedEpisode.ProviderContents = episodeDetailsObject.ProviderContents;
                        }
                    }
                }
            }


            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {
                // Runs even when parsing produced nothing, so RecentlyPlayedEpisode may be null
                // here; each run prefixes the name again.
                Episode recentlyPlayedEpisode = RecentlyPlayedEpisode;
                if (recentlyPlayedEpisode == null)
                {
                    return;
                }
                recentlyPlayedEpisode.DisplayName = DisplayName;
                // Example: season 2, episode 3 and name "Pilot" give "S2: Ep. 3 - Pilot".
                recentlyPlayedEpisode.Name = string.Format("S{0}: Ep. {1} - {2}", recentlyPlayedEpisode.SeasonNumber, recentlyPlayedEpisode.EpisodeNumber, recentlyPlayedEpisode.Name);
            }), "");
        }


        /// <summary>
        /// This function is used for getting purchase details of episodes
        /// </summary>
        /// <param name="providers"></param>
        private void GetPurchaseDetailsOfEpisode(JArray providers)
        {
            string providerType;
            // to display in the details
            string resolutionFormat = string.Empty;
            string videoEncoding = string.Empty;
            string streamedInstanceId = string.Empty;
            // This variable stores the replayId of the episode being played from background.
            string currentlyPlayingItem = string.Empty;

            // The streamed media instance decides which provider content supplies closed captions.
            // After a season switch there is no recently played episode, so nothing to fill.
            Episode recentlyPlayedEpisode = this.RecentlyPlayedEpisode;
            if (recentlyPlayedEpisode == null)
            {
                return;
            }
            // The episode's streaming media instance, if any, supplies the id matched below;
            // without one, streamedInstanceId stays empty.
            MediaInstance currentlyPlayingMediaInstance = PurchaseHistoryHelper.GetStreamingMediaInstance(recentlyPlayedEpisode.Id);
            if (currentlyPlayingMediaInstance != null)
            {
                streamedInstanceId = currentlyPlayingMediaInstance.MediaInstanceId;
            }

            // Only the first provider with DeviceType "WindowsPC" is used. The loop breaks after
            // processing it, or at once if it has no ProviderContents array.
            foreach (var provider in providers)
            {
                providerType = provider["DeviceType"].JsonValueToString();

                if (providerType == "WindowsPC")
                {
                    JArray providerContentCollection = provider["ProviderContents"] as JArray;

                    if (providerContentCollection == null)
                    {
                        break;
                    }
                    foreach (var providerContent in providerContentCollection)
                    {
                        JObject videoAttributes = providerContent["VideoAttributes"] as JObject;

                        long sizeInBytes = providerContent["SizeInBytes"].JsonValueToLong();
                        // Captioning counts only when VideoAttributes exists and its
                        // ClosedCaptioning flag is true.
                        bool isClosedCaptioning = videoAttributes != null && videoAttributes["ClosedCaptioning"].JsonValueToBool();


                        ProviderContent newProviderContent = new ProviderContent();
                        newProviderContent.MediaInstanceID = providerContent["MediaInstanceID"].JsonValueToString();
                        newProviderContent.Url = providerContent["Url"].JsonValueToString();
                        newProviderContent.SizeInBytes = sizeInBytes;
                        newProviderContent.ClosedCaptioning = isClosedCaptioning;

                        // cc stays an empty list for content without captions, so the match below
                        // never assigns null.
                        List<ClosedCaption> cc = new List<ClosedCaption>();
                        if(isClosedCaptioning)
                        {
                            //Updated for CSSD-32486
                            cc = episodeDetailsObject.GetCaptions(videoAttributes["ClosedCaptionFiles"] as JArray);
                            newProviderContent.ClosedCaptionFiles = cc;
                        }
                        episodeDetailsObject.ProviderContents.Add(newProviderContent);

                        // Resolution and encoding are copied only when VideoAttributes is present;
                        // otherwise the new content keeps its defaults.
                        if (videoAttributes != null)
                        {
                            resolutionFormat = videoAttributes["ResolutionFormat"].JsonValueToString();
                            videoEncoding = videoAttributes["VideoEncoding"].JsonValueToString();
                            newProviderContent.ResolutionFormat = resolutionFormat;
                            newProviderContent.VideoEncoding = videoEncoding;
                        }

                        JArray offerInstances = providerContent["OfferInstances"] as JArray;

                        // OfferInstances stays unset when the JSON has no offers array. The
                        // license ticket is read only when its key exists.
                        if (offerInstances != null)
                        {
                            newProviderContent.OfferInstances = new List<ProviderOfferInstance>();
                            foreach (var offerInstance in offerInstances)
                            {
                                ProviderOfferInstance providerOfferInstance = new ProviderOfferInstance();
                                providerOfferInstance.OfferId = offerInstance["OfferId"].JsonValueToString();
                                providerOfferInstance.OfferInstanceId = offerInstance["OfferInstanceId"].JsonValueToString();
                                providerOfferInstance.DistributionRight = offerInstance["DistributionRight"].JsonValueToString();
                                providerOfferInstance.DeliveryFormat = offerInstance["DeliveryFormat"].JsonValueToString();
                                if (offerInstance["SignedLicensePolicyTicket"] != null)
                                {
                                    providerOfferInstance.SignedLicensePolicyTicket = offerInstance["SignedLicensePolicyTicket"].JsonValueToString();
                                }
                                newProviderContent.OfferInstances.Add(providerOfferInstance);
                            }
                        }

                        // The content whose MediaInstanceID matches the streaming instance decides
                        // the episode's caption flag and caption list.
                        if (streamedInstanceId.Equals(providerContent["MediaInstanceID"].JsonValueToString()))
                        {
                            episodeDetailsObject.IsClosedCaptioning = isClosedCaptioning;
                            if (episodeDetailsObject.IsClosedCaptioning)
                            {
                                episodeDetailsObject.ClosedCaptions = cc;
                            }
                        }
                        else if (episodeDetailsObject.IsDownloadable && currentlyPlayingItem.Equals(providerContent["MediaInstanceID"].JsonValueToString()))
                        {
                            episodeDetailsObject.SizeInBytes = sizeInBytes;
                        }
                    }
                    break;
                }

            }
        }

        /// <summary>
        /// This function is used for requesting for related videos
        /// </summary>
        public void LoadRelatedVideos()
        {
            // A request cached under the series id is reused. A new one is registered with
            // ServiceFactory so later calls find it.
            RelatedVideosRequest request = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.RelatedVideosRequest + TVSeriesId) as RelatedVideosRequest;
            if (request == null)
            {
                request = new RelatedVideosRequest(ServiceRequestIds.RelatedVideosRequest + TVSeriesId)
                {
                    ID = TVSeriesId
                };
                request.ReturnJson = true;
                MainVMBase.InstanceBase.ServiceFactory.AddService(request);
            }

            //Updated for CSSD-30709
            request.VideoType = VideoType.VideoMarketplaceSeries;
            // RelatedVideos is bound to the request's result collection before Execute, so the
            // completion handler checks that same collection.
            RelatedVideos = request.Result as VideoCollection;
            request.DownloadFinished += new EventHandler(relatedVideosRequest_DownloadFinished);
            request.Execute(true);
        }

        /// <summary>
        /// Shows the no-related-videos message when the result is empty, detaches itself and marks
        /// related videos as loaded.
        /// </summary>
        private void relatedVideosRequest_DownloadFinished(object sender, EventArgs e)
        {
            if (RelatedVideos.Count == 0)
            {
                RelatedVideos.ErrorMessage = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoRelatedFoundtext");
            }
            (sender as RelatedVideosRequest).DownloadFinished -= new EventHandler(relatedVideosRequest_DownloadFinished);
            IsRelatedVideosLoaded = true;

        }

        /// <summary>
        /// Public delegate field, raised with null event args by both episode loaders after each
        /// page.
        /// </summary>
        public EventHandler SeasonChanged;

        /// <summary>
        /// Raises IsPurchased and PlaybackHistoryItem on every season episode, season extra and
        /// series extra so their bindings refresh. The same two names are raised on the season
        /// itself only when a last-week episode is set.
        /// </summary>
        public void UpdatePurchaseHistoryUIState()
        {
            foreach (var season in this.SelectedSeason.Episodes)
            {
                season.RaisePropertyChanged("IsPurchased");
                season.RaisePropertyChanged("PlaybackHistoryItem");
            }

            foreach (var extra in this.SelectedSeason.Extras)
            {
                extra.RaisePropertyChanged("IsPurchased");
                extra.RaisePropertyChanged("PlaybackHistoryItem");
            }

            foreach (var extra in this.AllExtras)
            {
                extra.RaisePropertyChanged("IsPurchased");
                extra.RaisePropertyChanged("PlaybackHistoryItem");
            }

            if (LastWeekEpisode != null)
            {
                this.SelectedSeason.RaisePropertyChanged("IsPurchased");
                this.SelectedSeason.RaisePropertyChanged("PlaybackHistoryItem");
            }
        }

        /// <summary>
        /// Builds purchase options for the selected season and keeps only the offers whose format
        /// matches SelectedVideoFormat; OfferInstanceDetails and its OfferDetailsList must be
        /// non-null.
        /// </summary>
        public PurchaseOptionsViewModel GetPurchaseOptionsInstance()
        {
            return new PurchaseOptionsViewModel
            {
                MediaType = VideoType.VideoMarketplaceSeason,
                MediaOfferInstance = selectedSeason.OfferInstanceDetails,
                MediaFormat = SelectedSeason.SelectedVideoFormat,
                AvailableOffers = SelectedSeason.OfferInstanceDetails.OfferDetailsList.Where(p => p.VideoFormatType == SelectedSeason.SelectedVideoFormat).ToList()
            };
        }
    }
}
