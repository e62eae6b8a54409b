/*
 * Holds the app-wide state every page reaches through the static Instance. The constructor
 * publishes itself first, then fixes headers, caches and suggestion lists, and then reads the
 * stored settings and user before it builds HomeViewModel and AuthenticationHelper. Settings are
 * kept as one JSON string and the user as a base-64 binary blob, both in isolated storage
 * settings; both loads fall back to fresh objects when the entry is missing or unreadable. Busy
 * state is a set of string keys guarded by a lock. Sign-in and sign-out both go through
 * LoginCommand. Listing and deleting personal videos run on a worker thread through Task.Run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using BrataLio.ViewModel;
using DaldaVan.ViewModel;
using Microsoft.Phone.Info;
using Newtonsoft.Json;
using XBoxVideo.WP.Resources;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The app's central view model: settings, the signed-in user, shared lists, busy state and
    /// the services every page reaches through Instance. Its settings and user are kept in the
    /// phone's isolated storage settings; SaveAppSettings stores the settings.
    /// </summary>
    public partial class MainViewModel : MainVMBase
    {
        /// <summary>
        /// Set by the constructor, so the most recently constructed MainViewModel is the one
        /// Instance returns; it is null until one is built.
        /// </summary>
        private static MainViewModel instance;

        /// <summary>
        /// Each distinct key counts once: marking the same key twice and clearing it once leaves it
        /// cleared. Every write happens under a lock on the set itself.
        /// </summary>
        private readonly HashSet<string> busyKeys = new HashSet<string>();
        private User authenticatedUser;
        private bool isAuthenticated;
        private bool isSigningIn;
        private bool showAcceptTerms;
        private bool isOverlayOpen;
        private string overlayText;
        private bool isDownloadInitiating;
        private int activeDownloadCount;
        /// <summary>
        /// Starts empty and is never null, because the PurchaseHistory setter swaps null for an
        /// empty collection.
        /// </summary>
        private ObservableCollection<PurchasedItem> purchaseHistory = new ObservableCollection<PurchasedItem>();
        /// <summary>
        /// Filled on the first read of DeviceUniqueId and reused after that.
        /// </summary>
        private string deviceUniqueId;
        private ICommand loginCommand;

        /// <summary>
        /// Becomes the Instance, loads the stored settings and user, then builds the home view
        /// model and the sign-in helper, which need Instance.
        /// </summary>
        public MainViewModel()
        {
            // Assigned before any other step, so the objects built further down can already reach
            // this instance.
            instance = this;
            AppLaunchTime = DateTime.Now;
            // Sets an entry lifetime of one hour, together with a DelayInterval of 1.
            CacheLifeTime = TimeSpan.FromHours(1);
            DelayInterval = 1;
            ServiceFactory = new ServiceRequestConcreteFactory();
            RequestHeaders = new Dictionary<string, string> { { "User-Agent", "XBoxVideo_WP/1.0" } };
            EdsRequestHeaders = new Dictionary<string, string>
            {
                { "x-xbl-client-type", "Mobile" },
                { "x-xbl-client-version", "1.0" },
                { "x-xbl-contract-version", "3.2" },
                { "x-xbl-device-type", "WindowsPhone" }
            };
            // The one placeholder image, used by LoadPersonalVideos as the small image of every
            // personal video.
            Placeholders = new Dictionary<string, BitmapImage> { { "PreviewVideoSmall", new BitmapImage(new Uri("/Images/PreviewVideoSmall.png", UriKind.Relative)) } };
            RatingHistory = new Dictionary<string, string>();
            StoreSearchSuggestions = new ObservableCollection<string>();
            CollectionSearchSuggestions = new ObservableCollection<string>();
            CollectionSearchSuggestionsEntireList = new List<string>();

            AppSettings = LoadAppSettings();
            // Overwritten on every start with the running assembly's version, so a version read
            // from storage never outlives the current run.
            AppSettings.PackageVersion = typeof(MainViewModel).Assembly.GetName().Version.ToString();
            authenticatedUser = LoadUser();
            // Starts signed in only when the loaded user carries an XSTS token, and LoadUser sets
            // that token only from a stored, non-empty XSTSToken_Response.
            isAuthenticated = authenticatedUser.XSTSToken_MMP != null;

            HomeViewModel = new HomeViewModel();
            AuthenticationHelper = new AuthenticationHelper();
            // BackgroundDownload is static, so a service set before construction, or by an earlier
            // instance, is kept; only an empty slot gets a new BlueBTService.
            if (BackgroundDownload == null)
            {
                BackgroundDownload = new BTService.BlueBTService();
            }
        }

        public static MainViewModel Instance
        {
            get { return instance; }
        }

        public static IBTService BackgroundDownload { get; set; }

        public event EventHandler AuthenticationChanged;

        public event EventHandler ShowAcceptTermsOverlayVisibilityChanged;

        public AppSettings AppSettings { get; private set; }

        public AuthenticationHelper AuthenticationHelper { get; set; }

        public HomeViewModel HomeViewModel { get; set; }

        /// <summary>
        /// The signed-in user; an empty user while signed out. Setting it stores it.
        /// </summary>
        public User AuthenticatedUser
        {
            get { return authenticatedUser; }
            set
            {
                // A null assignment stores an empty User instead, which keeps the getter non-null;
                // SaveUser then writes that empty user over the stored one.
                authenticatedUser = value ?? new User();
                SaveUser();
                RaisePropertyChanged("AuthenticatedUser");
            }
        }

        public bool IsAuthenticated
        {
            get { return isAuthenticated; }
            set
            {
                // PropertyChanged is raised on every set, but AuthenticationChanged fires only
                // when the value really changes.
                bool changed = isAuthenticated != value;
                isAuthenticated = value;
                RaisePropertyChanged("IsAuthenticated");
                if (changed && AuthenticationChanged != null)
                {
                    AuthenticationChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool IsSigningIn
        {
            get { return isSigningIn; }
            set
            {
                isSigningIn = value;
                RaisePropertyChanged("IsSigningIn");
            }
        }

        /// <summary>
        /// Showing or hiding the terms overlay tells those waiting on it.
        /// </summary>
        public bool ShowAcceptTerms
        {
            get { return showAcceptTerms; }
            set
            {
                showAcceptTerms = value;
                RaisePropertyChanged("ShowAcceptTerms");
                if (ShowAcceptTermsOverlayVisibilityChanged != null)
                {
                    ShowAcceptTermsOverlayVisibilityChanged(this, EventArgs.Empty);
                }
            }
        }

        public bool ExecuteLoginCommandOnAcceptTerms { get; set; }

        /// <summary>
        /// Signs in when signed out (the purchase history loads once the user is in) and signs
        /// out when signed in.
        /// </summary>
        public ICommand LoginCommand
        {
            get
            {
                // Built once and then reused, so every binding gets the same command object.
                if (loginCommand == null)
                {
                    loginCommand = new RelayCommand(OnLoginCommand);
                }

                return loginCommand;
            }
        }

        public bool IsOverlayOpen
        {
            get { return isOverlayOpen; }
            set
            {
                isOverlayOpen = value;
                RaisePropertyChanged("IsOverlayOpen");
                if (OverlayVisibilityChanged != null)
                {
                    OverlayVisibilityChanged(this, EventArgs.Empty);
                }
            }
        }

        public string OverlayText
        {
            get { return overlayText; }
            set
            {
                overlayText = value;
                RaisePropertyChanged("OverlayText");
            }
        }

        public bool IsDownloadInitiating
        {
            get { return isDownloadInitiating; }
            set
            {
                isDownloadInitiating = value;
                RaisePropertyChanged("IsDownloadInitiating");
                if (DownloadInitiationChanged != null)
                {
                    DownloadInitiationChanged(this, EventArgs.Empty);
                }
            }
        }

        public int ActiveDownloadCount
        {
            get { return activeDownloadCount; }
            set
            {
                activeDownloadCount = value;
                RaisePropertyChanged("ActiveDownloadCount");
            }
        }

        /// <summary>
        /// True while any busy key is set.
        /// </summary>
        public bool IsAppBusy
        {
            get { return busyKeys.Count > 0; }
        }

        public bool IsCollectionResults { get; set; }

        public bool IsSLHybrid { get; set; }

        public bool IsUntypedSearch { get; set; }

        public string SearchTerm { get; set; }

        public string UntypedSearchTerm { get; set; }

        public string SyncToken { get; set; }

        public bool IsSupportingForCurrentRegion
        {
            // False only when the region supports neither the movie store nor the TV store.
            get { return AppSettings.IsSupportingMovieStore || AppSettings.IsSupportingTVStore; }
        }

        /// <summary>
        /// The catalogue root: the signed-in one while a user is signed in, else the anonymous one.
        /// </summary>
        public string EdsBaseUrl
        {
            get { return IsAuthenticated ? Constants.EdsXboxLiveUrl : Constants.EdsAnonXboxLiveUrl; }
        }

        public Dictionary<string, string> RequestHeaders { get; private set; }

        public Dictionary<string, string> EdsRequestHeaders { get; private set; }

        public Dictionary<string, BitmapImage> Placeholders { get; private set; }

        public Dictionary<string, string> RatingHistory { get; private set; }

        public ObservableCollection<string> StoreSearchSuggestions { get; private set; }

        public ObservableCollection<string> CollectionSearchSuggestions { get; private set; }

        public List<string> CollectionSearchSuggestionsEntireList { get; private set; }

        /// <summary>
        /// Never null: setting null leaves an empty history.
        /// </summary>
        public ObservableCollection<PurchasedItem> PurchaseHistory
        {
            get { return purchaseHistory; }
            set
            {
                purchaseHistory = value ?? new ObservableCollection<PurchasedItem>();
                RaisePropertyChanged("PurchaseHistory");
            }
        }

        public TimeSpan CacheLifeTime { get; set; }

        public int DelayInterval { get; set; }

        public DateTime AppLaunchTime { get; private set; }

        public IServiceRequest CurrentService { get; set; }

        /// <summary>
        /// Hex of the device's unique id.
        /// </summary>
        public string DeviceUniqueId
        {
            get
            {
                if (deviceUniqueId == null)
                {
                    // The device property is cast to a byte array and converted only once; later
                    // reads return the cached string.
                    deviceUniqueId = ((byte[])DeviceExtendedProperties.GetValue("DeviceUniqueId")).ByteToString();
                }

                return deviceUniqueId;
            }
        }

        private async void OnLoginCommand()
        {
            if (IsAuthenticated)
            {
                // Sign-out waits for the logout call to finish. It then empties the stored user
                // and the history and clears the download flag. IsAuthenticated is set last, so
                // AuthenticationChanged handlers already see the cleared state.
                await AuthenticationHelper.LogoutAndGetTicket();
                AuthenticatedUser = null;
                PurchaseHistory = null;
                PurchaseHistoryHelper.IsDownloadCompleted = false;
                // The next account's sign-in may open the terms page again.
                AuthenticationHelper.IsTOSTried = false;
                IsAuthenticated = false;
            }
            else if (!IsSigningIn)
            {
                // Skipped while IsSigningIn is true, so a second tap does not start a second
                // sign-in. The purchase history loads from the callback handed to the login.
                AuthenticationHelper.LoginAndGetTicket(() => PurchaseHistoryHelper.LoadPurchaseHistory());
            }
        }

        /// <summary>
        /// Opens the terms page (AcceptTOSRequest) with the refused ticket, unless the terms page
        /// was tried already, and marks it tried (the page clears the mark when declined).
        /// </summary>
        public override bool OpenTermsOfUse(string msaTicket)
        {
            if (AuthenticationHelper.IsTOSTried)
            {
                return false;
            }

            AuthenticationHelper.IsTOSTried = true;
            // Navigation is posted to the UI thread, so true is returned before the terms page
            // opens.
            Dispatcher.BeginInvoke(() => AddServiceAndNavigate(new AcceptTOSRequest(ServiceRequestIds.AcceptTOSRequest, msaTicket)));
            return true;
        }

        public override string GetStringResource(string key)
        {
            // Falls back to the key itself when the resource is missing, so callers get a non-null
            // string.
            return AppResources.ResourceManager.GetString(key, AppResources.Culture) ?? key;
        }

        /// <summary>
        /// Marks (or clears) one kind of work in progress; the app is busy while any is marked.
        /// </summary>
        public void SetAppBusy(string key, bool busy = true)
        {
            // The lock covers only the change to the set. IsAppBusy is raised outside it, on every
            // call, even when adding or removing the key changed nothing.
            lock (busyKeys)
            {
                if (busy)
                {
                    busyKeys.Add(key);
                }
                else
                {
                    busyKeys.Remove(key);
                }
            }

            RaisePropertyChanged("IsAppBusy");
        }

        /// <summary>
        /// The videos in the phone's video library, newest first; at most maxCount when it is above
        /// zero.
        /// </summary>
        public Task<List<PersonalVideo>> LoadPersonalVideos(int maxCount = 0)
        {
            return Task.Run(() =>
            {
                var videos = new List<PersonalVideo>();
                // Only files directly inside the library folder are listed; GetFiles without a
                // pattern does not go into subfolders.
                string folder = Windows.Storage.KnownFolders.VideosLibrary.Path;
                if (Directory.Exists(folder))
                {
                    // Files are sorted newest first by UTC creation time before the limit applies,
                    // so maxCount keeps the newest ones. For example, maxCount 3 with 10 files
                    // returns the 3 most recent; 0 or less returns all 10.
                    foreach (var file in new DirectoryInfo(folder).GetFiles().OrderByDescending(f => f.CreationTimeUtc))
                    {
                        if (maxCount > 0 && videos.Count >= maxCount)
                        {
                            break;
                        }

                        // Id and LocalVideoUrl both hold the full path, and DeletePersonalVideos
                        // deletes by LocalVideoUrl.
                        var video = new PersonalVideo
                        {
                            Id = file.FullName,
                            Name = Path.GetFileNameWithoutExtension(file.Name),
                            DisplayName = Path.GetFileNameWithoutExtension(file.Name),
                            LocalVideoUrl = file.FullName,
                            VideoType = VideoType.LocalVideo,
                            DateCreated = file.CreationTime
                        };
                        video.SmallImage = new IsolatedImage(null, Placeholders["PreviewVideoSmall"], ImageSize.VerySmall, false, false, false);
                        videos.Add(video);
                    }
                }

                return videos;
            });
        }

        /// <summary>
        /// Deletes the videos' files and returns those that were deleted.
        /// </summary>
        public Task<List<PersonalVideo>> DeletePersonalVideos(List<PersonalVideo> videos)
        {
            return Task.Run(() =>
            {
                var deleted = new List<PersonalVideo>();
                // A file that fails to delete is passed to Unhandled and left out of the result,
                // and the remaining files are still tried. The returned list holds only the videos
                // whose delete call returned without an exception.
                foreach (var video in videos)
                {
                    try
                    {
                        File.Delete(video.LocalVideoUrl);
                        deleted.Add(video);
                    }
                    catch (Exception e)
                    {
                        e.Unhandled();
                    }
                }

                return deleted;
            });
        }

        /// <summary>
        /// Removes the images cached for local videos.
        /// </summary>
        public void ClearLocalVideoImagesFromStore()
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                string folder = Constants.LocalVideoImagePath.Trim('/');
                if (store.DirectoryExists(folder))
                {
                    foreach (var file in store.GetFileNames(folder + "/*"))
                    {
                        store.DeleteFile(folder + "/" + file);
                    }
                }
            }
        }

        public void ClearRecentlyPlayedVideo()
        {
            // Saved right away, and HomeViewModel is told, so bindings to RecentlyPlayedVideo read
            // the cleared value.
            AppSettings.RecentlyPlayedVideo = null;
            SaveAppSettings();
            if (HomeViewModel != null)
            {
                HomeViewModel.RaisePropertyChanged("RecentlyPlayedVideo");
            }
        }

        /// <summary>
        /// Removes the wide tile and media hub images cached for a played title.
        /// </summary>
        public void RemovePlayBackCachedTileImages(string id)
        {
            using (var store = IsolatedStorageFile.GetUserStoreForApplication())
            {
                // Both names are formatted from the same id. Each file is deleted only if it
                // exists, so a missing one is not an error.
                foreach (var name in new[] { string.Format(Constants.PlaybackWideImage, id), string.Format(Constants.PlaybackHubImage, id) })
                {
                    if (store.FileExists(name))
                    {
                        store.DeleteFile(name);
                    }
                }
            }
        }

        /// <summary>
        /// Stores the settings, with the current purchase history as its cache.
        /// </summary>
        public void SaveAppSettings()
        {
            // The history is copied into the settings first so that the JSON carries it. The whole
            // object then goes into one settings entry, and Save writes it out.
            AppSettings.PurchaseHistory = PurchaseHistory;
            IsolatedStorageSettings.ApplicationSettings[Constants.DefaultAppSettingsId] = JsonConvert.SerializeObject(AppSettings);
            IsolatedStorageSettings.ApplicationSettings.Save();
        }

        private static AppSettings LoadAppSettings()
        {
            string json;
            // A missing, empty or malformed entry gives fresh settings with a new random
            // InstallId. Only JsonException is caught, so other exceptions reach the caller.
            if (IsolatedStorageSettings.ApplicationSettings.TryGetValue(Constants.DefaultAppSettingsId, out json) && !string.IsNullOrEmpty(json))
            {
                try
                {
                    return JsonConvert.DeserializeObject<AppSettings>(json);
                }
                catch (JsonException e)
                {
                    e.Unhandled();
                }
            }

            return new AppSettings { InstallId = Guid.NewGuid().ToString() };
        }

        private void SaveUser()
        {
            using (var stream = new MemoryStream())
            {
                // The writer is disposed before ToArray so that its output is flushed; ToArray
                // still works on a closed MemoryStream.
                using (var writer = new BinaryWriter(stream))
                {
                    authenticatedUser.BinaryWrite(writer);
                }

                // Stored as base 64 because the binary form of the user is kept under a string
                // settings key.
                IsolatedStorageSettings.ApplicationSettings[Constants.UserStoreId] = Convert.ToBase64String(stream.ToArray());
                IsolatedStorageSettings.ApplicationSettings.Save();
            }
        }

        /// <summary>
        /// Reads the stored user back and rebuilds its service tokens from their stored responses.
        /// </summary>
        private static User LoadUser()
        {
            var user = new User();
            string data;
            if (IsolatedStorageSettings.ApplicationSettings.TryGetValue(Constants.UserStoreId, out data) && !string.IsNullOrEmpty(data))
            {
                try
                {
                    using (var reader = new BinaryReader(new MemoryStream(Convert.FromBase64String(data))))
                    {
                        user.BinaryRead(reader);
                    }

                    // The token objects are set from the JSON response strings held in the user's
                    // data, and only when a response is non-empty.
                    if (!string.IsNullOrEmpty(user.XSTSToken_Response))
                    {
                        user.XSTSToken_MMP = Serializer.DeserializeJson<XASTokenResponse>(user.XSTSToken_Response);
                    }

                    if (!string.IsNullOrEmpty(user.XSTSLicensingToken_Response))
                    {
                        user.XSTSLicensingToken = Serializer.DeserializeJson<XASTokenResponse>(user.XSTSLicensingToken_Response);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while decoding the base 64, reading the binary data or parsing a
                    // token drops the whole stored user, so the app starts signed out with an
                    // empty one.
                    e.Unhandled();
                    user = new User();
                }
            }

            return user;
        }
    }
}
