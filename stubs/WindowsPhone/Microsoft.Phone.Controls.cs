// Stands in for the Windows Phone platform's Microsoft.Phone.Controls namespace (the phone frame and
// page: navigation calls the page's OnNavigatedTo/From and OnNavigatingFrom; the back key is raised by
// a host through PhoneApplicationFrame.PressBackKey).
namespace Microsoft.Phone.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;
    using Microsoft.Phone.Shell;

    public enum PageOrientation
    {
        None = 0,
        Portrait = 1,
        Landscape = 2,
        PortraitUp = 5,
        PortraitDown = 9,
        LandscapeLeft = 18,
        LandscapeRight = 34,
    }

    public enum SupportedPageOrientation
    {
        Portrait = 1,
        Landscape = 2,
        PortraitOrLandscape = 3,
    }

    public class OrientationChangedEventArgs : EventArgs
    {
        public OrientationChangedEventArgs(PageOrientation orientation)
        {
            this.Orientation = orientation;
        }

        public PageOrientation Orientation { get; private set; }
    }

    public partial class PhoneApplicationFrame : Frame
    {
        public event EventHandler<CancelEventArgs> BackKeyPress;

        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        public PageOrientation Orientation { get; internal set; }

        /// <summary>
        /// Host side: the phone starts a tombstoned app again and switches back to it: the page shown
        /// is made anew from its URI, holding the State the old one kept as serialization gives it back,
        /// and entered as by SwitchBack.
        /// </summary>
        public void SwitchBackTombstoned()
        {
            PhoneApplicationPage kept = (PhoneApplicationPage)this.Content;
            PhoneApplicationPage page = (PhoneApplicationPage)XamlLoader.CreatePage(this.Map(this.CurrentSource));
            foreach (KeyValuePair<string, object> entry in PhoneApplicationService.Tombstoned(kept.State))
            {
                page.State.Add(entry.Key, entry.Value);
            }

            this.Content = page;
            this.SwitchBack();
            this.RaiseLoadedWhileShown(page);
        }

        /// <summary>Host side: the hardware back key. The current page sees it first, then the frame's handlers; when nobody cancels, the frame goes back (returns false when it could not, i.e. the app would close).</summary>
        public bool PressBackKey()
        {
            CancelEventArgs args = new CancelEventArgs();
            PhoneApplicationPage page = this.Content as PhoneApplicationPage;
            if (page != null)
            {
                page.RaiseBackKeyPress(args);
            }

            if (!args.Cancel && this.BackKeyPress != null)
            {
                this.BackKeyPress(this, args);
            }

            if (args.Cancel)
            {
                return true;
            }

            if (!this.CanGoBack)
            {
                return false;
            }

            this.GoBack();
            return true;
        }

        internal override void OnPageNavigatingFrom(object page, NavigatingCancelEventArgs e)
        {
            PhoneApplicationPage phonePage = page as PhoneApplicationPage;
            if (phonePage != null)
            {
                phonePage.RaiseNavigatingFrom(e);
            }
        }

        internal override void OnPageNavigatedFrom(object page, NavigationEventArgs e)
        {
            PhoneApplicationPage phonePage = page as PhoneApplicationPage;
            if (phonePage != null)
            {
                phonePage.RaiseNavigatedFrom(e);
            }
        }

        internal override void OnPageNavigatedTo(object page, NavigationEventArgs e)
        {
            PhoneApplicationPage phonePage = page as PhoneApplicationPage;
            if (phonePage != null)
            {
                phonePage.Attach(this, e.Uri);
                phonePage.RaiseNavigatedTo(e);
            }
        }
    }

    public class PhoneApplicationPage : Page
    {
        private readonly Dictionary<string, object> state = new Dictionary<string, object>();

        public event EventHandler<CancelEventArgs> BackKeyPress;

        /// <summary>
        /// Nothing in this class raises OrientationChanged, and only this class could raise it. The
        /// platform raises it when the page's orientation changes.
        /// </summary>
        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        public NavigationService NavigationService { get; private set; }

        public NavigationContext NavigationContext { get; private set; }

        public IApplicationBar ApplicationBar { get; set; }

        public SupportedPageOrientation SupportedOrientations { get; set; }

        public PageOrientation Orientation { get; set; }

        /// <summary>
        /// State can be read and written at any time here. The platform throws
        /// InvalidOperationException when State is used before OnNavigatedTo or after
        /// OnNavigatedFrom.
        /// </summary>
        public IDictionary<string, object> State
        {
            get { return this.state; }
        }

        internal void Attach(Frame frame, Uri uri)
        {
            this.NavigationService = frame.NavigationService;
            this.NavigationContext = new NavigationContext(ParseQuery(uri));
        }

        internal void RaiseNavigatedTo(NavigationEventArgs e)
        {
            this.OnNavigatedTo(e);
        }

        internal void RaiseNavigatedFrom(NavigationEventArgs e)
        {
            this.OnNavigatedFrom(e);
        }

        internal void RaiseNavigatingFrom(NavigatingCancelEventArgs e)
        {
            this.OnNavigatingFrom(e);
        }

        internal void RaiseBackKeyPress(CancelEventArgs e)
        {
            if (this.BackKeyPress != null)
            {
                this.BackKeyPress(this, e);
            }

            this.OnBackKeyPress(e);
        }

        protected virtual void OnNavigatedTo(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs e)
        {
        }

        protected virtual void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
        }

        protected virtual void OnBackKeyPress(CancelEventArgs e)
        {
        }

        private static IDictionary<string, string> ParseQuery(Uri uri)
        {
            Dictionary<string, string> query = new Dictionary<string, string>();
            if (uri == null)
            {
                return query;
            }

            string text = uri.OriginalString;
            int start = text.IndexOf('?');
            if (start < 0)
            {
                return query;
            }

            foreach (string part in text.Substring(start + 1).Split('&'))
            {
                if (part.Length == 0)
                {
                    continue;
                }

                int equals = part.IndexOf('=');
                string key = Uri.UnescapeDataString(equals < 0 ? part : part.Substring(0, equals));
                string value = equals < 0 ? string.Empty : Uri.UnescapeDataString(part.Substring(equals + 1));
                query[key] = value;
            }

            return query;
        }
    }
}

namespace Microsoft.Phone.Controls
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Navigation;

    public class NavigatingEventArgs : CancelEventArgs
    {
        public NavigatingEventArgs(Uri uri)
        {
            this.Uri = uri;
        }

        public Uri Uri { get; private set; }
    }

    /// <summary>The web browser control: it loads nothing, it keeps the history of what it was sent to and raises its navigation events.</summary>
    public partial class WebBrowser : Control
    {
        private readonly List<Uri> history = new List<Uri>();

        public event EventHandler<NavigatingEventArgs> Navigating;

        public event EventHandler<NavigationEventArgs> Navigated;

        public event NavigationFailedEventHandler NavigationFailed;

        public event EventHandler<NavigationEventArgs> LoadCompleted;

        /// <summary>Setting null leaves the page shown (Source then reads null).</summary>
        public Uri Source
        {
            get { return this.history.Count > 0 ? this.history[this.history.Count - 1] : null; }
            set
            {
                if (value == null)
                {
                    this.history.Clear();
                    return;
                }

                this.Navigate(value);
            }
        }

        public bool CanGoBack
        {
            get { return this.history.Count > 1; }
        }

        public bool IsScriptEnabled { get; set; }

        public void Navigate(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            NavigatingEventArgs navigating = new NavigatingEventArgs(uri);
            if (this.Navigating != null)
            {
                this.Navigating(this, navigating);
            }

            if (navigating.Cancel)
            {
                return;
            }

            // Here a relative URI only raises NavigationFailed. The platform's browser loads a
            // relative URI from the app's isolated storage.
            if (!uri.IsAbsoluteUri)
            {
                if (this.NavigationFailed != null)
                {
                    this.NavigationFailed(this, new NavigationFailedEventArgs(uri, new ArgumentException("The URI is not absolute.", "uri")));
                }

                return;
            }

            this.history.Add(uri);
            this.RaiseNavigated(uri);
        }

        public void GoBack()
        {
            if (!this.CanGoBack)
            {
                throw new InvalidOperationException("The browser has no history to go back to.");
            }

            this.history.RemoveAt(this.history.Count - 1);
            this.RaiseNavigated(this.Source);
        }

        /// <summary>
        /// Navigated and LoadCompleted fire right away, one after the other, with null content, and
        /// nothing is fetched. The platform raises them later, once the page has loaded.
        /// </summary>
        private void RaiseNavigated(Uri uri)
        {
            NavigationEventArgs args = new NavigationEventArgs(null, uri);
            if (this.Navigated != null)
            {
                this.Navigated(this, args);
            }

            if (this.LoadCompleted != null)
            {
                this.LoadCompleted(this, args);
            }
        }
    }

    /// <summary>Base of the toolkit's gesture args (the platform's tap args).</summary>
    public class DragStartedGestureEventArgs : System.Windows.Input.GestureEventArgs
    {
        public Orientation Direction { get; set; }
    }

    public class DragDeltaGestureEventArgs : System.Windows.Input.GestureEventArgs
    {
        public Orientation Direction { get; set; }

        public double HorizontalChange { get; set; }

        public double VerticalChange { get; set; }
    }

    public class DragCompletedGestureEventArgs : System.Windows.Input.GestureEventArgs
    {
        public Orientation Direction { get; set; }

        public double HorizontalChange { get; set; }

        public double VerticalChange { get; set; }

        public double HorizontalVelocity { get; set; }
    }

    public class PinchStartedGestureEventArgs : System.Windows.Input.GestureEventArgs
    {
        private readonly Point[] points;

        public PinchStartedGestureEventArgs(Point first, Point second)
        {
            this.points = new[] { first, second };
        }

        /// <summary>
        /// relativeTo is ignored, so the points come back exactly as the constructor got them. The
        /// toolkit gives each touch point in relativeTo's coordinates. Any index other than 0 or 1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public Point GetPosition(UIElement relativeTo, int index)
        {
            return this.points[index];
        }
    }

    public class PinchGestureEventArgs : System.Windows.Input.GestureEventArgs
    {
        public double DistanceRatio { get; set; }
    }
}
