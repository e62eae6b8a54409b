using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;
using XBoxVideo.Views;
using XBoxVideo.WP;

namespace XBoxVideo.Example
{
    /// <summary>
    /// Does what the phone does to start XBoxVideo: constructs App, raises Launching, navigates
    /// the app's frame to its first page (BasePage, which shows HomePage), and prints what the
    /// home page shows. With SERVICE_ROOT unset it starts the stand-in server in-process and points the
    /// app at it.
    /// </summary>
    public static class Program
    {
        public static int Main()
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("SERVICE_ROOT")))
            {
                Environment.SetEnvironmentVariable("SERVICE_ROOT", ServiceStandIn.StandInServer.Start(0));
            }

            var app = new App();
            PhoneApplicationService.Current.RaiseLaunching();

            // The phone opens the app's first page; its home view loads the home view model.
            Deployment.Current.Dispatcher.BeginInvoke(() => app.RootFrame.Navigate(new Uri("/BasePage.xaml", UriKind.Relative)));
            MainViewModel main = MainViewModel.Instance;
            HomeViewModel home = main.HomeViewModel;

            // The home page is ready once nothing is busy and its recommendations are in.
            var clock = Stopwatch.StartNew();
            do
            {
                Thread.Sleep(200);
            }
            while ((main.IsAppBusy || home.Recommendations.Collection.Count == 0) && clock.Elapsed < TimeSpan.FromSeconds(30));
            Thread.Sleep(200);

            Console.WriteLine("Page: " + ((BasePage)app.RootFrame.Content).View.GetType().Name);
            Console.WriteLine("Spotlight: " + Names(home.SpotLightVideo1, home.SpotLightVideo2));
            Console.WriteLine("New TV: " + Names(home.NewTVVideo1, home.NewTVVideo2, home.NewTVVideo3, home.NewTVVideo4));
            Console.WriteLine("New movies: " + Names(home.NewMovieVideo1, home.NewMovieVideo2, home.NewMovieVideo3));
            Console.WriteLine("Recommended: " + Names(home.Recommendations.Collection.ToArray()));
            Console.WriteLine("Collection: " + Names(home.CollectionMovies.Collection.Concat(home.CollectiontvSeries.Collection).ToArray()));
            Console.WriteLine("Personal videos: " + (home.PersonalVideos == null ? 0 : home.PersonalVideos.Collection.Count));
            PhoneApplicationService.Current.RaiseClosing();
            return string.IsNullOrEmpty(home.SpotLightVideo1.Name) ? 1 : 0;
        }

        private static string Names(params Video[] videos)
        {
            return string.Join(" | ", videos.Where(v => v != null && !string.IsNullOrEmpty(v.Name)).Select(v => v.Name));
        }
    }
}
