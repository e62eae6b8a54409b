using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.IsolatedStorage;
using System.Windows;
using System.Windows.Navigation;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using Microsoft.Phone.Controls;
using XBoxVideo.ViewModel;
using XBoxVideo.WP.Helpers;

namespace XBoxVideo.Views
{
    /// <summary>
    /// The app's one page. /BasePage.xaml?id=&lt;request id&gt; shows the result of the request kept
    /// under that id, in the view its ClassID selects (the result's type name when it has none);
    /// with no id it shows home, or with a media hub item's Id the hub's landing page.
    /// </summary>
    public partial class BasePage : PhoneApplicationPage
    {
        private const string ServiceStateKey = "BasePage.Service";

        private static readonly Dictionary<string, string> Views = new Dictionary<string, string>
        {
            { "HomeViewModel", "XBoxVideo.WP.Views.HomePage" },
            { Constants.MovieStoreClassID, "XBoxVideo.WP.Views.MovieStorePage" },
            { Constants.TVStoreClassID, "XBoxVideo.WP.Views.TVStorePage" },
            { "MovieDetailsViewModel", "XBoxVideo.WP.Views.MovieDetailsPage" },
            { "EpisodeDetailsViewModel", "XBoxVideo.WP.Views.EpisodeDetailsView" },
            { Constants.PlayerClassId, "XBoxVideo.WP.Views.PlayerPage" },
            { Constants.MusicHubClassId, "XBoxVideo.WP.Views.MusicHubLandingPage" },
            { Constants.ActiveDownloadsClassID, "XBoxVideo.WP.Views.DownloadsPage" },
            { Constants.FeedbackClassID, "XBoxVideo.WP.Views.FeedbackPage" },
            { Constants.RedeemCodeClassID, "XBoxVideo.WP.Views.RedeemCodePage" },
            { Constants.PurchaseOptionsClassID, "DaldaVan.WP.Views.PurchaseOptionsPage" },
            { Constants.AcceptTOSClassID, "XBoxVideo.WP.Views.AcceptTOSPage" },
            { Constants.AccountClassId, "XBoxVideo.WP.Views.AccountInfoPage" },
            { "PurchaseHistoryViewModel", "XBoxVideo.WP.Views.PurchaseHistoryPage" },
            { "PurchaseViewModel", "XBoxVideo.WP.Views.PurchasePage" },
            { "TVDetailsViewModel", "XBoxVideo.WP.Views.TVDetailsPage" },
            { Constants.SearchClassID, "XBoxVideo.WP.Views.SearchResultsPage" },
            { Constants.CollectionSearchClassID, "XBoxVideo.WP.Views.SearchResultsPage" },
            { Constants.SetsClassID, "XBoxVideo.WP.Views.StoreSetPage" },
            { Constants.StoreRecommendedClassID, "XBoxVideo.WP.Views.StoreRecommendedPage" },
        };

        private static BasePage current;

        private bool isLeavingBack;

        public BasePage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// True once the page shown has told its view it is shown; false makes the next arrival
        /// on a page tell its view again.
        /// </summary>
        public static bool IsLoaded { get; set; }

        /// <summary>
        /// The view showing the request's result.
        /// </summary>
        public BaseUserControl View { get; private set; }

        /// <summary>
        /// The request whose result the page shows.
        /// </summary>
        public IServiceRequest Service { get; private set; }

        /// <summary>
        /// The app is about to go back from the page shown: the page tells its view it is left
        /// backwards.
        /// </summary>
        public static void HandleBackNavigation()
        {
            if (current != null)
            {
                current.isLeavingBack = true;
            }
        }

        /// <summary>
        /// Home is shown again after the back stack was unwound: the page brings its view into
        /// sight (an animation on the phone).
        /// </summary>
        public void HomePageTransition()
        {
            LayoutRoot.Visibility = Visibility.Visible;
            if (View != null)
            {
                View.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// The view type that shows results of the given class, or null.
        /// </summary>
        public static Type GetViewType(ResultItem result)
        {
            string viewName;
            string classId = result.ClassID ?? result.GetType().Name;
            return Views.TryGetValue(classId, out viewName) ? typeof(BasePage).Assembly.GetType(viewName) : null;
        }

        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            base.OnNavigatedTo(e);
            current = this;
            isLeavingBack = false;
            bool isBack = e.NavigationMode == NavigationMode.Back;
            if (View == null)
            {
                string id;
                if (!NavigationContext.QueryString.TryGetValue("id", out id))
                {
                    // The app's first page, /BasePage.xaml, shows home.
                    id = ServiceRequestIds.HomeRequest;
                    if (MainVMBase.InstanceBase.ServiceFactory.GetService(id) == null)
                    {
                        MainVMBase.InstanceBase.ServiceFactory.AddService(new HomePageRequest(id));
                    }

                    string hubId;
                    if (NavigationContext.QueryString.TryGetValue("Id", out hubId))
                    {
                        // Started from a media hub history item, its PlayerContext in the query:
                        // the hub's landing page, which goes on to the player.
                        id = string.Format(ServiceRequestIds.MusicHubRequest, hubId);
                        MainVMBase.InstanceBase.ServiceFactory.AddService(new MusicHubRequest(hubId));
                    }
                }
                IServiceRequest service = MainVMBase.InstanceBase.ServiceFactory.GetService(id);
                object saved;
                // Not live: a tombstoned page's request comes back from its State, a pinned title's
                // (a start at its tile) from the state kept under its id when it was pinned.
                if (service == null && (State.TryGetValue(ServiceStateKey, out saved) || IsolatedStorageSettings.ApplicationSettings.TryGetValue(id, out saved)))
                {
                    service = await MainVMBase.InstanceBase.ServiceFactory.RestoreService((StateInfo)saved);
                }

                if (service == null || service.Result == null)
                {
                    MainVMBase.InstanceBase.HandleError("No request is kept under the id " + id);
                    return;
                }

                Type viewType = GetViewType(service.Result);
                if (viewType == null)
                {
                    MainVMBase.InstanceBase.HandleError("No view shows results of class " + (service.Result.ClassID ?? service.Result.GetType().Name));
                    return;
                }

                // The page shows the pinned state Start holds (a new result reads unpinned).
                service.Result.IsPinnedToTile = UIPinHelper.FindTile(service.Id) != null;
                Service = service;
                View = (BaseUserControl)Activator.CreateInstance(viewType);
                View.DataContext = service.Result;
                LayoutRoot.Children.Add(View);
                ServiceRequestBase request = service as ServiceRequestBase;
                if (request != null && !request.IsLoaded)
                {
                    request.Execute();
                }
            }

            MainViewModel.Instance.CurrentService = Service;
            ApplicationBar = View.ApplicationBar;
            if (!IsLoaded)
            {
                IsLoaded = true;
                View.CallResultUserControlLoaded(this, isBack);
            }
        }

        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);
            IsLoaded = false;
            if (View == null)
            {
                return;
            }

            ServiceRequestBase request = Service as ServiceRequestBase;
            if (e.NavigationMode == NavigationMode.New && request != null)
            {
                State[ServiceStateKey] = request.WriteToState();
            }

            bool isBack = isLeavingBack || e.NavigationMode == NavigationMode.Back;
            isLeavingBack = false;
            View.CallNavigatedFrom(e, isBack);
        }

        protected override void OnBackKeyPress(CancelEventArgs e)
        {
            base.OnBackKeyPress(e);
            if (View != null)
            {
                View.CallBackNavigation(e);
            }
        }
    }
}
