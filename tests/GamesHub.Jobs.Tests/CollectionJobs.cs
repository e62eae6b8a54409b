/*
 * The games pane is driven through the started app's MainViewModel: each test waits with
 * Phone.Until for CollectionsViewModel's lists to fill, acts on the UI thread by tapping items and
 * their context menu, and then checks the launches and store URIs recorded. TapMenuEntry finds an
 * item's button by walking the visual tree with Tree, so it fails unless the page has already
 * built exactly one button for that item.
 */
namespace GamesHub.Jobs.Tests
{
    using System;
    using System.Collections.Generic;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using GamesHub.View;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Xunit;
    using Launcher = Windows.System.Launcher;

    /// <summary>
    /// The games pane of the main page: CollectionsViewModel with its CollectionItemViewModel and
    /// TryNowItemViewModel items.
    /// </summary>
    public class CollectionJobs
    {
        [Fact]
        public async Task AnInstalledGameIsListedLaunchedAndRated()
        {
            MainViewModel main = await Phone.Start();
            CollectionsViewModel collections = main.CollectionsViewModel;
            // Until the region is known every game is listed as an Xbox game.
            await Phone.Until(() => collections.XboxCollection.Any(i => i.Name == "Rally Sprint") && collections.GameCollection.Count > 0, "the games are listed by kind");

            await Phone.OnUI(() =>
            {
                Assert.Contains(collections.GameCollection, i => i.Name == "Solitaire Tour");
                IAppItemViewModel game = collections.XboxCollection.Single(i => i.Name == "Rally Sprint");
                // A tap launches the game; its menu entry is expected to carry the text of its
                // ContextualCommand, and tapping that entry is expected to open the review page.
                Phone.TapItem((PageBase)App.RootFrame.Content, "LayoutRoot", game);
                Assert.Equal(game.ContextualCommand.Description, TapMenuEntry(game));
            });

            // The launch and the review page are matched by the same app id.
            await Phone.Until(() => Phone.Launches.All.Any(l => l.Contains("2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")), "the game is launched");
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://reviewapp/?appid=2c4d8a10-6e3b-4f7a-8b2d-9e0f1a3c5b02")), "its review page is opened");
        }

        [Fact]
        public async Task ASuggestedGameOpensInTheStoreAndStaysHiddenOnceRemoved()
        {
            MainViewModel main = await Phone.Start();
            CollectionsViewModel collections = main.CollectionsViewModel;
            await Phone.Until(() => collections.XboxCollection.Any(i => i.Name == "Castle Defenders"), "Castle Defenders is suggested");

            await Phone.OnUI(() =>
            {
                TryNowItemViewModel suggestion = collections.XboxCollection.OfType<TryNowItemViewModel>().Single(i => i.Name == "Castle Defenders");
                Phone.TapItem((PageBase)App.RootFrame.Content, "LayoutRoot", suggestion);
                // Tapping the suggestion's one menu entry is expected to remove it from
                // XboxCollection at once, before any reload.
                TapMenuEntry(suggestion);
                Assert.DoesNotContain(suggestion, collections.XboxCollection);
            });
            await Phone.Until(() => Launcher.LaunchedUris.Contains(new Uri("ms-windows-store://navigate/?appid=9a1e5f37-0b8c-4e2d-a6f4-7c3d2b1e0f03")), "its store page is opened");

            // Two hub loads at once (each clears the list first) top it up to its minimum (one less after the hide), no further.
            int cleared = 0;
            await Phone.OnUI(() =>
            {
                // Subscribed on the UI thread before both Refresh calls, so the Reset of each load
                // is counted.
                collections.XboxCollection.CollectionChanged += (s, e) => cleared += e.Action == NotifyCollectionChangedAction.Reset ? 1 : 0;
                main.Refresh(null, null);
                main.Refresh(null, null);
            });
            // At least two resets show both loads ran; the list must then hold exactly 3 items
            // with a suggestion among them.
            await Phone.Until(() => cleared >= 2 && collections.XboxCollection.OfType<TryNowItemViewModel>().Any() && collections.XboxCollection.Count == 3, "both loads have filled the list with suggestions up to 3");
            // The hidden game must not come back with either load.
            await Phone.OnUI(() => Assert.DoesNotContain(collections.XboxCollection, i => i.Name == "Castle Defenders"));
        }

        /// <summary>Opens, as a long press does, the menu of the item on the hub and taps its entry; returns the entry's text.</summary>
        private static string TapMenuEntry(object item)
        {
            // Single fails unless exactly one button in the tree has the item as its DataContext.
            Button owner = Tree((DependencyObject)App.RootFrame.Content).OfType<Button>().Single(b => b.DataContext == item);
            ContextMenu menu = ContextMenuService.GetContextMenu(owner);
            menu.IsOpen = true;
            // The menu must hold exactly one entry, and it must be a MenuItem.
            MenuItem entry = Assert.IsType<MenuItem>(Assert.Single(menu.Items));
            entry.PerformClick();
            return (string)entry.Header;
        }

        private static IEnumerable<DependencyObject> Tree(DependencyObject parent)
        {
            // Depth-first, each child before its own descendants: a root with child A, whose child
            // is B, and a second child C yields A, B, C. The root itself is left out.
            return Enumerable.Range(0, VisualTreeHelper.GetChildrenCount(parent)).Select(i => VisualTreeHelper.GetChild(parent, i)).SelectMany(c => Tree(c).Prepend(c));
        }
    }
}
