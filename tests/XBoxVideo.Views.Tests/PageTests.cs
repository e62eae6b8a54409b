namespace XBoxVideo.Views.Tests
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Media;
    using BrataLio.BaseUI;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using DaldaVan.WP.Views;
    using XBoxVideo.ViewModel;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    [Collection("app")]
    public class PageTests
    {
        /// <summary>
        /// From the app's first page (home), opens every page with its request as the app does
        /// (the request kept under its id, the frame sent to /BasePage.xaml?id=&lt;id&gt;), and checks
        /// that BasePage shows the page for the request's result, that the page's named elements
        /// exist, that each bound element shows the value its binding reads from the view model
        /// (and each bound list its items), and that nothing threw on the UI thread.
        /// </summary>
        [Fact]
        public void EachPageOpensWithItsRequestAndShowsItsViewModel()
        {
            MainViewModel main = MainViewModel.Instance;
            main.SearchTerm = "harbour";
            BackHome();
            AssertShows(Home, typeof(HomePage), typeof(HomeViewModel));

            Video movie = main.HomeViewModel.NewMovieVideo3;
            Video series = main.HomeViewModel.NewTVVideo3;
            var movieDetails = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, movie.Id), movie.Name) { VideoId = movie.Id };
            var set = new StoreSetDetailsRequest(ServiceRequestIds.MovieStoreSetsDetailsRequest) { SetId = main.HomeViewModel.SpotLightVideo2.Id };
            var cases = new List<Tuple<IServiceRequest, Type, Type>>
            {
                Case(new MovieStoreRequest(ServiceRequestIds.MovieStoreRequest), typeof(MovieStorePage), typeof(StoreViewModel)),
                Case(new TVStoreRequest(ServiceRequestIds.TVStoreRequest), typeof(TVStorePage), typeof(StoreViewModel)),
                Case(movieDetails, typeof(MovieDetailsPage), typeof(MovieDetailsViewModel)),
                Case(new TVDetailsRequest(string.Format(ServiceRequestIds.TVDetailsRequest, series.Id), series.Name) { TVSeriesZuneId = series.Id }, typeof(TVDetailsPage), typeof(TVDetailsViewModel)),
                Case(new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, SpotlightEpisode), null) { MediaId = SpotlightEpisode }, typeof(EpisodeDetailsView), typeof(EpisodeDetailsViewModel)),
                Case(set, typeof(StoreSetPage), typeof(VideoCollection)),
                Case(new StoreSearchRequest(ServiceRequestIds.SearchRequest, "harbour"), typeof(SearchResultsPage), typeof(StoreSearchViewModel)),
                Case(new CollectionSearchRequest(ServiceRequestIds.CollectionSearchRequest, "harbour"), typeof(SearchResultsPage), typeof(CollectionSearchViewModel)),
                Case(new AcceptTOSRequest(ServiceRequestIds.AcceptTOSRequest, "ticket"), typeof(AcceptTOSPage), typeof(AcceptTOSViewModel)),
                Case(new FeedbackRequest(ServiceRequestIds.FeedbackRequest), typeof(FeedbackPage), typeof(FeedbackViewModel)),
                Case(new RedeemCodeRequest(ServiceRequestIds.RedeemCodeRequest), typeof(RedeemCodePage), typeof(RedeemCodeViewModel)),
            };

            var pages = new List<BasePage>();
            foreach (var item in cases)
            {
                pages.Add(Open(() => main.AddServiceAndNavigate(item.Item1)));
                AssertShows(pages.Last(), item.Item2, item.Item3);
            }

            AssertShows(Open(() => main.CollectionCommand.Execute(null)), typeof(PurchaseHistoryPage), typeof(PurchaseHistoryViewModel));
            AssertShows(Open(() => main.SettingsCommand.Execute(null)), typeof(AccountInfoPage), typeof(ResultItem));
            Assert.Contains("The Long Harbour", OnUI(() => Texts(pages[2].View)));
            Assert.Equal(2, OnUI(() => ((ListBox)pages[3].View.FindName("SeasonsList")).Items.Count));
            Assert.Equal(new[] { "Harbour Lights (Short)", "Paper Kites", "Starfall Academy" }, OnUI(() => Shown(pages[5].View).OrderBy(n => n)));
            Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Patrol", "The Long Harbour" }, OnUI(() => Shown(pages[6].View).Distinct().OrderBy(n => n)));

            // The movie's purchase options.
            var details = (MovieDetailsViewModel)movieDetails.Result;
            var options = new PurchaseOptionsRequest(ServiceRequestIds.PurchaseOptionsRequest) { Result = details.GetPurchaseOptionsInstance() };
            AssertShows(Open(() => main.AddServiceAndNavigate(options)), typeof(PurchaseOptionsPage), typeof(PurchaseOptionsViewModel));

            // A clip played from the home page's personal videos, then opened from its item in the phone's media hub: the hub's page goes on to the player.
            string file = Path.Combine(Windows.Storage.KnownFolders.VideosLibrary.Path, "Clip.mp4");
            File.WriteAllBytes(file, new byte[4096]);
            BasePage home = FirstPage();
            PersonalVideo clip = null;
            Wait(() => main.HomeViewModel.PersonalVideos != null && (clip = main.HomeViewModel.PersonalVideos.Collection.FirstOrDefault(v => v.LocalVideoUrl == file)) != null);
            Open(() => ((ListBox)home.View.FindName("PersonalVideolist")).SelectedItem = clip);
            Wait(() => Microsoft.Devices.MediaHistory.Instance.NowPlaying != null);
            BasePage landing = FirstPage("?Id=" + Uri.EscapeDataString(Microsoft.Devices.MediaHistory.Instance.NowPlaying.PlayerContext["Id"]));
            BasePage player = Next();
            AssertShows(landing, typeof(MusicHubLandingPage), typeof(MusicHubModel));
            AssertShows(player, typeof(PlayerPage), typeof(PlayBack));
        }

        private const string SpotlightEpisode = "7af03f91-22fb-53e6-a781-4c0c376bea80";

        private static Tuple<IServiceRequest, Type, Type> Case(IServiceRequest request, Type page, Type viewModel)
        {
            return Tuple.Create(request, page, viewModel);
        }

        /// <summary>
        /// Once the page's request is no longer busy: the page shows the request's
        /// result, has its named elements, and shows what its bindings read.
        /// </summary>
        private static void AssertShows(BasePage basePage, Type pageType, Type viewModelType)
        {
            var request = basePage.Service as ServiceRequestBase;
            Wait(() => request == null || !request.IsBusy);

            // A series' seasons come from a request of their own, and the selected season's genre from another, shown once it posts its change.
            Wait(() => !(basePage.View.DataContext is TVDetailsViewModel tv) || (tv.Seasons != null && tv.Seasons.Collection.Count > 0 && OnUI(() => Texts(basePage.View)).Contains(tv.SelectedSeason.Genre)));
            Assert.Empty(UIErrors);
            BaseUserControl page = basePage.View;
            Assert.IsType(pageType, page);
            Assert.Same(basePage.Service.Result, page.DataContext);
            Assert.IsAssignableFrom(viewModelType, page.DataContext);

            foreach (FieldInfo field in page.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f => f.IsAssembly))
            {
                Assert.True(field.GetValue(page) != null, pageType.Name + " has no element " + field.Name);
            }

            OnUI(() => AssertBindings(pageType.Name, page, page.DataContext));
        }

        /// <summary>
        /// Each binding's path must name members of what it reads from (the element's DataContext;
        /// for its DataContext binding, the parent's), and the element must show the value read:
        /// the same object, the same text, the same items.
        /// </summary>
        private static void AssertBindings(string pageName, FrameworkElement element, object context)
        {
            BindingExpression own = element.GetBindingExpression(FrameworkElement.DataContextProperty);
            if (own != null && Checked(own.ParentBinding))
            {
                Assert.Same(Read(pageName, context, own.ParentBinding.Path.Path), element.DataContext);
            }

            context = own != null || element.DataContext != null ? element.DataContext : context;
            foreach (DependencyProperty property in Properties(element.GetType()).Where(p => p != FrameworkElement.DataContextProperty))
            {
                BindingExpression binding = element.GetBindingExpression(property);
                if (binding != null && Checked(binding.ParentBinding))
                {
                    object value = Read(pageName, context, binding.ParentBinding.Path.Path);
                    object shown = element.GetValue(property);
                    string where = pageName + " " + element.GetType().Name + " " + binding.ParentBinding.Path.Path;
                    if (property.PropertyType == typeof(string) && value != null)
                    {
                        Assert.True(Convert.ToString(value, CultureInfo.CurrentCulture) == (string)shown, where);
                    }
                    else
                    {
                        Assert.True(Equals(value, shown), where);
                    }

                    if (property == ItemsControl.ItemsSourceProperty && value != null)
                    {
                        Assert.True(((IEnumerable)value).Cast<object>().SequenceEqual(((ItemsControl)element).Items), where + " items");
                    }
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
            return binding.ElementName == null && binding.Source == null && binding.Converter == null && binding.StringFormat == null
                && binding.Path != null && !string.IsNullOrEmpty(binding.Path.Path) && binding.Path.Path != ".";
        }

        /// <summary>The value the path reads from <paramref name="source"/> (null past a null), each member checked to exist.</summary>
        private static object Read(string pageName, object source, string path)
        {
            foreach (string part in path.Split('.'))
            {
                if (source == null)
                {
                    return null;
                }

                PropertyInfo member = source.GetType().GetProperty(part);
                Assert.True(member != null, pageName + " binds " + path + ", which " + source.GetType().Name + " lacks");
                source = member.GetValue(source);
            }

            return source;
        }

        private static IEnumerable<DependencyProperty> Properties(Type type)
        {
            return type.GetFields(BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(f => f.FieldType == typeof(DependencyProperty))
                .Select(f => (DependencyProperty)f.GetValue(null));
        }
    }
}
