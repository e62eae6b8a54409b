#if !DEBUG
#pragma warning disable 1634
#endif // !DEBUG
namespace GamesHub.View
{
    using System;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media;
    using System.Windows.Navigation;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;
    using Microsoft.Phone.Shell;
    using Toolkit;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// Base class for the application's pages.
    /// </summary>   
    public class PageBase : PhoneApplicationPage, IApplicationPage
    {
        /// <summary>
        /// ApplicationBar opacity for Dark theme
        /// </summary>
        private const double ApplicationBarDarkOpacity = .99;

        /// <summary>
        /// It identifies the component name of this page.
        /// </summary>
        private const string ComponentName = "PageBase";

        private const string ViewModelPropertyIsFinished = "IsFinished";

        /// <summary>
        /// Identifies the TransitionForwardIn dependency property.
        /// </summary>
        private static readonly DependencyProperty TransitionForwardInProperty = DependencyProperty.Register(
            "TransitionForwardIn",
            typeof(TransitionType),
            typeof(PageBase),
            new PropertyMetadata(TransitionType.None, null));

        /// <summary>
        /// Identifies the TransitionForwardOut dependency property.
        /// </summary>
        private static readonly DependencyProperty TransitionForwardOutProperty = DependencyProperty.Register(
            "TransitionForwardOut",
            typeof(TransitionType),
            typeof(PageBase),
            new PropertyMetadata(TransitionType.None, null));

        /// <summary>
        /// Identifies the TransitionBackwardIn dependency property.
        /// </summary>
        private static readonly DependencyProperty TransitionBackwardInProperty = DependencyProperty.Register(
            "TransitionBackwardIn",
            typeof(TransitionType),
            typeof(PageBase),
            new PropertyMetadata(TransitionType.None, null));

        /// <summary>
        /// Identifies the TransitionBackwardOut dependency property.
        /// </summary>
        private static readonly DependencyProperty TransitionBackwardOutProperty = DependencyProperty.Register(
            "TransitionBackwardOut",
            typeof(TransitionType),
            typeof(PageBase),
            new PropertyMetadata(TransitionType.None, null));

        /// <summary>
        /// Holds whether or not this page has been navigated to. This is needed since when you navigate forward, the
        /// PhoneApplicationFrame calls OnNavigatedTo() on the page twice.  It calls it first as the forward page and then
        /// it calls it a second time for the same page as navigates away (!)  Therefore, just keep track of having been
        /// navigated to in this paticular instance already.
        /// </summary>
        private bool isNavigatedTo;

        /// <summary>
        /// Holds the navigation context–basically just an object that's provided when this page is navigated to.
        /// </summary>
        private object navigationContext;

        /// <summary>
        /// We reduce opacity when appbar menu is shown.
        /// </summary>
        private double originalAppBarOpacity;

        /// <summary>
        /// Initializes a new instance of the PageBase class.
        /// </summary>
        public PageBase(bool suppressAccountErrors = false, bool isMainPage = false)
        {
            if (DesignerProperties.GetIsInDesignMode(this))
            {
                return;
            }

            // Set the language before any components are loading..
            if (string.Equals(Thread.CurrentThread.CurrentUICulture.Name, "ja", StringComparison.OrdinalIgnoreCase)
                || string.Equals(Thread.CurrentThread.CurrentUICulture.Name, "ja-jp", StringComparison.OrdinalIgnoreCase))
            {
                this.Language = XmlLanguage.GetLanguage("ja-jp");
            }

            this.IsAppBarAllowed = false;
            this.IsAppBarMinimizable = false;
            this.IsUtilityBarVisible = false;
            this.IsNavigateBackButtonVisible = false;
            this.IsSystemTrayVisible = true;
            this.SuppressAccountErrors = suppressAccountErrors;
            this.IsMainPage = isMainPage;
        }

        /// <summary>
        /// Gets or sets the page's main view model and other navigation context objects.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Maintainability",
            "CA1502:AvoidExcessiveComplexity",
            Justification = "")]
        public IApplicationPageContext Context
        {
            get
            {
                return new PageContext(this.DataContext, this.navigationContext);
            }

            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value");
                }

                if (value.DataContext != null)
                {
                    this.DataContext = value.DataContext;
                    this.TryActivateViewModelBase();
                }

                this.navigationContext = value.NavigationContext;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not it's necessary to serialize the DataContext before the page
        /// leaves in case of a tombstone.  Default is false.
        /// </summary>
        public bool NeedToSaveViewModel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not this page can be the target of a navigation multiple times.
        /// </summary>
        public bool AllowMultipleInstances { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to persist the ViewmodelBase in cache even after we navigate
        /// away from this page to prevent its garbage collection.
        /// </summary>
        public bool Persistent { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not to remove this instance (and viewmodel) from
        /// navigation history.
        /// </summary>
        public virtual bool RemoveFromNavigationStack
        {
            get
            {
                return !Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether or not to show the app bar.  Default is false.
        /// </summary>
        public bool IsAppBarAllowed { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to show the "fake" back button.  By default, it does not show.
        /// </summary>
        public bool IsNavigateBackButtonVisible { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to allow the app bar minimization.  Default is false.
        /// </summary>
        public bool IsAppBarMinimizable { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether or not to show the system tray.  Default is true.
        /// </summary>
        public bool IsSystemTrayVisible { get; set; }

        /// <summary>
        /// Gets a value indicating whether or not to handle any WebView control instances.  Always false.
        /// </summary>
        public bool HandleWebViewObscured
        {
            get { return false; }
        }

        /// <summary>
        /// Gets a value indicating whether the app bar is shown or hidden
        /// </summary>
        public bool IsAppBarVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Status Bar utility feature is visible
        /// </summary>
        public bool IsUtilityBarVisible { get; set; }

        /// <summary>
        /// Gets or sets the transition that should execute when moving forward into this page.
        /// </summary>
        public TransitionType TransitionForwardIn
        {
            get { return (TransitionType)GetValue(TransitionForwardInProperty); }
            set { SetValue(TransitionForwardInProperty, value); }
        }

        /// <summary>
        /// Gets or sets the transition that should execute when moving forward out of this page.
        /// </summary>
        public TransitionType TransitionForwardOut
        {
            get { return (TransitionType)GetValue(TransitionForwardOutProperty); }
            set { SetValue(TransitionForwardOutProperty, value); }
        }

        /// <summary>
        /// Gets or sets the transition that should execute when moving backward into this page.
        /// </summary>
        public TransitionType TransitionBackwardIn
        {
            get { return (TransitionType)GetValue(TransitionBackwardInProperty); }
            set { SetValue(TransitionBackwardInProperty, value); }
        }

        /// <summary>
        /// Gets or sets the transition that should execute when moving backward out of this page.
        /// </summary>
        public TransitionType TransitionBackwardOut
        {
            get { return (TransitionType)GetValue(TransitionBackwardOutProperty); }
            set { SetValue(TransitionBackwardOutProperty, value); }
        }

        /// <summary>
        /// Gets or sets the contextual ApplicationBar
        /// </summary>
        protected IGamesHubApplicationBar ApplicationBarContainer { get; set; }

        private bool SuppressAccountErrors { get; set; }

        private bool IsMainPage { get; set; }

        /// <summary>
        /// Notify the shell that this page is navigated from.
        /// </summary>
        /// <param name="navigationArgs">ApplicationPageNavigationEventArgs</param>
        public void PageNavigatedFrom(ShellNavigationEventArgs navigationArgs)
        {
            throw new NotSupportedException("On Windows Phone, we use the built in navigation service");
        }

        /// <summary>
        /// Notify the shell that this page is navigated to.
        /// </summary>
        /// <param name="navigationArgs">ApplicationPageNavigationEventArgs</param>
        public void PageNavigatedTo(ShellNavigationEventArgs navigationArgs)
        {
            throw new NotSupportedException("On Windows Phone, we use the built in navigation service");
        }

        /// <summary>
        /// Gets the child of type now. NOT PART OF INTERFACE, USED BY COMPONENTS
        /// </summary>
        /// <param name="parentObject">DependencyObject</param>
        /// <param name="childType">Type of the child.</param>
        /// <returns>Return the child item</returns>
        protected static DependencyObject GetChildOfTypeNow(DependencyObject parentObject, Type childType)
        {
            if (parentObject == null)
            {
                throw new ArgumentNullException("parentObject");
            }

            if (childType == null)
            {
                throw new ArgumentNullException("childType");
            }

            int childrenCount = VisualTreeHelper.GetChildrenCount(parentObject);
            for (int i = 0; i < childrenCount; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(parentObject, i);
                if (child != null)
                {
                    if (child.GetType() == childType || child.GetType().IsSubclassOf(childType))
                    {
                        return child;
                    }
                    else
                    {
                        DependencyObject grandChild = PageBase.GetChildOfTypeNow(child, childType);
                        if (grandChild != null)
                        {
                            return grandChild;
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Checks whether the ScrollViewer has scrolled beyond the specified amount of its scrollable height.
        /// </summary>
        /// <param name="scrollViewer">ScrollViewer</param>
        /// <param name="segments">Number of segments of scrollable height to divide the scrollHeight into.  For example, four segments would mean checking if the ScrollViewer has been scrolled past the bottom one-quarter of its content.</param>
        /// <param name="segmentOffset">Determines the segment to start checking at, offset from the bottom.  Thus, a value of two would mean to check the bottom two segments make up the bounds considered.</param>
        /// <returns>Whether the ScrollViewer has exceeded the value.</returns>
        protected static bool ScrollViewerExceedsThreshold(
            ScrollViewer scrollViewer, int segments, uint segmentOffset)
        {
            if (scrollViewer != null && segments > 0)
            {
                double segments1 = segments;
                double portion = (segments1 - segmentOffset) / segments1;
                double portionScrollable = portion * scrollViewer.ScrollableHeight;
                return scrollViewer.VerticalOffset > portionScrollable;
            }

            return false;
        }

        /// <summary>
        /// Disposes of the ApplicationBarContainer and its events and
        /// nulls the current ApplicationBar.  Use this to switch between regular
        /// and minimized ApplicationBars.
        /// </summary>
        protected void CleanupAppBarContainer()
        {
            if (this.ApplicationBarContainer != null)
            {
                this.ApplicationBarContainer.Cleanup();
                this.ApplicationBarContainer.AppBarChangedEvent -= this.ApplicationBarContainer_AppBarChangedEvent;
                this.ApplicationBarContainer = null;
                this.ApplicationBar = null;
            }
        }

        /// <summary>
        /// Recover DataContext from mapped uri data context. NOT PART OF INTERFACE, USED BY COMPONENTS
        /// </summary>
        /// <param name="type">Type of data context</param>
        protected void RecoverMappedUriDataContext(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }

            if (this.DataContext == null)
            {
                IConductor conductor = Container.Instance.Conductor();
                if (conductor != null && conductor.MappedUriDataContext != null && conductor.MappedUriDataContext.GetType().Equals(type))
                {
                    this.DataContext = conductor.MappedUriDataContext;
                    conductor.MappedUriDataContext = null;
                }
            }
        }

        /// <summary>
        /// Sets up and attaches the appBar based on the viewmodel that should have just been assigned as the 
        /// DataContext.
        /// </summary>
        /// <param name="viewModelDataContext">Expected to be the DataContext of this page, so, usually this.DataContext.</param>
        protected virtual void SetUpApplicationBar(ViewModelBase viewModelDataContext)
        {
        }

        /// <summary>
        /// Called when the viewmodel reports that it is finished.
        /// </summary>
        protected virtual void OnLeavingPage()
        {
        }

        /// <summary>
        /// Called when the the id page is being navigated to
        /// </summary>
        /// <param name="e">Event data for the event</param>
        protected override async void OnNavigatedTo(NavigationEventArgs e)
        {
            // do everything that we do usually and which constitutes a "page loading"
            base.OnNavigatedTo(e);

            if (e == null || e.NavigationMode == NavigationMode.Reset)
            {
                return;
            }

            // wait for the settings to be ready before proceeding
            await Container.Instance.InitializationManager().SettingsReady;

            this.isNavigatedTo = true;
            this.TryActivateViewModelBase();
            
            await Container.Instance.InitializationManager().GameFoundationReady;

            // if we're looking at the main page, check if we had an error when attempting to connect to the Xbox account via signin and show the error
            bool lookingAtMainPage = this.IsMainPage
                && (e.NavigationMode == NavigationMode.New || e.NavigationMode == NavigationMode.Refresh);

            try
            {
                if (!lookingAtMainPage || Container.Instance.AccountStatusManager().AccountErrorCausedNavigationToMainPage)
                {
                    if (!this.SuppressAccountErrors)
                    {
                        MainViewModel viewmodel = this.DataContext as MainViewModel;
                        Container.Instance.AccountStatusManager().CheckAndHandleAccountError(
                            this.IsMainPage, null, viewmodel != null ? (() => viewmodel.PreXboxAuth()) : (Action)null, viewmodel != null ? (() => viewmodel.AccountStatusChanged()) : (Action)null);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Called when the the page is being navigated away from
        /// </summary>
        /// <param name="e">Event data for the event</param>
        protected override void OnNavigatedFrom(NavigationEventArgs e)
        {
            base.OnNavigatedFrom(e);

            // we are navigating from page no longer consider it as navigated to
            this.isNavigatedTo = false;
            ViewModelBase viewmodel = this.DataContext as ViewModelBase;

            // deactivate the ViewModel when leaving the page
            if (viewmodel != null && viewmodel.IsActive)
            {
                viewmodel.DeActivate();

                // We should detach PropertyChanged event when the ViewModel is deactivated and the page is navigated from as well;
                // Otherwise when the ViewModel is "reused", it will be leaked
                viewmodel.PropertyChanged -= this.ViewModel_PropertyChanged;
            }

            // unload images when navigating back to avoid memory leaks
            if (e != null && e.NavigationMode == NavigationMode.Back)
            {
                var images = FindChildrenUtil.FindChildrenOfType<Image>(this);
                if (images != null)
                {
                    foreach (Image img in images)
                    {
                        if (img.Source != null)
                        {
                            ImageUtil.UnloadImage(img);
                        }
                    }
                }

                this.CleanupAppBarContainer();
            }

            if (this.ApplicationBar != null)
            {
                this.ApplicationBar.StateChanged -= this.ApplicationBar_StateChanged;
            }
        }

        /// <summary>
        /// Called when navigating away from the page
        /// </summary>
        /// <param name="e">Event data for the event</param>
        protected override void OnNavigatingFrom(NavigatingCancelEventArgs e)
        {
            base.OnNavigatingFrom(e);
        }

        /// <summary>
        /// Called immediately after the ViewmodelBase has been activated.  The app bar is NOT yet set at this point!
        /// </summary>
        protected virtual void OnViewmodelBaseActivated()
        {
        }

        /// <summary>
        /// Called whenever the viewmodel's properties change.
        /// </summary>
        /// <param name="sender">The viewmodel that caused the changes.</param>
        /// <param name="e">PropertyChangedEventArgs</param>
        protected virtual void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            ViewModelBase viewmodel = this.DataContext as ViewModelBase;

            if (e != null && viewmodel != null)
            {
                if (string.Equals(e.PropertyName, ViewModelPropertyIsFinished, StringComparison.Ordinal) && viewmodel.IsFinished)
                {
                    this.OnLeavingPage();
                }
            }
        }

        /// <summary>
        /// Checks whether the ViewModelBase hasn't yet been activated and, if so, activates it
        /// as well as attaches the app bar.
        /// </summary>
        private void TryActivateViewModelBase()
        {
            ViewModelBase viewModelDataContext = this.DataContext as ViewModelBase;

            if (viewModelDataContext != null && !viewModelDataContext.IsActive)
            {
                if (this.isNavigatedTo)
                {
                    viewModelDataContext.PropertyChanged += this.ViewModel_PropertyChanged;
                    viewModelDataContext.Activate();
                    this.OnViewmodelBaseActivated();

                    try
                    {
                        if (this.ApplicationBarContainer == null)
                        {
                            this.SetUpApplicationBar(viewModelDataContext);

                            if (this.ApplicationBarContainer != null)
                            {
                                this.ApplicationBarContainer.AppBarChangedEvent += this.ApplicationBarContainer_AppBarChangedEvent;
                                this.ApplicationBar = this.ApplicationBarContainer.CurrentAppBar;
                            }
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                }
            }

            // reattach the state handler if it has been detached during the last navigation away
            if (this.ApplicationBar != null)
            {
                this.ApplicationBar.StateChanged += this.ApplicationBar_StateChanged;
            }
        }

        private void ApplicationBarContainer_AppBarChangedEvent()
        {
            // detach from the old app bar
            if (this.ApplicationBar != null)
            {
                this.ApplicationBar.StateChanged -= this.ApplicationBar_StateChanged;
            }

            this.ApplicationBar = this.ApplicationBarContainer.CurrentAppBar;

            if (this.ApplicationBar != null)
            {
                this.ApplicationBar.StateChanged += this.ApplicationBar_StateChanged;
            }
        }

        private void ApplicationBar_StateChanged(object sender, ApplicationBarStateChangedEventArgs e)
        {
            // We reduce opacity when appbar menu is shown
            if (e != null && e.IsMenuVisible)
            {
                this.originalAppBarOpacity = this.ApplicationBar.Opacity;
                this.ApplicationBar.Opacity = PageBase.ApplicationBarDarkOpacity;
            }
            else
            {
                this.ApplicationBar.Opacity = this.originalAppBarOpacity;
            }
        }
    }
}
