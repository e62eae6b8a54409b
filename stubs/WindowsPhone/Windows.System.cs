// Stands in for the Windows Phone platform's Windows.System.Launcher: records each URI it was asked
// to open (nothing is opened) and reports success.
namespace Windows.System
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.Threading.Tasks;
    using global::Windows.Foundation;
    using global::Windows.Storage;

    /// <summary>Options of a launch (the phone ignores them; none is read by the project).</summary>
    public sealed class LauncherOptions
    {
    }

    public static class Launcher
    {
        private static readonly List<Uri> launchedUris = new List<Uri>();

        /// <summary>Host side: the URIs asked to be opened, in order.</summary>
        public static IList<Uri> LaunchedUris
        {
            get
            {
                lock (launchedUris)
                {
                    return new List<Uri>(launchedUris);
                }
            }
        }

        public static IAsyncOperation<bool> LaunchUriAsync(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            lock (launchedUris)
            {
                launchedUris.Add(uri);
            }

            Console.WriteLine("Launcher: open " + uri);
            return Task.FromResult(true).AsAsyncOperation();
        }
    }
}
