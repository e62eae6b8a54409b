using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;

namespace BrataLio.BaseUI
{
    /// <summary>
    /// A view shown inside the app's one page for a request's result: the page hands it the
    /// navigation and back key, and shows its application bar.
    /// </summary>
    public class BaseUserControl : UserControl
    {
        private readonly Dictionary<string, object> state = new Dictionary<string, object>();
        private SupportedPageOrientation supportedOrientation;

        public ApplicationBar ApplicationBar { get; set; }

        /// <summary>
        /// The state of the page that shows this view (kept across tombstoning); this view's own
        /// while it is not on a page.
        /// </summary>
        public IDictionary<string, object> State
        {
            get
            {
                PhoneApplicationPage page = ParentPage;
                return page != null ? page.State : state;
            }
        }

        /// <summary>
        /// The orientations the view supports; passed on to the page that shows it.
        /// </summary>
        public SupportedPageOrientation SupportedOrientation
        {
            get { return supportedOrientation; }
            set
            {
                supportedOrientation = value;
                PhoneApplicationPage page = ParentPage;
                if (page != null)
                {
                    page.SupportedOrientations = value;
                }
            }
        }

        private PhoneApplicationPage ParentPage
        {
            get
            {
                DependencyObject parent = Parent;
                while (parent != null && !(parent is PhoneApplicationPage))
                {
                    FrameworkElement element = parent as FrameworkElement;
                    parent = element != null ? element.Parent : null;
                }

                return parent as PhoneApplicationPage;
            }
        }

        /// <summary>
        /// Tells the view it is shown (again): by its page after a navigation to it, or by a
        /// parent view when the part holding it comes into sight.
        /// </summary>
        public void CallResultUserControlLoaded(FrameworkElement basePage = null, bool isBack = false)
        {
            OnResultUserControlLoaded(basePage, isBack);
        }

        /// <summary>
        /// The back key on the page showing the view; the view may cancel it.
        /// </summary>
        public void CallBackNavigation(CancelEventArgs cancelEvent)
        {
            OnBackNavigation(cancelEvent);
        }

        /// <summary>
        /// The page showing the view is navigated away from.
        /// </summary>
        public void CallNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
            OnNavigatedFrom(args, isBack);
        }

        protected virtual void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
        }

        protected virtual void OnBackNavigation(CancelEventArgs cancelEvent)
        {
        }

        protected virtual void OnNavigatedFrom(NavigationEventArgs args, bool isBack)
        {
        }
    }
}
