namespace XBoxVideo.Views.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Media;
    using BrataLio.BaseUI;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using DaldaVan.WP.Views;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.Views;
    using Xunit;

    public class PageTests
    {
        /// <summary>
        /// Starts the app at its first page, then opens every page with its request as the app does
        /// (the request kept under its id, the frame sent to /BasePage.xaml?id=&lt;id&gt;), and checks
        /// that BasePage shows the page for the request's result, that the page's named elements
        /// exist, that each of its bindings names a member of what it is bound to, and that
        /// nothing threw on the UI thread.
        /// </summary>
        [Fact]
        public async Task EachPageOpensWithItsRequestAndMeetsItsViewModel()
        {
            BasePage home = await Phone.Start();
            await Phone.OnUI(() => AssertShows(home, typeof(HomePage), typeof(HomeViewModel)));
            MainViewModel main = MainViewModel.Instance;

            Video movie = main.HomeViewModel.NewMovieVideo3;
            var movieDetails = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, movie.Id), movie.Name) { VideoId = movie.Id };
            var cases = new List<Tuple<IServiceRequest, Type, Type>>
            {
                Case(new MovieStoreRequest(ServiceRequestIds.MovieStoreRequest), typeof(MovieStorePage), typeof(StoreViewModel)),
                Case(new TVStoreRequest(ServiceRequestIds.TVStoreRequest), typeof(TVStorePage), typeof(StoreViewModel)),
                Case(movieDetails, typeof(MovieDetailsPage), typeof(MovieDetailsViewModel)),
                Case(new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, SpotlightEpisode), null) { MediaId = SpotlightEpisode }, typeof(EpisodeDetailsView), typeof(EpisodeDetailsViewModel)),
                Case(new DownloadsRequest(ServiceRequestIds.ActiveDownloadsRequest), typeof(DownloadsPage), typeof(DownloadsCollection)),
                Case(new AcceptTOSRequest(ServiceRequestIds.AcceptTOSRequest, "ticket"), typeof(AcceptTOSPage), typeof(AcceptTOSViewModel)),
                Case(new Held(ServiceRequestIds.FeedbackRequest, new FeedbackViewModel()), typeof(FeedbackPage), typeof(FeedbackViewModel)),
            };

            foreach (var item in cases)
            {
                BasePage page = await Phone.Open(() => main.AddServiceAndNavigate(item.Item1));
                await Phone.OnUI(() => AssertShows(page, item.Item2, item.Item3));
            }

            BasePage collection = await Phone.Open(() => main.CollectionCommand.Execute(null));
            await Phone.OnUI(() => AssertShows(collection, typeof(PurchaseHistoryPage), typeof(PurchaseHistoryViewModel)));
            BasePage account = await Phone.Open(() => main.SettingsCommand.Execute(null));
            await Phone.OnUI(() => AssertShows(account, typeof(AccountInfoPage), typeof(ResultItem)));

            // The movie's purchase options.
            var details = (MovieDetailsViewModel)movieDetails.Result;
            var options = new PurchaseOptionsRequest(ServiceRequestIds.PurchaseOptionsRequest) { Result = details.GetPurchaseOptionsInstance() };
            BasePage optionsPage = await Phone.Open(() => main.AddServiceAndNavigate(options));
            await Phone.OnUI(() => AssertShows(optionsPage, typeof(PurchaseOptionsPage), typeof(PurchaseOptionsViewModel)));

            // A video played before, opened from the phone's media hub: the hub's page goes on to the player.
            string file = Path.Combine(Path.GetTempPath(), "clip-" + Guid.NewGuid().ToString("N") + ".mp4");
            new PlayBack { Id = file, DisplayName = "Clip", Name = "Clip", MediaType = VideoType.LocalVideo, OfflineUrl = file, WideTileImage = new IsolatedImage(null, main.Placeholders["PreviewVideoSmall"], true, true) }.UpdateMusicHubData();
            var hub = new Held(string.Format(ServiceRequestIds.MusicHubRequest, file), new MusicHubModel { Id = file, ClassID = Constants.MusicHubClassId });
            BasePage landing = await Phone.Open(() => main.AddServiceAndNavigate(hub));
            BasePage player = await Phone.Next();
            await Phone.OnUI(() => AssertShows(landing, typeof(MusicHubLandingPage), typeof(MusicHubModel)));
            await Phone.OnUI(() => AssertShows(player, typeof(PlayerPage), typeof(PlayBack)));
        }

        private const string SpotlightEpisode = "7af03f91-22fb-53e6-a781-4c0c376bea80";

        private static Tuple<IServiceRequest, Type, Type> Case(IServiceRequest request, Type page, Type viewModel)
        {
            return Tuple.Create(request, page, viewModel);
        }

        private static void AssertShows(BasePage basePage, Type pageType, Type viewModelType)
        {
            Assert.Empty(Phone.UIErrors);
            BaseUserControl page = basePage.View;
            Assert.IsType(pageType, page);
            Assert.Same(basePage.Service.Result, page.DataContext);
            Assert.IsAssignableFrom(viewModelType, page.DataContext);

            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.IsAssembly))
            {
                Assert.True(field.GetValue(page) != null, pageType.Name + " has no element " + field.Name);
            }

            AssertBindings(pageType.Name, page, page.DataContext.GetType());
        }

        /// <summary>
        /// Each binding's path must name members of what it reads from: the DataContext of the
        /// element (for its DataContext binding, that of its parent).
        /// </summary>
        private static void AssertBindings(string pageName, FrameworkElement element, Type context)
        {
            BindingExpression own = element.GetBindingExpression(FrameworkElement.DataContextProperty);
            if (own != null && Checked(own.ParentBinding))
            {
                context = AssertPath(pageName, context, own.ParentBinding.Path.Path);
            }

            context = element.DataContext != null ? element.DataContext.GetType() : context;
            foreach (DependencyProperty property in Properties(element.GetType()).Where(p => p != FrameworkElement.DataContextProperty))
            {
                BindingExpression binding = element.GetBindingExpression(property);
                if (binding != null && Checked(binding.ParentBinding))
                {
                    AssertPath(pageName, context, binding.ParentBinding.Path.Path);
                }
            }

            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(element); i++)
            {
                FrameworkElement child = VisualTreeHelper.GetChild(element, i) as FrameworkElement;
                if (child != null)
                {
                    AssertBindings(pageName, child, context);
                }
            }
        }

        private static bool Checked(Binding binding)
        {
            return binding.ElementName == null && binding.Source == null && binding.Path != null && !string.IsNullOrEmpty(binding.Path.Path) && binding.Path.Path != ".";
        }

        private static Type AssertPath(string pageName, Type type, string path)
        {
            foreach (string part in path.Split('.'))
            {
                PropertyInfo member = type.GetProperty(part);
                Assert.True(member != null, pageName + " binds " + path + ", which " + type.Name + " lacks");
                type = member.PropertyType;
            }

            return type;
        }

        private static IEnumerable<DependencyProperty> Properties(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.FieldType == typeof(DependencyProperty))
                .Select(f => (DependencyProperty)f.GetValue(null));
        }

        /// <summary>
        /// A request that holds a result built by its caller, for the pages whose request class
        /// the app lacks (feedback, the media hub's entry).
        /// </summary>
        private sealed class Held : ServiceRequestBase
        {
            public Held(string id, ResultItem result)
                : base(id, false)
            {
                Result = result;
                IsLoaded = true;
            }

            protected override void PrepareRequestString()
            {
            }
        }
    }
}
