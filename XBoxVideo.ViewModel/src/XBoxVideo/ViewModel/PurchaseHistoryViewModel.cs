/*
 * Builds the purchase-history view: movie and TV lists filled from PurchaseHistoryHelper, and a
 * list of personal (local) videos loaded through MainViewModel and sorted by name or by date.
 * PrepareResult is the entry point. If the user is authenticated, the purchase history is empty
 * and its download is unfinished, it waits for DownloadCompleted; otherwise it fills the lists at
 * once through SetResult. The constructor subscribes to AuthenticationChanged, so the first
 * authenticated change reruns PrepareResult. Collection changes are posted to the UI dispatcher,
 * and a locally played video kept in AppSettings is cleared once it is no longer among the
 * personal videos.
 */
using BrataLio.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;

namespace XBoxVideo.ViewModel
{
    public class PurchaseHistoryViewModel : ResultItem
    {
        private VideoCollection movies;
        private VideoCollection tvSeries;
        private string selectedSortOption;
        private PersonalVideoCollection personalVideos;
        private Task<List<PersonalVideo>> localVideosTask;

        public event EventHandler OnPersonalVideosLoaded;
        /// <summary>
        /// Builds a new Video copied from AppSettings only when the stored item is a local video
        /// and neither the movie store nor the TV store is supported; in every other case it
        /// returns null. Each read makes a new object and starts its image loads again, so repeated
        /// reads repeat that work.
        /// </summary>
        public Video RecentlyPlayedVideo
        {
            get
            {
                var recentlyPlayed = MainViewModel.Instance.AppSettings.RecentlyPlayedVideo;
                Video recentlyPlayedVideo = new Video();
                if (recentlyPlayed != null && recentlyPlayed.VideoType == ViewModel.VideoType.LocalVideo &&
                    !MainViewModel.Instance.AppSettings.IsSupportingMovieStore &&
                    !MainViewModel.Instance.AppSettings.IsSupportingTVStore)
                {
                    recentlyPlayedVideo.Id = recentlyPlayed.Id;
                    recentlyPlayedVideo.Name = recentlyPlayed.Name;
                    recentlyPlayedVideo.DisplayName = recentlyPlayed.DisplayName;
                    recentlyPlayedVideo.DurationInSeconds = recentlyPlayed.DurationInSeconds;
                    recentlyPlayedVideo.StreamLocationInfo = recentlyPlayed.StreamLocationInfo;

                    if (recentlyPlayed.VideoType == VideoType.LocalVideo)
                    {
                        recentlyPlayedVideo.LocalVideoUrl = recentlyPlayed.PlayUrl;
                    }

                    recentlyPlayedVideo.IsClosedCaptioning = recentlyPlayed.IsClosedCaptioning;
                    recentlyPlayedVideo.ClosedCaptions = recentlyPlayed.ClosedCaptions;
                    recentlyPlayedVideo.VideoType = recentlyPlayed.VideoType;
                    recentlyPlayedVideo.MediaId = recentlyPlayed.MediaId;
                    recentlyPlayedVideo.ProviderContents = recentlyPlayed.ProviderContents;
                    recentlyPlayedVideo.ShareUrl = recentlyPlayed.ShareUrl;
                    recentlyPlayedVideo.BackgroundImageUrl = recentlyPlayed.BackgroundImageUrl;
                    recentlyPlayedVideo.Image = new IsolatedImage(
                        recentlyPlayed.BackgroundImageUrl, 
                        MainViewModel.Instance.Placeholders["PreviewVideoSmall"],
                        true, 
                        true
                        );

                    // The image is cached under the item's Id with a "_Wide" suffix; an Id of 42
                    // gives "42_Wide".
                    recentlyPlayedVideo.Image.CacheFileName = string.Format("{0}_Wide", recentlyPlayed.Id);
                    recentlyPlayedVideo.Image.LoadIsoImageAsync();
                    recentlyPlayedVideo.LoadIsoImages();
                    return recentlyPlayedVideo;
                }

                return null;
            }
        }

        public VideoCollection Movies
        {
            get
            {
                return movies;
            }
            set
            {
                movies = value;
                RaisePropertyChanged("Movies");
            }
        }

        public VideoCollection TVSeries
        {
            get
            {
                return tvSeries;
            }
            set
            {
                tvSeries = value;
                RaisePropertyChanged("TVSeries");
            }
        }

        public PersonalVideoCollection PersonalVideos
        {
            get
            {
                return personalVideos;
            }
            set
            {
                personalVideos = value;
                // HasPersonalVideosCollection is derived from this property, so it is raised on
                // every assignment.
                RaisePropertyChanged("HasPersonalVideosCollection");
                RaisePropertyChanged("PersonalVideos");
            }
        }

        public bool HasPersonalVideosCollection
        {
            // False when the collection is null or holds no items.
            get { return PersonalVideos != null && PersonalVideos.Collection.Count > 0; }
        }

        public string SelectedSortOption
        {
            get
            {
                return this.selectedSortOption;
            }
            set
            {
                this.selectedSortOption = value;
                RaisePropertyChanged("SelectedSortOption");
            }
        }

        /// <summary>
        /// Starts true so the view shows busy until the posted work in SetResult sets it to false.
        /// </summary>
        private bool isBusy = true;
        
        /// <summary>
        /// Desc: busy indicator
        /// </summary>
        public new bool IsBusy
        {
            get { return isBusy; }
            set { isBusy = value; RaisePropertyChanged("IsBusy"); }
        }

        public bool HasPurchasedVideos
        {
            get
            {
                // Relies on both collections being non-null, which the constructor guarantees.
                if (TVSeries.Count > 0 || Movies.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ShowEmptyCollectionMessage
        {
            get
            {
                // Hidden while sign-in is in progress or the user is signed out; it shows only for
                // an authenticated user whose two lists are both empty.
                if (!MainViewModel.Instance.IsSigningIn && MainViewModel.Instance.IsAuthenticated)
                {
                    return (TVSeries.Count <= 0 && Movies.Count <= 0);
                }
                return false;
            }
        }

        public PurchaseHistoryViewModel()
        {
            // Both collections are created here so the count-based properties can be read before
            // any data arrives.
            Movies = new VideoCollection()
            {
                MovieTileType = TileType.MediumMovieTile
            };

            TVSeries = new VideoCollection()
            {
                MovieTileType = TileType.MediumTVTile
            };

            // The handler unsubscribes itself after the first authenticated change, so this reload
            // happens at most once per instance.
            MainViewModel.Instance.AuthenticationChanged += Instance_AuthenticationChanged;
        }

        public async Task PrepareResult()
        {
            // Waits only when authenticated, the purchase history is empty and the helper has not
            // finished downloading; otherwise the data is assumed ready and the lists are filled
            // now.
            if (MainViewModel.Instance.IsAuthenticated && MainViewModel.Instance.PurchaseHistory.Count() == 0 && !PurchaseHistoryHelper.IsDownloadCompleted)
            {
                // IsBusy is set on the dispatcher because bound UI reads it; the string argument
                // passed to the lambda is ignored.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
                {
                    IsBusy = true;
                }), "");
                // PurchaseHistoryHelper_DownloadCompleted removes this subscription when it fires,
                // so each wait calls SetResult once.
                PurchaseHistoryHelper.DownloadCompleted += PurchaseHistoryHelper_DownloadCompleted;
            }
            else
            {
                SetResult();
            }
            // Personal videos load only in hybrid mode. The sort defaults to the localized by-date
            // text, and the "LocalVideosLoading" busy flag set here is cleared by the posted work
            // in GetPersonalVideos.
            if (MainViewModel.Instance.IsSLHybrid)
            {
                SelectedSortOption = MainViewModel.Instance.GetStringResource("WP8_VIDEO_ByDateText");
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
                {
                    MainViewModel.Instance.SetAppBusy("LocalVideosLoading", true);
                }), "");

                await LoadPersonalVideos();
            }
        }

        private void PurchaseHistoryHelper_DownloadCompleted(object sender, EventArgs e)
        {
            // Unsubscribing first stops a later DownloadCompleted from refilling the lists a
            // second time.
            PurchaseHistoryHelper.DownloadCompleted -= PurchaseHistoryHelper_DownloadCompleted;
            SetResult();
        }

        void Instance_AuthenticationChanged(object sender, EventArgs e)
        {
            if (MainViewModel.Instance.IsAuthenticated)
            {
                MainViewModel.Instance.AuthenticationChanged -= Instance_AuthenticationChanged;
                // PrepareResult is called without being awaited, so this handler returns before
                // loading finishes.
                PrepareResult();
            }
        }

        /// <summary>
        /// Works on whatever Movies holds now; because SetResult fills it on the dispatcher, this
        /// sees data only after that posted work has run.
        /// </summary>
        public void SetExpiryForRentedMovies()
        {
            foreach (var movie in Movies.Collection)
            {
                if (PurchaseHistoryHelper.IsRented(movie.Id))
                {
                    PurchaseHistoryHelper.SetExpiryTime(movie);
                }
            }
        }

        public void SetResult()
        {
            try
            {
                // The clear and refill run on the UI thread. ShowEmptyCollectionMessage is raised
                // because it depends on the new counts, and IsBusy is cleared last.
                MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
                {
                    Movies.Collection.Clear();
                    TVSeries.Collection.Clear();
                    foreach (var video in PurchaseHistoryHelper.GetMovieCollection())
                    {
                        Movies.Collection.Add(video);
                    }

                    foreach (var show in PurchaseHistoryHelper.GetTVSeriesCollection())
                    {
                        TVSeries.Collection.Add(show);
                    }

                    RaisePropertyChanged("ShowEmptyCollectionMessage");
                    IsBusy = false;
                }), "");
            }
            catch (Exception ex)
            {
                // The try covers only the posting of the work; code inside the lambda runs later
                // on the dispatcher, outside this catch.
                ex.Unhandled();
            }
        }
        
        /// <summary>
        /// The string-data result path does nothing in this view model.
        /// </summary>
        public override void SetResult(string data)
        {
        }

        /// <summary>
        /// Deletes through MainViewModel and removes from the list only the items it reports as
        /// deleted. It then passes the remainder to GetPersonalVideos to re-sort and refresh, and
        /// returns a count read before that posted refresh has run.
        /// </summary>
        public async Task<int> DeletePersonalVideos(List<PersonalVideo> videosToDelete)
        {
            List<PersonalVideo> deletedPersonalVideos
                = await MainViewModel.Instance.DeletePersonalVideos(videosToDelete);
            foreach (PersonalVideo personalVideo in deletedPersonalVideos)
            {
                PersonalVideos.Collection.Remove(personalVideo);
                if (MainViewModel.Instance.HomeViewModel.RecentlyPlayedVideo != null &&
                    MainViewModel.Instance.HomeViewModel.RecentlyPlayedVideo.VideoType == VideoType.LocalVideo)
                {
                    // The recently played entry is cleared only when both Id and Name match a
                    // deleted video and the region is supported.
                    if (personalVideo.Id == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id &&
                        personalVideo.Name == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Name &&
                        MainViewModel.Instance.IsSupportingForCurrentRegion)
                    {
                        MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = null;
                        MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("RecentlyPlayedVideo");
                    }
                }
            }

            // Takes a copy, because GetPersonalVideos may replace PersonalVideos while it works.
            List<PersonalVideo> personalVideosToLoad = PersonalVideos.Collection.ToList();
            await GetPersonalVideos(personalVideosToLoad);
            return PersonalVideos.Count;
        }

        public async Task<int> LoadPersonalVideos()
        {
            // Creates an empty collection on first use, so GetPersonalVideos sees an existing
            // collection with zero items and rebuilds it.
            if (this.PersonalVideos == null)
            {
                // Create empty collection
                this.PersonalVideos = new PersonalVideoCollection();

                // Assign tile type
                this.PersonalVideos.MovieTileType = TileType.MediumPersonalVideoTile;
            }

            // Load in background
            localVideosTask = null;
            // The pending load is kept in localVideosTask while it runs.
            localVideosTask = MainViewModel.Instance.LoadPersonalVideos();
            List<PersonalVideo> personalVideos = await localVideosTask;
            await GetPersonalVideos(personalVideos);
            return this.PersonalVideos.Count;
        }

        public async Task<int> GetPersonalVideos(List<PersonalVideo> personalVideos)
        {
            // Sorting happens only when the current collection already has items; on a first load
            // into an empty collection the incoming order is kept.
            if (PersonalVideos != null && PersonalVideos.Collection.Count > 0)
            {
                // Compares against the localized A-to-Z text; any other value, null included,
                // sorts newest DateCreated first.
                if (SelectedSortOption == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AtozText"))
                {
                    personalVideos = personalVideos.OrderBy(p => p.Name).ToList();
                }
                else
                {
                    personalVideos = personalVideos.OrderByDescending(p => p.DateCreated).ToList();
                }
            }
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {
                // sortByDate means the collection must be rebuilt. It becomes true when the counts
                // differ or when an incoming item has no Id-and-Name match in the current list.
                bool sortByDate = false;
                if (!sortByDate && HasPersonalVideosCollection &&
                    PersonalVideos.Collection.Count != personalVideos.Count)
                {
                    sortByDate = true;
                }

                PersonalVideoCollection itemCollection = new PersonalVideoCollection();
                foreach (PersonalVideo personalVideo in personalVideos)
                {
                    if (!sortByDate)
                    {
                        if (PersonalVideos != null && PersonalVideos.Collection.Count > 0)
                        {
                            // Example: with current items A, B, C, the incoming list C, A, B
                            // leaves the flag false and the existing collection is kept in its old
                            // order, while A, B, D sets it true.
                            if (!PersonalVideos.Collection.Any(
                                p => p.Id == personalVideo.Id && p.Name == personalVideo.Name))
                            {
                                sortByDate = true;
                            }
                        }
                    }
                    itemCollection.Collection.Add(personalVideo);
                }
                // Rebuilds when the current collection is empty, the flag is set, or the incoming
                // list is empty, so deleting the last video still yields an empty collection.
                if ((PersonalVideos != null && PersonalVideos.Collection.Count == 0) ||
                    sortByDate == true || personalVideos.Count == 0)
                {
                    // Checked against the new items before the swap, so a recently played local
                    // video that has gone is cleared.
                    UpdateRecentlyPlayed(itemCollection.Collection.ToList());
                    PersonalVideos.Collection.Clear();
                    PersonalVideos = itemCollection;
                    PersonalVideos.MovieTileType = TileType.MediumPersonalVideoTile;
                    // The header shows the active sort option text.
                    PersonalVideos.Header = SelectedSortOption;
                }
                // An empty result shows the localized no-videos message instead of tiles.
                this.PersonalVideos.ErrorMessage = PersonalVideos.Collection.Count > 0 ? null : MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoVideosFoundText");

                MainViewModel.Instance.SetAppBusy("LocalVideosLoading", false);

                // Raised after every load, whether or not the collection was rebuilt, with null
                // event args.
                if (OnPersonalVideosLoaded != null)
                {
                    OnPersonalVideosLoaded(this, null);
                }
            }), "");
            // Returns the size of the incoming list, not the size of the bound collection.
            return personalVideos.Count;
        }

        public async Task<int> SortPersonalVideos()
        {
            // Requires PersonalVideos to be set, as LoadPersonalVideos ensures, because its items
            // are read before the null check.
            List<PersonalVideo> personalVideos = PersonalVideos.Collection.ToList();
            if (PersonalVideos != null && PersonalVideos.Collection.Count > 0)
            {
                if (SelectedSortOption == MainViewModel.Instance.GetStringResource("WP8_VIDEO_AtozText"))
                {
                    personalVideos = personalVideos.OrderBy(p => p.Name).ToList();
                }
                else
                {
                    personalVideos = personalVideos.OrderByDescending(p => p.DateCreated).ToList();
                }
                PersonalVideos.MovieTileType = TileType.MediumPersonalVideoTile;
            }
            // Unlike GetPersonalVideos, this always replaces the collection, so a change of order
            // alone shows up.
            MainVMBase.InstanceBase.Dispatcher.BeginInvoke((Action<string>)((s) =>
            {
                PersonalVideoCollection newItemCollection = new PersonalVideoCollection();
                foreach (PersonalVideo personalVideo in personalVideos)
                {
                    newItemCollection.Collection.Add(personalVideo);
                }
                PersonalVideos.Collection.Clear();
                PersonalVideos = newItemCollection;
                PersonalVideos.MovieTileType = TileType.MediumPersonalVideoTile;
                PersonalVideos.Header = SelectedSortOption;
            }), "");
            // Read before the posted rebuild runs; the count is the same because no items are
            // added or removed.
            return PersonalVideos.Count;
        }

        /// <summary>
        /// Clears the stored recently played video when none of the given items matches it, raising
        /// the change on whichever view model exposes it.
        /// </summary>
        private void UpdateRecentlyPlayed(List<PersonalVideo> personalVideos)
        {
            if (MainViewModel.Instance.IsSupportingForCurrentRegion)
            {
                // With region support the home view model's entry is checked, and a match needs
                // both Id and Name.
                if (MainViewModel.Instance.HomeViewModel.RecentlyPlayedVideo != null &&
                    MainViewModel.Instance.HomeViewModel.RecentlyPlayedVideo.VideoType == VideoType.LocalVideo)
                {
                    if (!personalVideos.Any(p =>
                        p.Id == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id
                        && p.Name == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Name))
                    {
                        MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = null;
                        MainViewModel.Instance.HomeViewModel.RaisePropertyChanged("RecentlyPlayedVideo");
                    }
                }
            }
            else
            {
                // Without region support this class's own property is used, and a match needs only
                // Id. Each read of RecentlyPlayedVideo builds a new Video and starts image
                // loading.
                if (this.RecentlyPlayedVideo != null &&
                    this.RecentlyPlayedVideo.VideoType == VideoType.LocalVideo)
                {
                    if (!personalVideos.Any(p => p.Id == MainViewModel.Instance.AppSettings.RecentlyPlayedVideo.Id))
                    {
                        MainViewModel.Instance.AppSettings.RecentlyPlayedVideo = null;
                        RaisePropertyChanged("RecentlyPlayedVideo");
                    }
                }
            }
        }

        public void ClearDataOnBackNavigation()
        {
            if (Movies != null && Movies.Collection.Count > 0)
                Movies.Collection.Clear();
            if (TVSeries != null && TVSeries.Collection.Count > 0)
                TVSeries.Collection.Clear();
            // Each personal video's images are unloaded before the list is cleared, and then the
            // stored local video images are cleared too; nothing is released when the list is
            // empty.
            if (PersonalVideos != null && PersonalVideos.Collection.Count > 0)
            {
                foreach (var v in PersonalVideos.Collection)
                {
                    v.Image.UnLoad();
                    v.SmallImage.UnLoad();
                }
                PersonalVideos.Collection.Clear();
                MainViewModel.Instance.ClearLocalVideoImagesFromStore();
            }
        }
    }
}
