using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Navigation;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using XBoxVideo.UI.Helpers;
using XBoxVideo.ViewModel;
using XBoxVideo.WP.Resources;

namespace XBoxVideo.WP
{
    /// <summary>
    /// The app: its frame and its MainViewModel (settings and user restored from isolated
    /// storage, service factory, dispatcher, headers, home view model, sign-in helper). Launching
    /// and a return from tombstoning start it; leaving saves the settings and the open request.
    /// </summary>
    public partial class App : Application, IAppInstance
    {
        private const string CurrentServiceKey = "CurrentService";

        public App()
        {
            InitializeComponent();
            // The app's strings, for the pages' {StaticResource WP8_VIDEO_...} texts.
            ResourcesLoader.LoadResourcesToDictionary(AppResources.ResourceManager, Resources, CultureInfo.CurrentUICulture);
            RootFrame = new PhoneApplicationFrame();
            RootFrame.Navigated += RootFrame_Navigated;
            new MainViewModel { AppInstance = this };
        }

        public PhoneApplicationFrame RootFrame { get; private set; }

        public PhoneApplicationFrame CurrentNavigation
        {
            get { return RootFrame; }
        }

        private void RootFrame_Navigated(object sender, NavigationEventArgs e)
        {
            if (RootVisual != RootFrame)
            {
                RootVisual = RootFrame;
            }
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            MainVMBase.AppLaunchMode = AppLaunchMode.FirstLaunch;
            Start();
        }

        private async void Application_Activated(object sender, ActivatedEventArgs e)
        {
            MainVMBase.IsAppInstancePreserved = e.IsApplicationInstancePreserved;
            MainVMBase.IsFromTombStoning = !e.IsApplicationInstancePreserved;
            if (!e.IsApplicationInstancePreserved)
            {
                // The restored request may search a signed-in user's collection: the stored one first.
                if (MainViewModel.Instance.IsAuthenticated)
                {
                    PurchaseHistoryHelper.LoadPurchaseHistoryFromCache();
                }

                object state;
                if (PhoneApplicationService.Current.State.TryGetValue(CurrentServiceKey, out state))
                {
                    MainViewModel.Instance.CurrentService = await MainViewModel.Instance.ServiceFactory.RestoreService((StateInfo)state);
                }

                Start();
            }
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
            var current = MainViewModel.Instance.CurrentService as ServiceRequestBase;
            if (current != null)
            {
                PhoneApplicationService.Current.State[CurrentServiceKey] = current.WriteToState();
            }

            MainViewModel.Instance.SaveAppSettings();
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
            MainViewModel.Instance.SaveAppSettings();
        }

        /// <summary>
        /// Reads the region configuration (which stores the current region has), fetches the EDS
        /// field hashes, then loads the home page: recommendations once the generic hash is in, a
        /// signed-in user's purchase history (the collection; the stored one offline, unless a return
        /// from tombstoning loaded it first), and the spotlight, which goes on to new TV and new movies.
        /// </summary>
        private void Start()
        {
            var main = MainViewModel.Instance;
            TunerConfigHelper.GetTunerConfig(() =>
            {
                var region = TunerConfigHelper.RegionList.FirstOrDefault(r => r.CultureString == main.AppSettings.CurrentRegionCultureString);
                if (TunerConfigHelper.HasFetched)
                {
                    main.AppSettings.IsSupportingMovieStore = region != null && region.IsSupportingMovieStore;
                    main.AppSettings.IsSupportingTVStore = region != null && region.IsSupportingTVStore;
                    main.AppSettings.IsSupportingLastNightShow = region != null && region.IsSupportingLastNightShow;
                }

                if (main.IsSupportingForCurrentRegion)
                {
                    main.HomeViewModel.LoadStoreRecommended();
                }

                HashHelper.GenerateDetailsHashValue();
                HashHelper.GenerateBrowseHashValue();
                HashHelper.GeneratePurchaseHistoryHashValue();
                HashHelper.GenerateGenericHashValue();

                if (main.IsAuthenticated && main.IsInternetAvailable)
                {
                    PurchaseHistoryHelper.LoadPurchaseHistory();
                }
                else if (main.IsAuthenticated && !MainVMBase.IsFromTombStoning)
                {
                    PurchaseHistoryHelper.LoadPurchaseHistoryFromCache();
                }

                main.HomeViewModel.LoadSpotlight();
            });
        }
    }
}
