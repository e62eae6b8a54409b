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

    public class ObscuredEventArgs : EventArgs
    {
        public bool IsLocked { get; internal set; }
    }

    public class PhoneApplicationFrame : Frame
    {
        public event EventHandler<CancelEventArgs> BackKeyPress;

        public event EventHandler<ObscuredEventArgs> Obscured;

        public event EventHandler Unobscured;

        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        public PageOrientation Orientation { get; internal set; }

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

        public event EventHandler<OrientationChangedEventArgs> OrientationChanged;

        public NavigationService NavigationService { get; private set; }

        public NavigationContext NavigationContext { get; private set; }

        public IApplicationBar ApplicationBar { get; set; }

        public SupportedPageOrientation SupportedOrientations { get; set; }

        public PageOrientation Orientation { get; set; }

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

        protected virtual void OnOrientationChanged(OrientationChangedEventArgs e)
        {
            if (this.OrientationChanged != null)
            {
                this.OrientationChanged(this, e);
            }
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
