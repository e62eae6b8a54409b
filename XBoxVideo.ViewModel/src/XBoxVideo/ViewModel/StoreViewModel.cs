/*
 * Holds the state of a movie or TV store page: several video lists (new releases, featured, top
 * selling, top rentals, top rated, last night's shows), the genre and studio filter lists, and the
 * chosen genre, studio and sort order. SetResult parses a content-manifest XML reply into Video
 * objects through XmlParsing and fills NewReleases and Featured on the UI dispatcher. Each Load
 * method takes a request from the service factory, or creates one, binds that request's Result
 * collection to the matching property, and then runs it. LoadVideos picks which list to replace
 * from SelectedSortorder, or reruns the whole store request when no filter is chosen.
 * ClearDataOnBackNavigation empties the lists and resets their loaded flags.
 */
using BrataLio.ViewModel;
using System.Collections.ObjectModel;
using System;
using System.Xml.Linq;
using System.Collections.Generic;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A result item whose SetResult receives the raw store reply; a ClassID equal to
    /// "StoreViewModel_MovieStore" selects movie requests and texts, and any other value selects TV
    /// ones.
    /// </summary>
    public class StoreViewModel : ResultItem
    {
        /// <summary>
        /// Reading SelectedGenre here creates the default all-genres entry, so each header starts
        /// as the localized all-genres text. Featured is the one list built with no header or
        /// parent.
        /// </summary>
        public StoreViewModel()
        {
            NewReleases = new VideoCollection
            {
                Header = SelectedGenre.Name,
                Parent = this
            };

            Featured = new VideoCollection();

            TopSelling = new VideoCollection
            {
                Header = SelectedGenre.Name,
                Parent = this
            };

            TopRentals = new VideoCollection
            {
                Header = SelectedGenre.Name,
                Parent = this
            };


            TopRated = new VideoCollection
            {
                Header = SelectedGenre.Name,
                Parent = this
            };

        }

        XNamespace atomns = "http://www.w3.org/2005/Atom";

        VideoCollection topSelling;
        VideoCollection newReleases;
        VideoCollection topRentals;
        VideoCollection topRated;
        StudiosCollection studios;
        GenresCollection genres;
        VideoCollection lastNightShows;
        /// <summary>
        /// Gates the NewReleases fill in SetResult, so only the first reply after this is set to
        /// true replaces that list. LoadVideos sets it back to true before rerunning the full store
        /// request.
        /// </summary>
        bool isFirstTime = true;
        Genre selectedGenre;
        Studio selectedStudio;
        ObservableCollection<StoreSet> storeSets;

        /// <summary>
        /// Of these flags, this class sets only IsNewReleasesLoaded to true.
        /// ClearDataOnBackNavigation resets all of them except IsStudiosLoaded and IsGenresLoaded.
        /// </summary>
        public bool IsStudiosLoaded { get; set; }
        public bool IsGenresLoaded { get; set; }
        public bool IsNewReleasesLoaded { get; set; }
        public bool IsLastNightShowsLoaded { get; set; }
        public bool IsTopSellingLoaded { get; set; }
        public bool IsTopRatedLoaded { get; set; }
        public bool IsTopRentalsLoaded { get; set; }

        /// <summary>
        /// LoadVideos also formats this value into the service request id, so each sort order gets
        /// its own cached request.
        /// </summary>
        public StorePageSortOrder SelectedSortorder { get; set; }
        /// <summary>
        /// Never returns null. When unset, it creates a genre named with the localized all-genres
        /// text, and LoadVideos compares against that name to detect the unfiltered state.
        /// Assigning null brings the default back on the next read.
        /// </summary>
        public Genre SelectedGenre
        {
            get
            {
                if (selectedGenre == null)
                {
                    selectedGenre = new Genre
                    {
                        Name = MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllGenresText")

                    };
                }

                return selectedGenre;
            }
            set
            {
                selectedGenre = value;
                RaisePropertyChanged("SelectedGenre");
            }
        }

        /// <summary>
        /// The default name depends on ClassID: the all-studios text for the movie store and the
        /// all-networks text otherwise. LoadVideos treats either name as no studio filter.
        /// </summary>
        public Studio SelectedStudio
        {
            get
            {
                if (selectedStudio == null)
                {
                    selectedStudio = new Studio
                    {
                        Name = ClassID.Equals("StoreViewModel_MovieStore") ? MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") : MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText")

                    };
                }

                return selectedStudio;
            }
            set
            {
                selectedStudio = value;
                RaisePropertyChanged("SelectedStudio");
            }
        }

        public VideoCollection TopRated
        {
            get
            {
                return topRated;
            }
            set
            {
                topRated = value;
                RaisePropertyChanged("TopRated");
            }
        }

        public VideoCollection NewReleases
        {
            get
            {
                return newReleases;
            }
            set
            {
                newReleases = value;
                RaisePropertyChanged("NewReleases");
            }
        }

        public VideoCollection TopRentals
        {
            get
            {
                return topRentals;
            }
            set
            {
                topRentals = value;
                RaisePropertyChanged("TopRentals");
            }
        }

        /// <summary>
        /// This is a plain auto-property, so replacing it raises no change notification. SetResult
        /// only refills its Collection.
        /// </summary>
        public VideoCollection Featured { get; set; }

        public VideoCollection TopSelling
        {
            get
            {
                return topSelling;
            }
            set
            {
                topSelling = value;
                RaisePropertyChanged("TopSelling");
            }
        }

            public StorePageSortOrder TopSellingSortOrder { get; set; }

        public GenresCollection Genres
        {
            get
            {
                return genres;
            }
            set
            {
                genres = value;
                RaisePropertyChanged("Genres");
            }
        }

        public StudiosCollection Studios
        {
            get
            {
                return studios;
            }
            set
            {
                studios = value;
                RaisePropertyChanged("Studios");
            }
        }

        public VideoCollection LastNightShows
        {
            get
            {
                return lastNightShows;
            }
            set
            {
                lastNightShows = value;
                RaisePropertyChanged("LastNightShows");
            }
        }

        /// <summary>
        /// Created lazily on first read, so readers never get null unless null is assigned later.
        /// </summary>
        public ObservableCollection<StoreSet> StoreSets
        {
            get
            {
                if (storeSets == null)
                {
                    storeSets = new ObservableCollection<StoreSet>();
                }

                return storeSets;
            }
            set
            {
                storeSets = value;
                RaisePropertyChanged("StoreSets");
            }
        }

        /// <summary>
        /// If parsing fails, the handled error is stored in Error and every list is left unchanged.
        /// Otherwise the reply is read as ContentManifest/Content: its first Channel holds new
        /// releases, and the next sibling element holds featured items.
        /// </summary>
        public override void SetResult(string data)
        {
            XDocument xmlDoc = null;

            try
            {
                xmlDoc = XDocument.Parse(data);
            }
            catch (Exception ex)
            {
                Error = ExceptionHandler.HandleError(data, ex);
                return;
            }

            #region NEW RELEASES
            // New Releases
            if (xmlDoc != null)
            {
                XElement _contentMinfest =
                xmlDoc.Element("ContentManifest").Element("Content");

                var newReleases = _contentMinfest.Element("Channel");

                var newReleasesVideoList = XmlParsing(newReleases);

                // Parsing runs on the calling thread, and only the collection updates are
                // marshalled to the dispatcher. The string argument is passed but not used by the
                // lambda.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                {
                    // Once this fill has happened, later replies leave NewReleases untouched until
                    // isFirstTime is reset.
                    if (isFirstTime)
                    {
                        isFirstTime = false;
                        NewReleases.Collection.Clear();

                        foreach (Video video in newReleasesVideoList)
                        {
                            NewReleases.Collection.Add(video);
                        }

                        // The tile type follows the first item. For example, if the first parsed
                        // item is VideoMarketplaceMovie the list uses medium movie tiles, while an
                        // empty list or a first item of another type gets TV tiles.
                        if (NewReleases.Collection.Count > 0 && NewReleases.Collection[0].VideoType == VideoType.VideoMarketplaceMovie)
                        {
                            this.NewReleases.MovieTileType = TileType.MediumMovieTile;
                        }
                        else
                        {
                            this.NewReleases.MovieTileType = TileType.MediumTVTile;
                        }

                        this.IsNewReleasesLoaded = true;
                    }
                }), "");

                #endregion NEW RELEASES

                #region FEATURED

                // Featured

                XElement featured = _contentMinfest.Element("Channel").NextNode as XElement;

                // NextNode as XElement gives null when the next node is not an element or when
                // none exists. XmlParsing then returns an empty list, so Featured ends up cleared.
                var featuredVideoList = XmlParsing(featured);

                // Unlike NewReleases, Featured has no isFirstTime gate, so it is rebuilt on every
                // reply.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke(new Action<string>(s =>
                {
                    this.Featured.Collection.Clear();

                    foreach (Video video in featuredVideoList)
                    {
                        this.Featured.Collection.Add(video);
                    }

                    if (this.Featured.Collection.Count > 0 && this.Featured.Collection[0].VideoType == VideoType.VideoMarketplaceMovie)
                    {
                        this.Featured.MovieTileType = TileType.MediumMovieTile;
                    }
                    else
                    {
                        this.Featured.MovieTileType = TileType.MediumTVTile;
                    }
                }), "");
            }
            #endregion FEATURED
        }

        /// <summary>
        /// Builds one Video for each SlotGroup under the channel, reading only the first Slot of
        /// each. If any step for a slot throws, such as a missing element or an action name that
        /// matches no VideoType, the exception goes to Unhandled and that slot is skipped. The
        /// result therefore holds only fully built items, and a null channel gives an empty list.
        /// </summary>
        public List<Video> XmlParsing(XElement channel)
        {
            Video Video;
            List<Video> videoList = new List<Video>();

            if (channel != null)
            {
                var slotGroups = channel.Descendants("SlotGroup");

                foreach (var slotGroup in slotGroups)
                {
                    try
                    {
                        XElement slot = slotGroup.Element("Slot");

                        Video = new Video();
                        // The Action element's first attribute, with every '/' removed, must match
                        // a VideoType name exactly, because Enum.Parse here is case-sensitive. For
                        // example, "/VideoMarketplaceMovie/" becomes VideoMarketplaceMovie.
                        Video.VideoType = (VideoType)Enum.Parse(typeof(VideoType), slot.Element("Action").FirstAttribute.Value.Replace("/", ""));
                        Video.Id = slot.Element("Action").Element("Target").Value;
                        Video.Name = slot.Element("Title").Value;
                        // Movies ask for a 219x300 portrait thumbnail and other types for 200x200.
                        // The size options are appended starting with '&', so ImageUrl is expected
                        // to carry a query string already.
                        Video.ThumbnailUrl = (Video.VideoType == VideoType.VideoMarketplaceMovie) ?
                            string.Format("{0}{1}", slot.Element("ImageUrl").Value, "&width=219&height=300&contenttype=image/jpeg&resize=true") :
                            string.Format("{0}{1}", slot.Element("ImageUrl").Value, "&width=200&height=200&contenttype=image/jpeg&resize=true");

                        // Thumbnail loading starts at parse time, before the video reaches any
                        // collection.
                        Video.Image.LoadUrl(Video.ThumbnailUrl, ImageSize.Medium);

                        videoList.Add(Video);
                    }
                    catch (Exception ex)
                    {
                        ex.Unhandled();
                    }
                }
            }

            return videoList;
        }

        /// <summary>
        /// Reuses the factory's genre request for the movie or TV store, or creates one. Its Result
        /// collection becomes Genres before Execute, so the view is bound to the same collection
        /// the request fills.
        /// </summary>
        public void LoadGeneres()
        {
            var serviceRequestID = (ClassID == "StoreViewModel_MovieStore") ? ServiceRequestIds.MovieStoreGenresRefinersRequest : ServiceRequestIds.TVStoreGenresRefinersRequest;

            GenresRefinersRequest genresRefinersRequest = MainViewModel.Instance.ServiceFactory.GetService(serviceRequestID) as GenresRefinersRequest;

            if (genresRefinersRequest == null)
            {
                genresRefinersRequest = new GenresRefinersRequest(serviceRequestID);
            }

            Genres = genresRefinersRequest.Result as GenresCollection;
            // This back-reference lets the genre collection reach this view model.
            Genres.StoreViewModelParent = this;

            genresRefinersRequest.Execute(true);
        }

        /// <summary>
        /// The movie store loads studios and the TV store loads networks. As with genres, Studios
        /// is bound to the request's Result before the request runs.
        /// </summary>
        public void LoadStudios()
        {
            var serviceRequestID = (ClassID == "StoreViewModel_MovieStore") ? ServiceRequestIds.StudiosRefinersRequest : ServiceRequestIds.NetworksRefinersRequest;

            StudiosRefinersRequest studiosRefinersRequest = MainViewModel.Instance.ServiceFactory.GetService(serviceRequestID) as StudiosRefinersRequest;

            if (studiosRefinersRequest == null)
            {
                studiosRefinersRequest = new StudiosRefinersRequest(serviceRequestID);
            }

            Studios = studiosRefinersRequest.Result as StudiosCollection;
            Studios.StoreViewModelParent = this;

            studiosRefinersRequest.Execute(true);
        }

        public void LoadLastNightShow()
        {
            LastNightShowsRequest lastNightShowsRequest = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.LastNightShowsRequest) as LastNightShowsRequest;

            if (lastNightShowsRequest == null)
            {
                lastNightShowsRequest = new LastNightShowsRequest(ServiceRequestIds.LastNightShowsRequest);
            }

            // Day is yesterday's weekday name in lowercase English; for example, a run on a
            // Tuesday yields "monday".
            lastNightShowsRequest.Day = DateTime.Today.AddDays(-1).DayOfWeek.ToString(System.Globalization.CultureInfo.InvariantCulture).ToLower();
            // Unlike the other lists, this collection gets no Parent or Header here.
            LastNightShows = lastNightShowsRequest.Result as VideoCollection;

            lastNightShowsRequest.Execute(true);
        }

        public void LoadVideos()
        {
            var serviceRequestID = (ClassID == "StoreViewModel_MovieStore") ? ServiceRequestIds.MovieStoreVideosByFilterOptionsRequest : ServiceRequestIds.TVStoreVideosByFilterOptionsRequest;
            // The request id is a format string filled with the sort order, so switching sort
            // order gets or creates a separate request.
            StoreVideosByFilterOptionsRequest storeVideoRequest = MainViewModel.Instance.ServiceFactory.GetService(string.Format(serviceRequestID, SelectedSortorder)) as StoreVideosByFilterOptionsRequest;
            if (storeVideoRequest == null)
            {
                storeVideoRequest = new StoreVideosByFilterOptionsRequest(string.Format(serviceRequestID, SelectedSortorder));
            }

            // Release-date order with the default genre and the default studio or network means no
            // filter is set. In that case the store-level request is rerun instead of a filtered
            // query, and isFirstTime is reset so the next SetResult reply refills NewReleases.
            if (SelectedSortorder == StorePageSortOrder.ReleaseDate &&
                SelectedGenre.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllGenresText")
                && (SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllStudiosText") || SelectedStudio.Name == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AllNetworksText")))
            {
                // All
                if (ClassID == "StoreViewModel_MovieStore")
                {
                    MovieStoreRequest movieStoreRequest = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.MovieStoreRequest) as MovieStoreRequest;

                    this.isFirstTime = true;

                    NewReleases.Collection.Clear();
                    // The old items are cleared and a fresh collection headed with the genre name
                    // is assigned, which raises the NewReleases change.
                    NewReleases = new VideoCollection
                    {
                        Header = SelectedGenre.Name,
                        Parent = this
                    };

                    movieStoreRequest.Execute(true);
                }
                else
                {
                    TVStoreRequest tvStoreRequest = MainViewModel.Instance.ServiceFactory.GetService(ServiceRequestIds.TVStoreRequest) as TVStoreRequest;

                    this.isFirstTime = true;

                    NewReleases.Collection.Clear();
                    NewReleases = new VideoCollection
                    {
                        Header = SelectedGenre.Name,
                        Parent = this
                    };

                    tvStoreRequest.Execute(true);
                }

                // On this path the filtered request is not executed; only its genre and studio
                // names are recorded.
                storeVideoRequest.SelectedGenre = SelectedGenre.Name;
                storeVideoRequest.SelectedStudio = SelectedStudio.Name;

                return;
            }

            // Any sort order not listed, including release date with a filter set, goes to
            // NewReleases. The chosen list property is replaced by the request's Result, which
            // Execute then fills.
            switch (SelectedSortorder)
            {
                case StorePageSortOrder.SevenDaysPurchaseCount:

                    TopSelling.Collection.Clear();
                    TopSelling = storeVideoRequest.Result as VideoCollection;
                    break;
                case StorePageSortOrder.SevenDaysRentalCount:

                    TopRentals.Collection.Clear();
                    TopRentals = storeVideoRequest.Result as VideoCollection;
                    break;
                case StorePageSortOrder.AllTimeUserRating:

                    TopRated.Collection.Clear();
                    TopRated = storeVideoRequest.Result as VideoCollection;
                    break;
                default:

                    NewReleases.Collection.Clear();
                    NewReleases = storeVideoRequest.Result as VideoCollection;
                    break;
            }

            // An offset of zero makes the request start again from the first item.
            storeVideoRequest.Offset = 0;
            storeVideoRequest.SortType = SelectedSortorder;
            storeVideoRequest.SelectedGenre = SelectedGenre.Name;
            storeVideoRequest.SelectedStudio = SelectedStudio.Name;

            // The handler removes itself when the download finishes, so each LoadVideos call adds
            // one subscription for one download.
            storeVideoRequest.DownloadFinished += new EventHandler(storeVideoRequest_DownloadFinished);

            VideoCollection collection = storeVideoRequest.Result as VideoCollection;

            collection.Parent = this;
            // The collection stays marked busy until storeVideoRequest_DownloadFinished clears the
            // flag.
            collection.IsRequestBusy = true;
            collection.Header = SelectedGenre.Name;

            storeVideoRequest.Execute(true);
        }

        /// <summary>
        /// Unsubscribes first, then clears the busy flag on the collection the finished request
        /// filled.
        /// </summary>
        private void storeVideoRequest_DownloadFinished(object sender, EventArgs e)
        {
            StoreVideosByFilterOptionsRequest request = sender as StoreVideosByFilterOptionsRequest;
            request.DownloadFinished -= new EventHandler(storeVideoRequest_DownloadFinished);

            VideoCollection collection = request.Result as VideoCollection;
            collection.IsRequestBusy = false;
        }

        public string NoInternetErrorMessage
        {
            get
            {
                // Read fresh from the string resources on each access.
                return MainVMBase.InstanceBase.GetStringResource("WP8_VIDEO_NoNetworkConnectionText");
            }
        }

        public EventHandler StoreRequestBusyChanged;

        /// <summary>
        /// Clears each list's items in place instead of replacing the collections, so existing
        /// bindings stay attached. Featured has no loaded flag to reset, and Genres, Studios and
        /// the current selections are kept.
        /// </summary>
        public void ClearDataOnBackNavigation()
        {
            if (NewReleases != null && NewReleases.Collection.Count >= 0)
            {
                NewReleases.Collection.Clear();
                IsNewReleasesLoaded = false;
            }

            if (Featured != null && Featured.Collection.Count >= 0)
            {
                Featured.Collection.Clear();
            }

            if (TopSelling != null && TopSelling.Collection.Count >= 0)
            {
                TopSelling.Collection.Clear();
                IsTopSellingLoaded = false;
            }

            if (TopRentals != null && TopRentals.Collection.Count >= 0)
            {
                TopRentals.Collection.Clear();
                IsTopRentalsLoaded = false;
            }

            if (TopRated != null && TopRated.Collection.Count >= 0)
            {
                TopRated.Collection.Clear();
                IsTopRatedLoaded = false;
            }

            if (LastNightShows != null && LastNightShows.Collection.Count >= 0)
            {
                LastNightShows.Collection.Clear();
                IsLastNightShowsLoaded = false;
            }
        }
    }
}
