/*
 * Runs store scenarios against the StandInServer, starting at the home page and driving the real
 * controls: panorama sections, list selection, pivots, app-bar buttons and the search box. The
 * tests share one app instance, so sign-in state, requests kept by the service factory and titles
 * already owned carry over between them; tests that change the account restore the default
 * keyboard login and sign out in finally blocks. Two tests hold a server path behind a
 * TaskCompletionSource so one page's request stays busy while another opens, then release it and
 * check each page still shows its own data. OpenSpaceStories and Choose are shared navigation
 * steps.
 */
namespace XBoxVideo.Store.Tests
{
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using BrataLio.ViewModel;
    using DaldaVan.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using XBoxVideo.Views;
    using XBoxVideo.WP.UserControls;
    using XBoxVideo.WP.Views;
    using Xunit;
    using static XBoxVideo.Tests.VideoApp;

    /// <summary>
    /// The store jobs, each from the home page the app shows, through the pages' own controls
    /// (the store entries, list taps, filters, the search box), the app's requests and the
    /// stand-in server.
    /// </summary>
    [Collection("app")]
    public class StoreJobTests
    {
        [Fact]
        public void Home_ShowsSpotlightNewTvNewMoviesAndRecommended()
        {
            // The panorama items are read by index: 1 is the TV store, 2 the movie store, 3 the
            // spotlight and 4 the recommended section.
            var pano = (Panorama)BackHome().FindName("MainPano");

            // Texts returns the section heading first and then each title in tree order, so the
            // duplicate Harbour Patrol entry is part of the expected list.
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_TVStoreHomePageText"), "Harbour Patrol", "Kitchen Rivals", "Starfall Academy", "Harbour Patrol" }, OnUI(() => Texts(pano.Items[1])));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_MovieStoreHomePageText"), "Iron Meadow", "Signal Lost", "The Long Harbour" }, OnUI(() => Texts(pano.Items[2])));
            Assert.Equal(new[] { "Iron Meadow", "Family night" }, OnUI(() => Texts(pano.Items[3])));
            // Shown counts titles only, while Texts also includes headings.
            Assert.Equal(4, OnUI(() => Shown(pano.Items[4]).Count));

            // See all, for the viewer who owns the free short: his list, without it; then for Fresh Newcomer, signed in after
            // him while his list, asked for again, is on its way (held): her own list, fetched again with her token (without
            // the series of the free episode she orders, with the short); then his again, through the kept request, idle now;
            // then signed out, as below.
            StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            // The login is set before SignIn so the run is signed in as the viewer whatever
            // account an earlier test left.
            SignIn();
            // It gates the held recommendations path; the finally block releases it with
            // TrySetResult, so a failing assertion can't leave the request hanging for later
            // tests.
            var slow = new TaskCompletionSource<bool>();
            try
            {
                // OrderFree skips the order when the viewer already owns the short, so this works
                // whether or not another test ordered it first.
                OrderFree(new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "59d9a4f0-480e-509d-adc3-165b867853cb"), null) { VideoId = "59d9a4f0-480e-509d-adc3-165b867853cb" });
                HomePage home = BackHome();
                BasePage viewer = Open(() => TapVideo(home, Main.GetStringResource("WP8_VIDEO_SeeAllText")));
                // The snapshot is taken only once the request is idle and the list is non-empty
                // without the owned short, so it is his complete filtered list.
                Wait(() => !((ServiceRequestBase)viewer.Service).IsBusy && OnUI(() => Shown(viewer.View).Count > 0 && !Shown(viewer.View).Contains("Harbour Lights (Short)")));
                // It is sorted so it can be compared later with the list fetched through the
                // reused request, whatever the display order.
                var his = OnUI(() => Shown(viewer.View).OrderBy(n => n).ToList());
                // From here the recommendations path answers only when slow completes, so the next
                // See all request stays busy.
                StandInServer.Hold("/eds.xboxlive.com/media/en-us/recommendations", slow.Task);
                home = BackHome();
                var held = (ServiceRequestBase)Open(() => TapVideo(home, Main.GetStringResource("WP8_VIDEO_SeeAllText"))).Service;
                // The account switch below happens while this request is still in flight.
                Assert.True(held.IsBusy);
                SignOut();
                StandInServer.SetKeyboardLogin("newcomer@example.com", "stand-in-pass-2");
                SignIn();
                Assert.Equal("Fresh Newcomer", Main.AuthenticatedUser.UserName);
                // She orders the free episode, which takes its series out of her recommendations.
                OrderFree(new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, "e74a7a3f-4545-5354-a160-7e16b1985232"), null) { MediaId = "e74a7a3f-4545-5354-a160-7e16b1985232" });
                home = BackHome();
                BasePage newcomer = Open(() => TapVideo(home, Main.GetStringResource("WP8_VIDEO_SeeAllText")));
                // It is released only after her page has opened, so the held request finishes
                // after the account switch.
                slow.SetResult(true);
                Wait(() => !held.IsBusy && !((ServiceRequestBase)newcomer.Service).IsBusy);
                // Her list has the short and lacks Harbour Patrol, which shows it was fetched for
                // her and was not overwritten by his held answer.
                Assert.Equal(new[] { "A Quiet Orbit", "Harbour Lights (Short)", "Iron Meadow", "Kitchen Rivals", "Paper Kites", "Signal Lost", "Starfall Academy", "The Long Harbour" }, OnUI(() => Shown(newcomer.View).OrderBy(n => n)));
                // The first text on the page is the Recommended heading.
                Assert.Equal(Main.GetStringResource("WP8_VIDEO_StoreRecommendedText"), OnUI(() => Texts(newcomer.View).First()));

                // The viewer again: the kept request, idle now (hers), fetches his list with his token: without the short, with
                // Harbour Patrol unless he owns its episode (the collection search test orders it when it runs first).
                SignOut();
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
                SignIn();
                home = BackHome();
                BasePage again = Open(() => TapVideo(home, Main.GetStringResource("WP8_VIDEO_SeeAllText")));
                // The factory returns the same request object for See all, so the viewer's list
                // must come from refetching it with his token.
                Assert.Same(newcomer.Service, again.Service);
                Wait(() => !((ServiceRequestBase)again.Service).IsBusy);
                // Comparing with the sorted snapshot shows the reused request dropped her results.
                Assert.Equal(his, OnUI(() => Shown(again.View).OrderBy(n => n)));
            }
            finally
            {
                // TrySetResult does nothing when the source is already set, so this is harmless on
                // the passing path.
                slow.TrySetResult(true);
                SignOut();
                // The default viewer login is restored for the tests that follow.
                StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            }

            // See all, signed out: the popular titles under their heading; one opens its details.
            pano = (Panorama)BackHome().FindName("MainPano");
            // See all is tapped inside the recommended section itself, so the tap can't land on
            // another section's entry.
            BasePage all = Open(() => TapVideo((FrameworkElement)pano.Items[4], Main.GetStringResource("WP8_VIDEO_SeeAllText")));
            Assert.IsType<StoreRecommendedPage>(all.View);
            Wait(() => OnUI(() => Shown(all.View).Count) == 9);
            // Nine titles are shown, and Texts adds the Popular Movies heading in front: ten
            // entries.
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_PopularMoviesText"), "Paper Kites", "Starfall Academy", "A Quiet Orbit", "Harbour Patrol", "The Long Harbour", "Harbour Lights (Short)", "Signal Lost", "Kitchen Rivals", "Iron Meadow" }, OnUI(() => Texts(all.View)));
            var list = OnUI(() => Find<LongListSelector>(all.View).Single());
            // Setting SelectedItem on the LongListSelector stands for the tap, and Open returns
            // the page it navigates to.
            BasePage details = Open(() => list.SelectedItem = list.Items.Cast<Video>().First(v => v.Name == "Signal Lost"));
            Assert.IsType<MovieDetailsPage>(details.View);
            Wait(() => OnUI(() => Texts(details.View).Contains("Signal Lost")));
        }

        [Fact]
        public void MovieStore_FromHome_FiltersByGenreAndStudio_PagesAtTheListsEnd_AndOpensAMovie()
        {
            HomePage home = BackHome();
            BasePage page = Open(() => Tap(home, "MovieStoreButton"));
            var store = (MovieStorePage)page.View;
            var pivot = (Pivot)store.FindName("MovieStorePivot");
            // Genres and studios need more than one entry because the first of each is the All
            // entry.
            Wait(() => OnUI(() => Shown(store.FindName("NewReleasesVideoListingControl")).Count > 0 && Shown(store.FindName("GenresListControl")).Count > 1 && Shown(store.FindName("StudiosListControl")).Count > 1));
            Assert.Equal("Iron Meadow", OnUI(() => Shown(store.FindName("NewReleasesVideoListingControl")).First()));
            // The new releases list starts with its All genres header and then its first title.
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_AllGenresText"), "Iron Meadow" }, OnUI(() => Texts(store.FindName("NewReleasesVideoListingControl")).Take(2)));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_AllStudiosText"), "Bluefield Films", "Northlight Pictures", "Redline Studios" }, OnUI(() => Texts(store.FindName("StudiosListControl"))));

            // Top selling, then a page of one title, a genre from the list's header and a studio from the app bar.
            OnUI(() => pivot.SelectedIndex = 2);
            var topSelling = (LongListSelector)((VideoListingControl)store.FindName("TopSellingVideoListingControl")).Content;
            Wait(() => OnUI(() => topSelling.Items.Count) > 2);
            // The top-selling request is fetched from the factory by its id formatted with the
            // seven-day sort order; MaxResult 1 makes each page hold one title, so the list must
            // page to get the second.
            var browse = (StoreVideosByFilterOptionsRequest)Main.ServiceFactory.GetService(string.Format(ServiceRequestIds.MovieStoreVideosByFilterOptionsRequest, StorePageSortOrder.SevenDaysPurchaseCount));
            browse.MaxResult = 1;
            // The list header button opens the genre choice.
            OnUI(() => ((Button)topSelling.ListHeader).PerformClick());
            Choose(store, "GenresListControl", "Drama");
            // The first app-bar button opens the studio choice.
            OnUI(() => ((ApplicationBarIconButton)page.ApplicationBar.Buttons[0]).PerformClick());
            Choose(store, "StudiosListControl", "Bluefield Films");
            // The test moves to pivot 3 and back so the top-selling pivot is shown again with the
            // chosen filters.
            OnUI(() => { pivot.SelectedIndex = 3; pivot.SelectedIndex = 2; });
            Wait(() => !browse.IsBusy && OnUI(() => topSelling.Items.Count) == 1);
            // With one item loaded and a count of 2, the filter matches two titles but only one
            // page of one has arrived.
            Assert.Equal(2, browse.AvailableRecordCount);
            Assert.Equal("Drama", OnUI(() => ((Button)topSelling.ListHeader).Content));

            // Scrolling to the last item makes the list ask for the next page, which brings the
            // count to 2.
            OnUI(() => topSelling.ScrollTo(topSelling.Items.Last()));
            Wait(() => OnUI(() => topSelling.Items.Count) == 2);
            Assert.Equal(new[] { "A Quiet Orbit", "Harbour Lights (Short)" }, OnUI(() => Shown(topSelling).OrderBy(n => n)));
            // Texts adds the Drama header button to the two titles.
            Assert.Equal(new[] { "A Quiet Orbit", "Drama", "Harbour Lights (Short)" }, OnUI(() => Texts(topSelling).OrderBy(n => n)));

            BasePage details = Open(() => topSelling.SelectedItem = topSelling.Items.Cast<Video>().First(v => v.Name == "A Quiet Orbit"));
            Assert.IsType<MovieDetailsPage>(details.View);
            Wait(() => OnUI(() => Texts(details.View).Contains("A Quiet Orbit")));
        }

        [Fact]
        public void TVStore_FromHome_ListsNetworksAndLastNightsShows()
        {
            HomePage home = BackHome();
            BasePage page = Open(() => Tap(home, "TVStoreButton"));
            var store = (TVStorePage)page.View;
            // More than one entry is needed, because the first is the All networks entry.
            Wait(() => OnUI(() => Shown(store.FindName("StudiosListControl")).Count) > 1);
            // The TV store uses the same pivot name as the movie store, so its title is what is
            // checked.
            Assert.Equal("TV Store", OnUI(() => ((Pivot)store.FindName("MovieStorePivot")).Title));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_AllNetworksText"), "Channel Nine North", "Tasty TV" }, OnUI(() => Texts(store.FindName("StudiosListControl"))));

            OnUI(() => ((Pivot)store.FindName("MovieStorePivot")).SelectedItem = store.FindName("LastNightPivotItem"));
            Wait(() => OnUI(() => Shown(store.FindName("TLastNightVideoListingControl")).Count) > 0);
            // Every show in the last-night collection must be an episode.
            Assert.All(((StoreViewModel)page.Service.Result).LastNightShows.Collection, v => Assert.Equal(VideoType.VideoMarketplaceEpisode, v.VideoType));
        }

        [Fact]
        public void StoreSets_FromTheHomeSpotlightThenTheMovieStore_EachShowTheirOwnVideos()
        {
            // The set the movie store features, opened from its Featured pivot and left for home while its answer is on its
            // way (held); Family night, tapped on home then, shows its own videos, after that answer too.
            var slow = new TaskCompletionSource<bool>();
            // Until slow completes, the featured set's answer is held, so its page stays busy.
            StandInServer.Hold("/mediadiscovery.xboxlive.com/en-us/video/feeds/2.0/sets/space-stories", slow.Task);
            try
            {
                // OpenSpaceStories returns the set page while its request is still held.
                var held = (ServiceRequestBase)OpenSpaceStories().Service;
                Assert.True(held.IsBusy);
                HomePage home = BackHome();
                BasePage page = Open(() => TapVideo(home, "Family night"));
                // The release comes after Family night has opened, so the held answer arrives
                // late.
                slow.SetResult(true);

                Assert.IsType<StoreSetPage>(page.View);
                // It also waits for the held request to finish, so a late answer for the other set
                // has had its chance to overwrite this page.
                Wait(() => !held.IsBusy && OnUI(() => Shown(page.View).Count) == 3);
                // The set's name is the page heading, so three videos give four texts.
                Assert.Equal(new[] { "Family night", "Harbour Lights (Short)", "Paper Kites", "Starfall Academy" }, OnUI(() => Texts(page.View).OrderBy(n => n)));
            }
            finally
            {
                slow.TrySetResult(true);
            }

            // Then the set the movie store features again: its own videos.
            BasePage space = OpenSpaceStories();
            Assert.IsType<StoreSetPage>(space.View);
            // The wait uses SequenceEqual because the list fills after the page opens.
            Wait(() => OnUI(() => Texts(space.View).OrderBy(n => n).SequenceEqual(new[] { "A Quiet Orbit", "Signal Lost", "Space stories", "Starfall Academy" })));
        }

        [Fact]
        public void MovieDetails_FromHome_ShowOffersCastCriticsAndRelated()
        {
            HomePage home = BackHome();
            BasePage page = Open(() => TapVideo(home, "The Long Harbour"));
            var details = (MovieDetailsViewModel)page.Service.Result;
            // Actors and critic reviews arrive after the page opens, so they are waited for first.
            Wait(() => details.Actors.Count > 0 && details.CriticReviews.Count > 0);

            Assert.Contains("The Long Harbour", OnUI(() => Texts(page.View)));
            Assert.NotEmpty(details.Directors);
            Assert.Equal("88", details.ReviewScore);
            Assert.NotEmpty(details.OfferInstanceDetails.OfferDetailsList);

            // The first open shows the details, prices, reviews and cast that arrive after the page.
            Wait(() => OnUI(() => Texts(page.View.FindName("MovieCastControl"))).Contains("Ines Hale"));
            // The first eleven texts are title, buy and rent buttons with their prices,
            // description, duration, genre, rating, studio and year, in that order.
            Assert.Equal(new[] { "The Long Harbour", "BUY SD", "$12.99", "RENT SD", "$3.99", "A ferry captain keeps a small harbour town together through one hard winter.", "1h 52m", "Drama", "PG-13", "Northlight Pictures", "2013" }, OnUI(() => Texts(page.View.FindName("DetailsScrollViewer")).Take(11)));
            Wait(() => OnUI(() => ((Button)page.View.FindName("RentButton")).Visibility) == Visibility.Visible);
            OnUI(() => ((Pivot)page.View.FindName("MainPivot")).SelectedItem = page.View.FindName("ReviewsPivotItem"));
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_TomatoMeterText"), "88% Approved", "(142 Reviews)", "Rotten Tomatoes", "Lena Orr", "Coast Weekly", "Fresh", "Quietly gripping from start to finish.", "Paul Venn", "The Evening Ledger", "Fresh", "A warm, salty drama." }, OnUI(() => Texts(page.View.FindName("ReviewsControl"))));
            // A review's publication opens its page.
            OnUI(() => TapVideo((FrameworkElement)page.View.FindName("ReviewsControl"), "Coast Weekly"));
            // The launcher records each launched address, so the tap is checked there without
            // leaving the app.
            Assert.Contains(new System.Uri("http://reviews.example.invalid/Coast%20Weekly"), Windows.System.Launcher.LaunchedUris);
            Assert.Equal(Visibility.Visible, OnUI(() => ((FrameworkElement)((FrameworkElement)page.View.FindName("ReviewsControl")).FindName("TomatoMeterPanel")).Visibility));
            OnUI(() => TapVideo((FrameworkElement)page.View.FindName("ReviewsControl"), "Rotten Tomatoes"));
            // The critics' link is a search built from the title with its space escaped as %20.
            Assert.Contains(new System.Uri("http://www.rottentomatoes.com/search/?search=The%20Long%20Harbour"), Windows.System.Launcher.LaunchedUris);
            Assert.Equal(new[] { Main.GetStringResource("WP8_VIDEO_DirectorText"), "Mara Lind", Main.GetStringResource("WP8_VIDEO_CastText"), "Ines Hale", "Owen Brask" }, OnUI(() => Texts(page.View.FindName("MovieCastControl"))));

            OnUI(() => ((Pivot)page.View.FindName("MainPivot")).SelectedItem = page.View.FindName("RelatedVideosPivotItem"));
            Wait(() => OnUI(() => Shown(page.View.FindName("RelatedVideosListingControl")).Count) > 0);
            Assert.Contains("Iron Meadow", OnUI(() => Shown(page.View.FindName("RelatedVideosListingControl"))));
            // The related list excludes the movie being viewed.
            Assert.DoesNotContain("The Long Harbour", OnUI(() => Shown(page.View.FindName("RelatedVideosListingControl"))));

            // A movie the catalogue sends without studios (Signal Lost) still shows its description, price and cast.
            home = BackHome();
            BasePage lost = Open(() => TapVideo(home, "Signal Lost"));
            // The wait is on the description because it arrives after the page opens.
            Wait(() => OnUI(() => Texts(lost.View.FindName("DetailsScrollViewer"))).Contains("A radio astronomer hears a message that should not exist."));
            Assert.Equal(new[] { "RENT SD", "$4.99" }, OnUI(() => Texts(lost.View.FindName("RentButton"))));
            Assert.NotEmpty(((MovieDetailsViewModel)lost.Service.Result).Actors);
        }

        [Fact]
        public void TVDetails_FromHome_ShowSeasonsAndEpisodes_AndAnEpisodeOpensItsDetails()
        {
            HomePage home = BackHome();
            BasePage page = Open(() => TapVideo(home, "Starfall Academy"));
            var tv = (TVDetailsViewModel)page.Service.Result;
            var seasons = (ListBox)page.View.FindName("SeasonsList");
            var episodes = (LongListSelector)page.View.FindName("EpisodesList");
            // The page opens on the second of two seasons, which holds three episodes.
            Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy && OnUI(() => episodes.Items.Count) == 3);
            Assert.Equal(2, OnUI(() => seasons.Items.Count));
            Assert.Equal("Starfall Academy", OnUI(() => Texts(page.View).First()));

            // The series' description, its seasons and the selected season's details and episodes, by name.
            Assert.Equal(new[] { "Starfall Academy", "Cadets at an orbital school learn what the stars cost." }, OnUI(() => Texts(page.View).Take(2)));
            Assert.Equal(new[] { "Season 1", "Season 2" }, OnUI(() => Texts(seasons)));
            // The episodes' parent reads genres, rating, network, episode count and the Episodes
            // label.
            Assert.Equal(new[] { "Sci-Fi,Drama", "TV-PG", "Channel Nine North", "3", Main.GetStringResource("WP8_VIDEO_EpisodesText") }, OnUI(() => Texts(episodes.Parent).Take(5)));
            Assert.Equal(new[] { "1 Second Year", "2 Eclipse", "3 Relay" }, OnUI(() => Texts(episodes)));

            OnUI(() => seasons.SelectedIndex = 0);
            // Season index 0 is Season 1, with four episodes, so the count text becomes 4.
            Wait(() => !Main.IsAppBusy && OnUI(() => episodes.Items.Count) == 4);
            Assert.Equal(1, tv.SelectedSeason.SeasonNumber);
            Assert.Equal("4", OnUI(() => Texts(episodes.Parent)[3]));

            var first = OnUI(() => (Episode)episodes.Items[0]);
            BasePage episode = Open(() => episodes.SelectedItem = first);
            var details = (EpisodeDetailsViewModel)episode.Service.Result;
            Wait(() => details.EpisodeName != null && details.TVSeriesName != null);
            Assert.Equal(first.EpisodeName, details.EpisodeName);
            Assert.Equal("Starfall Academy", details.TVSeriesName);

            // The first open shows the episode's details and price, and the switch to HD its price.
            var view = episode.View;
            // The duration text is empty until the episode's data arrives.
            Wait(() => !string.IsNullOrEmpty(OnUI(() => ((TextBlock)view.FindName("DisplayDurationText")).Text)));
            Assert.Equal(new[] { "44m 0s", "Sci-Fi, Drama", "TV-PG", "Channel Nine North" }, OnUI(() => new[] { "DisplayDurationText", "GenreText", "ParentalRatingText", "StudioNameText" }.Select(n => ((TextBlock)view.FindName(n)).Text)));
            string released = OnUI(() => ((System.Windows.Documents.Run)view.FindName("ReleaseDate")).Text);
            Assert.Contains("2013", released);
            Assert.Equal(details.ReleaseDate, released);
            // A Maximum of 2640 is the 44-minute duration in seconds, 44 × 60, matching the 44m 0s
            // shown.
            Assert.Equal(2640, OnUI(() => ((ProgressBar)view.FindName("ResumeProgressBar")).Maximum));
            Assert.Equal(new[] { "BUY SD", "$1.99" }, OnUI(() => Texts(view.FindName("BuyButton"))));
            var quality = (ToggleButton)view.FindName("ToggleQuality");
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_SwitchToHDText"), OnUI(() => quality.Content));
            OnUI(() => quality.PerformClick());
            // The quality switch changes the buy button from the SD offer to the HD offer and its
            // price.
            Assert.Equal(new[] { "BUY HD", "$2.99" }, OnUI(() => Texts(view.FindName("BuyButton"))));
            // The switch's label then offers the way back to SD.
            Assert.Equal(Main.GetStringResource("WP8_VIDEO_SwitchToSDText"), OnUI(() => quality.Content));

            // An episode whose contents come without their video attributes (Kitchen Rivals' last) still opens with its series.
            home = BackHome();
            BasePage rivals = Open(() => TapVideo(home, "Kitchen Rivals"));
            var rivalsEpisodes = (LongListSelector)rivals.View.FindName("EpisodesList");
            // Kitchen Rivals opens on a season with five episodes.
            Wait(() => ((TVDetailsViewModel)rivals.Service.Result).IsLoadCompleted && !Main.IsAppBusy && OnUI(() => rivalsEpisodes.Items.Count) == 5);
            BasePage last = Open(() => rivalsEpisodes.SelectedItem = rivalsEpisodes.Items.Cast<Episode>().Single(x => x.EpisodeName == "Final Service"));
            var final = (EpisodeDetailsViewModel)last.Service.Result;
            Wait(() => final.TVSeriesName != null);
            Assert.Equal("Kitchen Rivals", final.TVSeriesName);
            // The name joins the season, the episode number and the episode name.
            Assert.Equal("S1: Ep. 5 - Final Service", final.Name);
        }

        [Fact]
        public void StoreSearch_FromTheHomeSearchBox_SuggestsTitles_AndATappedSuggestionFindsIt()
        {
            HomePage home = BackHome();
            var suggestions = (ListBox)home.FindName("SuggestionsList");
            var panel = (FrameworkElement)home.FindName("SearchPanel");

            // The back key closes the open search panel (the key taken: home has nothing behind it) and the app bar comes back.
            OnUI(() => ((ApplicationBarIconButton)home.ApplicationBar.Buttons[0]).PerformClick());
            // The open search panel hides the app bar.
            Assert.False(OnUI(() => home.ApplicationBar.IsVisible));
            // PressBackKey returns true when the page handles the key, which it does because home
            // has nothing behind it.
            Assert.True(OnUI(() => ((XBoxVideo.WP.App)Application.Current).RootFrame.PressBackKey()));
            Assert.Equal(Visibility.Collapsed, OnUI(() => panel.Visibility));
            Assert.True(OnUI(() => home.ApplicationBar.IsVisible));

            OnUI(() => ((ApplicationBarIconButton)home.ApplicationBar.Buttons[0]).PerformClick());
            Assert.Equal(Visibility.Visible, OnUI(() => panel.Visibility));
            // Typed once an earlier test's suggestions are in (a busy suggestion request takes no new text), and read once
            // its own are.
            System.Func<bool> idle = () => !(Main.ServiceFactory.GetService(ServiceRequestIds.SuggestedSearchRequest) is ServiceRequestBase { IsBusy: true });
            Wait(idle);
            OnUI(() => ((TextBox)home.FindName("SearchBox")).Text = "Har");
            // Both conditions are needed: idle alone could still show an earlier test's
            // suggestions.
            Wait(() => idle() && OnUI(() => suggestions.Items.Count) == 3);
            // Suggestion order isn't fixed, so they are sorted before comparing.
            Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Patrol", "The Long Harbour" }, OnUI(() => suggestions.Items.Cast<string>().OrderBy(s => s).ToList()));

            // Selecting a suggestion opens the search results for it.
            BasePage page = Open(() => suggestions.SelectedItem = "The Long Harbour");
            Assert.IsType<SearchResultsPage>(page.View);
            Wait(() => OnUI(() => Shown(page.View).Count) > 0);
            Assert.Equal("The Long Harbour", Main.SearchTerm);
            Assert.Equal(new[] { "The Long Harbour", "The Long Harbour" }, OnUI(() => Shown(page.View)));
        }

        [Fact]
        public void CollectionSearch_FromTheHomeCollection_FindsTheSignedInUsersOwnTitles_AndATappedSeriesOpensItsDetails()
        {
            StandInServer.SetKeyboardLogin("viewer@example.com", "stand-in-pass-1");
            SignIn();
            try
            {
                // The viewer owns nothing priced: the run orders the free short and the free episode (unless owned already).
                var movie = new MovieDetailsRequest(string.Format(ServiceRequestIds.MovieDetailsRequest, "59d9a4f0-480e-509d-adc3-165b867853cb"), null) { VideoId = "59d9a4f0-480e-509d-adc3-165b867853cb" };
                var episode = new EpisodeDetailsRequest(string.Format(ServiceRequestIds.EpisodeDetailsRequest, "e74a7a3f-4545-5354-a160-7e16b1985232"), null) { MediaId = "e74a7a3f-4545-5354-a160-7e16b1985232" };
                OrderFree(movie, episode);

                HomePage home = BackHome();
                // The collection section is selected first, so the search runs over the
                // collection.
                OnUI(() => ((Panorama)home.FindName("MainPano")).SelectedIndex = 0);
                BasePage page = Search(home, "harbour");
                var search = (CollectionSearchViewModel)page.Service.Result;
                Wait(() => OnUI(() => Shown(page.View).Count) > 0);

                // Each owned title appears twice in the results.
                Assert.Equal(new[] { "Harbour Lights (Short)", "Harbour Lights (Short)", "Harbour Patrol", "Harbour Patrol" }, OnUI(() => Shown(page.View).OrderBy(n => n)));
                // The free short is the only movie found.
                Assert.Equal("Harbour Lights (Short)", search.Movies.Collection.Single().Name);

                // The owned series, tapped in the results, is asked for by its canonical id.
                var list = OnUI(() => Find<LongListSelector>(page.View).First(l => l.Items.Cast<Video>().Any(v => v.Name == "Harbour Patrol")));
                BasePage series = Open(() => list.SelectedItem = list.Items.Cast<Video>().First(v => v.Name == "Harbour Patrol"));
                var tv = (TVDetailsViewModel)series.Service.Result;
                var episodes = (LongListSelector)series.View.FindName("EpisodesList");
                Wait(() => tv.IsLoadCompleted && !Main.IsAppBusy && OnUI(() => episodes.Items.Count) > 0);
                Assert.Equal("Harbour Patrol", OnUI(() => Texts(series.View).First()));
                Assert.Equal(2, OnUI(() => ((ListBox)series.View.FindName("SeasonsList")).Items.Count));

                // A term the collection does not hold: each pivot says so.
                BasePage none = Search(BackHome(), "qqzx");
                // A search with no hits still yields a collection search.
                Assert.IsType<CollectionSearchViewModel>(none.Service.Result);
                ShowsOnEachPivot(none, Main.GetStringResource("WP8_VIDEO_NoResultFoundText"));
            }
            finally
            {
                // Signing out in finally leaves later tests signed out even when an assertion
                // fails.
                SignOut();
            }
        }

        /// <summary>Opens the set the movie store features, from its Featured pivot.</summary>
        private static BasePage OpenSpaceStories()
        {
            HomePage home = BackHome();
            var store = (MovieStorePage)Open(() => Tap(home, "MovieStoreButton")).View;
            OnUI(() => ((Pivot)store.FindName("MovieStorePivot")).SelectedItem = store.FindName("FeaturedPivotItem"));
            var featured = (LongListSelector)((VideoListingControl)store.FindName("FeaturedVideoListingControl")).Content;
            // Featured items arrive after the pivot is selected, so the set is waited for before
            // it is chosen.
            Wait(() => OnUI(() => featured.Items.Cast<Video>().Any(v => v.Name == "Space stories")));
            return Open(() => featured.SelectedItem = featured.Items.Cast<Video>().First(v => v.Name == "Space stories"));
        }

        /// <summary>Taps the entry with that name in a genre or studio list.</summary>
        private static void Choose(FrameworkElement page, string list, string name)
        {
            OnUI(() =>
            {
                var box = (ListBox)((ItemsListingControl)page.FindName(list)).Content;
                // The control holds Genre or Studio items, so the as-casts let one predicate match
                // either, and First throws when no entry has that name.
                box.SelectedItem = box.Items.First(i => (i as Genre)?.Name == name || (i as Studio)?.Name == name);
            });
        }
    }
}
