using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using GamesHub.Shell;
using GamesHub.View;
using GamesHub.ViewModel;
using Microsoft.Phone.Shell;
using Toolkit.Common;

namespace GamesHub.Example
{
    /// <summary>
    /// Does what the phone does to start GamesHub: constructs App (its constructor runs the
    /// BootStrapper), raises Launching, navigates to the first page (MainPage, which opens its
    /// view model when navigated to) and prints what the hub shows. With SERVICE_ROOT unset it
    /// starts the stand-in server in-process and points the app at it. The signed-in gamer comes
    /// from the GamesHubNative settings (GAMESHUB_SIGNIN_STATE, GAMESHUB_GAMERTAG).
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SERVICE_ROOT")))
            {
                Environment.SetEnvironmentVariable("SERVICE_ROOT", ServiceStandIn.StandInServer.Start(0));
            }

            MainViewModel main = Start(TimeSpan.FromSeconds(30));
            if (main == null)
            {
                // In Kids Corner the app shows its Kids Corner page instead of the hub.
                Console.WriteLine(OnUI(() => KidsCorner((KidsCornerErrorPage)App.RootFrame.Content)));
                return 0;
            }

            Console.WriteLine(Describe(main));
            PhoneApplicationService.Current.RaiseClosing();
            return OnUI(() => IsLoaded(main)) ? 0 : 1;
        }

        /// <summary>
        /// Starts the app as the phone does and waits until the hub has loaded its panes (or the
        /// time is up); returns MainPage's view model, or null when the app shows its Kids Corner
        /// page instead.
        /// </summary>
        public static MainViewModel Start(TimeSpan timeout)
        {
            OnUI(() => new App());
            PhoneApplicationService.Current.RaiseLaunching();

            // The phone navigates to the first page; App shows the frame once it is there, which
            // loads the page, and the page opens its view model when navigated to.
            OnUI(() => App.RootFrame.Navigate(PageUri.Main));
            var clock = Stopwatch.StartNew();
            MainViewModel main = null;
            while (main == null && clock.Elapsed < timeout && !OnUI(() => App.RootFrame.Content is KidsCornerErrorPage))
            {
                Thread.Sleep(100);
                main = OnUI(() => App.RootFrame.Content is FrameworkElement page ? page.DataContext as MainViewModel : null);
            }

            if (main == null)
            {
                if (OnUI(() => App.RootFrame.Content is KidsCornerErrorPage))
                {
                    return null;
                }

                throw new TimeoutException("MainPage did not open its view model.");
            }

            // The hub is shown once every pane has its content.
            while (!OnUI(() => IsLoaded(main)) && clock.Elapsed < timeout)
            {
                Thread.Sleep(200);
            }

            Thread.Sleep(200);
            return main;
        }

        /// <summary>
        /// What the hub shows: the games collection, the try-now suggestions, the spotlight, the
        /// own profile, unread messages and notifications.
        /// </summary>
        public static string Describe(MainViewModel main)
        {
            return OnUI(() => Shown(main));
        }

        private static string Shown(MainViewModel main)
        {
            var gamer = main.SocialViewModel.CurrentGamer;
            var tiles = main.NotificationsViewModel.NotificationTiles;
            return string.Join(
                Environment.NewLine,
                "Xbox games: " + Names(main.CollectionsViewModel.XboxCollection.Where(i => !(i is TryNowItemViewModel))),
                "Try now: " + Names(main.CollectionsViewModel.XboxCollection.OfType<TryNowItemViewModel>()),
                "Other games: " + Names(main.CollectionsViewModel.GameCollection),
                "Spotlight: " + string.Join(" | ", main.SpotlightViewModel.SpotlightGameTiles.Select(t => t.AppUrl.Type + " " + (t.AppUrl.Target ?? t.AppUrl.TargetId.ToString()))),
                "Profile: " + (gamer == null || string.IsNullOrEmpty(gamer.GamerTag) ? "(none)" : gamer.GamerTag + ", " + gamer.GamerScore + " G, " + gamer.MembershipLevel + ", \"" + gamer.Motto + "\""),
                "Unread messages: " + string.Join(" | ", tiles.OfType<MessageNotificationTile>().Select(t => t.SenderGamertag + ": " + t.Message)),
                "Notifications: " + string.Join(" | ", tiles.Select(t => t.NotificationType + " from " + t.SenderGamertag)));
        }

        private static string KidsCorner(KidsCornerErrorPage page)
        {
            return "Kids Corner: " + ((TextBlock)page.FindName("ErrorExplanation")).Text + " [" + ((Button)page.FindName("CloseAppButton")).Content + "]";
        }

        private static bool IsLoaded(MainViewModel main)
        {
            // Other games are listed apart once the region's settings have arrived.
            return main.CollectionsViewModel.XboxCollection.Count > 0 && main.CollectionsViewModel.GameCollection.Count > 0
                && main.SocialViewModel.CurrentGamer != null && !string.IsNullOrEmpty(main.SocialViewModel.CurrentGamer.GamerTag)
                && main.SpotlightViewModel.SpotlightGameTiles.Count > 0
                && main.NotificationsViewModel.NotificationTiles.Count > 0;
        }

        private static string Names(System.Collections.Generic.IEnumerable<IAppItemViewModel> items)
        {
            return string.Join(" | ", items.Select(i => i.Name));
        }

        /// <summary>Runs the work on the phone's UI thread and waits for it.</summary>
        private static T OnUI<T>(Func<T> work)
        {
            var done = new TaskCompletionSource<T>();
            Deployment.Current.Dispatcher.BeginInvoke(() =>
            {
                try
                {
                    done.SetResult(work());
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            });
            return done.Task.GetAwaiter().GetResult();
        }

        private static void OnUI(Action work)
        {
            OnUI(() =>
            {
                work();
                return true;
            });
        }
    }
}
