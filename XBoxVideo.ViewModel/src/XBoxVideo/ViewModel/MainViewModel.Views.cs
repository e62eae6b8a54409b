using System;
using System.Windows;
using System.Windows.Input;
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// What the pages take from the main view model: the app bar's commands, the search and
    /// update overlays, and the network check.
    /// </summary>
    public partial class MainViewModel
    {
        private bool showSearch;

        public event EventHandler OverlayVisibilityChanged;

        public event EventHandler DownloadInitiationChanged;

        public event EventHandler InternetAvailabilityChanged;

        public event EventHandler SearchOverlayRequested;

        /// <summary>
        /// Opens the account page.
        /// </summary>
        public ICommand SettingsCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(new AccountInfoRequest(ServiceRequestIds.AccountInfoRequest))); }
        }

        /// <summary>
        /// Opens the feedback page.
        /// </summary>
        public ICommand FeedbackCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(new FeedbackRequest(ServiceRequestIds.FeedbackRequest))); }
        }

        /// <summary>
        /// Opens the redeem code page.
        /// </summary>
        public ICommand RedeemCodeCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(new RedeemCodeRequest(ServiceRequestIds.RedeemCodeRequest))); }
        }

        /// <summary>
        /// Opens the active downloads page.
        /// </summary>
        public ICommand DownloadsCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(new DownloadsRequest(ServiceRequestIds.ActiveDownloadsRequest))); }
        }

        /// <summary>
        /// Opens the movie store.
        /// </summary>
        public ICommand MovieStoreCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(ServiceFactory.GetService(ServiceRequestIds.MovieStoreRequest) ?? new MovieStoreRequest(ServiceRequestIds.MovieStoreRequest))); }
        }

        /// <summary>
        /// Opens the TV store.
        /// </summary>
        public ICommand TVStoreCommand
        {
            get { return new RelayCommand(() => AddServiceAndNavigate(ServiceFactory.GetService(ServiceRequestIds.TVStoreRequest) ?? new TVStoreRequest(ServiceRequestIds.TVStoreRequest))); }
        }

        /// <summary>
        /// Opens a video tapped in a list by its type: a movie's details, an episode's details, a
        /// series' (or a season's) details, or a set.
        /// </summary>
        public void OpenVideo(Video video)
        {
            IServiceRequest service;
            if (video.VideoType == VideoType.FlexHub)
            {
                new StoreSet { Id = video.Id, Name = video.Name }.SetsDetailsCommand.Execute(null);
                return;
            }
            else if (video.VideoType == VideoType.VideoMarketplaceMovie)
            {
                string id = string.Format(ServiceRequestIds.MovieDetailsRequest, video.Id);
                service = ServiceFactory.GetService(id) ?? new MovieDetailsRequest(id, video.Name) { VideoId = video.Id };
            }
            else if (video.VideoType == VideoType.VideoMarketplaceEpisode)
            {
                string id = string.Format(ServiceRequestIds.EpisodeDetailsRequest, video.MediaId);
                service = ServiceFactory.GetService(id) ?? new EpisodeDetailsRequest(id, video.Name) { MediaId = video.MediaId };
            }
            else
            {
                bool isSeason = video.VideoType == VideoType.VideoMarketplaceSeason;
                string seriesId = isSeason ? video.ParentId : video.Id;
                string id = string.Format(ServiceRequestIds.TVDetailsRequest, seriesId);
                service = ServiceFactory.GetService(id) ?? new TVDetailsRequest(id, video.Name, isSeason ? video.Id : null) { TVSeriesZuneId = seriesId, IsCanonicalRequest = video.IsCollectionInstance };
            }

            AddServiceAndNavigate(service);
        }

        /// <summary>
        /// Lists suggestions for what is typed in the search box: the store's, or the collection's
        /// titles when searching the collection.
        /// </summary>
        public void SuggestSearch(string text)
        {
            if (IsCollectionResults)
            {
                PurchaseHistoryHelper.GetCollectionSearchSuggestions(text);
                return;
            }

            var request = ServiceFactory.GetService(ServiceRequestIds.SuggestedSearchRequest) as SuggestedSearchRequest ?? new SuggestedSearchRequest(ServiceRequestIds.SuggestedSearchRequest);
            request.SearchText = text;
            request.Execute(true);
        }

        /// <summary>
        /// Searches the store, or the collection when searching it, for the term and shows the
        /// results.
        /// </summary>
        public void Search(string term)
        {
            SearchTerm = term;
            ShowSearch = false;
            if (IsCollectionResults)
            {
                AddServiceAndNavigate(new CollectionSearchRequest(ServiceRequestIds.CollectionSearchRequest, SearchTerm));
            }
            else
            {
                AddServiceAndNavigate(new StoreSearchRequest(ServiceRequestIds.SearchRequest, SearchTerm));
            }
        }

        /// <summary>
        /// Opens the search overlay.
        /// </summary>
        public ICommand SearchCommand
        {
            get { return new RelayCommand(() => ShowSearch = true); }
        }

        /// <summary>
        /// Opens the collection (purchase history) page on its movies, loaded anew each time (the
        /// page clears its lists when left by back).
        /// </summary>
        public ICommand CollectionCommand
        {
            get
            {
                return new RelayCommand(() =>
                {
                    IServiceRequest service = new CollectionRequest(ServiceRequestIds.CollectionRequest) { PivotName = Constants.CollectionPageMoviePivotName };
                    AddServiceAndNavigate(service);
                });
            }
        }

        /// <summary>
        /// Showing or hiding the search overlay tells those waiting on it.
        /// </summary>
        public bool ShowSearch
        {
            get { return showSearch; }
            set
            {
                showSearch = value;
                RaisePropertyChanged("ShowSearch");
                if (SearchOverlayRequested != null)
                {
                    SearchOverlayRequested(this, EventArgs.Empty);
                }
            }
        }

        public bool IsBlankOverlayOpen { get; set; }

        public bool IsUpdateOverlayPopsUp { get; set; }

        public bool IsMediumBlockUpdateRequired { get; set; }

        /// <summary>
        /// Minutes between two checks of a streaming lease.
        /// </summary>
        public double ConcurrencyCheckInterval
        {
            get { return 5; }
        }

        public void ClearAllAppBusy()
        {
            lock (busyKeys)
            {
                busyKeys.Clear();
            }

            RaisePropertyChanged("IsAppBusy");
        }

        /// <summary>
        /// Checks the network, keeps the answer in IsInternetAvailable (telling those waiting when
        /// it changed) and hands it to the callback on the UI thread.
        /// </summary>
        public void GetNetworkAvailability(Action<bool> callback)
        {
            bool available = IsNetworkOnline;
            bool changed = available != IsInternetAvailable;
            IsInternetAvailable = available;
            Dispatcher.BeginInvoke(() =>
            {
                if (changed && InternetAvailabilityChanged != null)
                {
                    InternetAvailabilityChanged(this, EventArgs.Empty);
                }

                callback(available);
            });
        }

        /// <summary>
        /// Saves the settings and ends the app.
        /// </summary>
        public void ExitApplication()
        {
            SaveAppSettings();
            Application.Current.Terminate();
        }
    }
}
