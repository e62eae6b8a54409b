namespace Toolkit
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using Windows.System;

    /// <summary>
    /// Provides functionality for launching the app associated with a URI scheme.
    /// </summary>
    public static class WindowsLauncher
    {
        /// <summary>
        /// Current component name.
        /// </summary>
        private const string ComponentName = "WindowsLauncher";

        /// <summary>
        /// Asynchronously launches the app associated with the URI scheme name of the specified Uri. 
        /// </summary>
        /// <param name="uriToLaunch">The URI to launch.</param>
        /// <param name="options">Options for the launch operation.</param>
        /// <returns>
        /// True if the the app identified by the scheme of the URI value was successfully launched.
        /// </returns>
        [SuppressMessage(
            "Microsoft.Usage",
            "CA1801:ReviewUnusedParameters",
            MessageId = "options",
            Justification = "Phone only. options field is not supported. Works fine for slate.")]
        public static async Task<bool> LaunchUri(Uri uriToLaunch, LauncherOptions options = null)
        {
            // Stays false when the URI is null or the launch throws, so callers only ever see true
            // or false, never an exception.
            bool launchResult = false;
            if (uriToLaunch != null)
            {
                try
                {
                    // Attempt to launch the URI
                    launchResult = await Launcher.LaunchUriAsync(uriToLaunch);
                }
                catch (Exception)
                {
                    // Ignore any exception from this service. Just return false.
                }
            }

            // True only means the launcher reported that the app was launched.
            return launchResult;
        }
    }
}
