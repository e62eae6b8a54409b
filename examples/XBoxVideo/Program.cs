using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Windows;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;
using XBoxVideo.WP;

namespace XBoxVideo.Example
{
    /// <summary>
    /// Does what the phone does to start XBoxVideo: constructs App, raises Launching, opens the
    /// home page's view model as HomePage does when it loads, and prints what the home page
    /// shows. With SERVICE_ROOT unset it starts the stand-in server in-process and points the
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

            new App();
            PhoneApplicationService.Current.RaiseLaunching();

            MainViewModel main = MainViewModel.Instance;
            HomeViewModel home = main.HomeViewModel;
            Deployment.Current.Dispatcher.BeginInvoke(() => home.LoadPersonalVideos());

            // The home page is ready once nothing is busy and its recommendations are in.
            var clock = Stopwatch.StartNew();
            do
            {
                Thread.Sleep(200);
            }
            while ((main.IsAppBusy || home.Recommendations.Collection.Count == 0) && clock.Elapsed < TimeSpan.FromSeconds(30));
            Thread.Sleep(200);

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
