// Stands in for the Windows Phone platform's Microsoft.Phone.Shell.ProgressIndicator (the system
// tray's progress bar that GamesHub.ViewModel's NetworkStatusIndicatorManager shows during network
// activity). Nothing is drawn: it keeps what it is set to.
namespace Microsoft.Phone.Shell
{
    /// <summary>
    /// The system tray's progress indicator.
    /// </summary>
    public class ProgressIndicator
    {
        public bool IsIndeterminate { get; set; }

        public bool IsVisible { get; set; }

        public string Text { get; set; }
    }
}
