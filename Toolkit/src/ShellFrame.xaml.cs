/*
 * Hosts phone pages inside a templated shell that adds a slide-in drawer, an animated app bar, a
 * utility bar, one flyout at a time, a dialog layer, an overlay layer, a busy popup and a splash
 * screen. Each layer is a named template part looked up on demand, and whether a flyout, dialog or
 * overlay is open is read from that part's Visibility. Content for the drawer, app bar, utility
 * bar and dashboard comes from the injected factories on Loaded, and the first non-zero size
 * finishes the setup. The first page's Loaded completes HasPageLoaded, and the system tray and bar
 * updates await it before they apply. The back key closes layers in a fixed order: drawer, flyout,
 * overlay, dialog, then the app bar's own escape handling.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Navigation;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Toolkit.Common;
using Container = Toolkit.Common.Container;

namespace Toolkit
{
    internal partial class ShellFrame : PhoneApplicationFrame
    {
        /// <summary>
        /// Default null; the Loaded handler sets it from the drawer factory, and OpenDrawer and
        /// CloseDrawer reach the drawer's view model through it.
        /// </summary>
        public static readonly DependencyProperty DrawerContentProperty =
            DependencyProperty.Register(
                "DrawerContent",
                typeof(object),
                typeof(ShellFrame),
                new PropertyMetadata(null));

        public static readonly DependencyProperty AppBarContentProperty =
            DependencyProperty.Register(
                "AppBarContent",
                typeof(object),
                typeof(ShellFrame),
                new PropertyMetadata(null));

        public static readonly DependencyProperty UtilityBarContentProperty =
            DependencyProperty.Register(
                "UtilityBarContent",
                typeof(object),
                typeof(ShellFrame),
                new PropertyMetadata(null));

        /// <summary>
        /// Cached on first use by ClientArea, unlike the other template parts, which are looked up
        /// again on every access.
        /// </summary>
        private Border clientArea;
        /// <summary>
        /// Set as soon as the open or close storyboard starts, not when the animation finishes.
        /// </summary>
        private bool isDrawerOpen;
        /// <summary>
        /// Holds the requested app bar state; ToggleAppBar sets it right after starting the
        /// animation.
        /// </summary>
        private bool isAppBarVisible;
        /// <summary>
        /// Id of the open flyout, or null when none is open; CloseFlyout does nothing while it is
        /// null.
        /// </summary>
        private int? currentFlyoutId;
        /// <summary>
        /// Maps flyout ids to factories; each open calls the factory again, so a new control is
        /// built every time.
        /// </summary>
        private Dictionary<int, Func<UserControl>> flyouts = new Dictionary<int, Func<UserControl>>();
        private Popup popup;
        private PopupContainer popupContainer;
        private IShellComponents shellComponents;
        /// <summary>
        /// Completed by the first page's Loaded. Tray and bar updates await it, so calls made
        /// earlier are held until then, not dropped.
        /// </summary>
        private TaskCompletionSource<bool> hasPageLoaded = new TaskCompletionSource<bool>();
        /// <summary>
        /// True while the show animation runs, so a hide animation that finishes afterward does not
        /// collapse an app bar that is being shown again.
        /// </summary>
        private bool isAppBarOpening;

        /// <summary>
        /// The handlers only run once the frame is loaded, sized or navigated, so storing
        /// shellComponents after subscribing still comes before the Loaded handler reads it.
        /// </summary>
        public ShellFrame(IShellComponents shellComponents)
        {
            this.InitializeComponent();
            this.SizeChanged += this.ShellFrame_SizeChanged;
            this.Navigated += this.ShellFrame_Navigated;
            this.Loaded += this.ShellFrame_Loaded;
            this.shellComponents = shellComponents;
        }

        /// <summary>
        /// Raised when the first page has loaded; a handler sets Cancel to keep the splash screen
        /// showing.
        /// </summary>
        public event EventHandler<CancelEventArgs> DismissingSplashScreen;

        /// <summary>
        /// Raised once the visual tree has its first size, after the dashboard has been added.
        /// </summary>
        public event EventHandler ReadyToShowDialogs;

        public object DrawerContent
        {
            get { return this.GetValue(DrawerContentProperty); }
            set { this.SetValue(DrawerContentProperty, value); }
        }

        public object AppBarContent
        {
            get
            {
                return this.GetValue(AppBarContentProperty);
            }

            set
            {
                this.SetValue(AppBarContentProperty, value);
            }
        }

        public object UtilityBarContent
        {
            get
            {
                return this.GetValue(UtilityBarContentProperty);
            }

            set
            {
                this.SetValue(UtilityBarContentProperty, value);
            }
        }

        /// <summary>
        /// Read only in OnVisualTreeReady, so it must be set before the frame's first size change
        /// to have any effect.
        /// </summary>
        public object DashboardContent { get; set; }

        public bool ShowDashboardOnLaunch { get; set; }

        /// <summary>
        /// The setter calls ToggleAppBar only when the value changes, so assigning the current
        /// value does not replay an animation.
        /// </summary>
        public bool IsAppBarVisible
        {
            get
            {
                return this.isAppBarVisible;
            }

            set
            {
                if (this.isAppBarVisible != value)
                {
                    this.ToggleAppBar(value);
                }
            }
        }

        /// <summary>
        /// Reads the template part's visibility, not currentFlyoutId.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get
            {
                return this.FlyoutElement.Visibility == Visibility.Visible;
            }
        }

        public bool IsDrawerOpen
        {
            get
            {
                return this.isDrawerOpen;
            }
        }

        /// <summary>
        /// The drawer and the splash screen do not count as obscuring the page.
        /// </summary>
        public bool IsPageObscured
        {
            get { return this.IsFlyoutOpen || this.IsDialogOpen || this.IsOverlayOpen; }
        }

        public IApplicationPage CurrentPage
        {
            get { return this.Content as IApplicationPage; }
        }

        /// <summary>
        /// Callers can await this task to wait until the first page has loaded.
        /// </summary>
        public TaskCompletionSource<bool> HasPageLoaded { get { return this.hasPageLoaded; } }

        private Border ClientArea
        {
            get
            {
                if (this.clientArea == null)
                {
                    this.clientArea = this.GetTemplateChild<Border>("ClientArea");
                }

                return this.clientArea;
            }
        }

        private Grid LayoutGrid
        {
            get
            {
                return this.GetTemplateChild<Grid>("LayoutGrid");
            }
        }

        private ContentControl DrawerElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("DrawerElement");
            }
        }

        private Grid ContentElementContainer
        {
            get
            {
                return this.GetTemplateChild<Grid>("ContentElementContainer");
            }
        }

        private ContentControl ContentElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("ContentElement");
            }
        }

        private ContentControl FlyoutElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("FlyoutElement");
            }
        }

        private Grid FlyoutGrid
        {
            get
            {
                return this.GetTemplateChild<Grid>("FlyoutGrid");
            }
        }

        private Grid FlyoutSpacer
        {
            get
            {
                return this.GetTemplateChild<Grid>("FlyoutSpacer");
            }
        }

        private ContentControl DialogElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("DialogElement");
            }
        }

        private Grid UtilityBar
        {
            get
            {
                return this.GetTemplateChild<Grid>("UtilityBar");
            }
        }

        private ContentControl AppBarElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("AppBarElement");
            }
        }

        /// <summary>
        /// Uses the app bar content's ReservedHeight, or 0 when the content is not an IAppBar. The
        /// value is the hidden offset of the app bar, the content's bottom margin and the flyout
        /// spacer height.
        /// </summary>
        private double AppBarHeight
        {
            get
            {
                var appBar = this.AppBarElement.Content as IAppBar;
                if (appBar != null)
                {
                    return appBar.ReservedHeight;
                }

                return 0.0;
            }
        }

        private ContentControl OverlayElement
        {
            get
            {
                return this.GetTemplateChild<ContentControl>("OverlayElement");
            }
        }

        private Grid Blocker
        {
            get
            {
                return this.GetTemplateChild<Grid>("Blocker");
            }
        }

        private Grid SplashScreenVisuals
        {
            get
            {
                return this.GetTemplateChild<Grid>("SplashScreenVisuals");
            }
        }

        private bool IsDialogOpen
        {
            get { return this.DialogElement.Visibility == Visibility.Visible; }
        }

        private bool IsOverlayOpen
        {
            get { return this.OverlayElement.Visibility == Visibility.Visible; }
        }

        private bool IsSplashScreenOpen
        {
            get { return this.SplashScreenVisuals.Visibility == Visibility.Visible; }
        }

        /// <summary>
        /// Closes the drawer and hides the splash screen. Any dialog already shown is replaced
        /// without its view model being closed.
        /// </summary>
        public void ShowDialog(FrameworkElement dialogControl)
        {
            if (dialogControl == null)
            {
                throw new ArgumentNullException("dialogControl");
            }

            this.CloseDrawer();

            this.DialogElement.Content = dialogControl;
            this.DialogElement.Visibility = Visibility.Visible;

            this.HideSplashScreen();
            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Closes the dialog's view model before removing its content; the tray is updated even
        /// when no dialog was open.
        /// </summary>
        public void CloseDialog()
        {
            if (this.DialogElement.Content != null)
            {
                var viewModel = this.GetDialogViewModel();
                if (viewModel != null)
                {
                    viewModel.Close();
                }

                this.DialogElement.Content = null;
                this.DialogElement.Visibility = Visibility.Collapsed;
            }

            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Same flow as ShowDialog, but on the overlay layer, which the tray logic and the back key
        /// check before the dialog.
        /// </summary>
        public void ShowOverlay(FrameworkElement overlayControl)
        {
            if (overlayControl == null)
            {
                throw new ArgumentNullException("overlayControl");
            }

            this.CloseDrawer();

            this.OverlayElement.Content = overlayControl;
            this.OverlayElement.Visibility = Visibility.Visible;

            this.HideSplashScreen();
            this.UpdateSystemTrayVisiblity();
        }

        public void CloseOverlay()
        { 
            if (this.OverlayElement != null)
            {
                var viewModel = GetViewModel(this.OverlayElement);
                if (viewModel != null)
                {
                    viewModel.Close();
                }

                this.OverlayElement.Content = null;
                this.OverlayElement.Visibility = Visibility.Collapsed;
            }

            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Throws for an id that was never registered, even though such an id could not be open.
        /// </summary>
        public bool IsFlyoutActive(int id)
        {
            if (!this.flyouts.ContainsKey(id))
            {
                throw new ArgumentException("unregistered flyout id", "id");
            }

            if (this.currentFlyoutId != null && this.currentFlyoutId.HasValue && this.currentFlyoutId.Value == id)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same id closes the flyout; a different id closes the current one first, so at most one
        /// flyout is open.
        /// </summary>
        public void ToggleFlyout(int id, ViewModelBase dataContext)
        {
            if (!this.flyouts.ContainsKey(id))
            {
                throw new ArgumentException("unregistered flyout id", "id");
            }

            if (this.currentFlyoutId != null && this.currentFlyoutId.HasValue && this.currentFlyoutId.Value == id)
            {
                this.CloseFlyout();
            }
            else
            {
                this.CloseFlyout();
                this.OpenFlyout(id, dataContext);
            }
        }
        
        /// <summary>
        /// Deactivates the flyout's data context and drops its content, so the next open builds a
        /// new control from the factory.
        /// </summary>
        public void CloseFlyout()
        {
            if (!this.currentFlyoutId.HasValue)
            { 
                return;
            }

            var viewModel = this.FlyoutElement.DataContext as ViewModelBase;
            if (viewModel != null)
            {
                viewModel.DeActivate();
            }

            this.FlyoutElement.Visibility = Visibility.Collapsed;
            this.FlyoutElement.Content = null;

            this.currentFlyoutId = null;

            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Registering an id that already exists replaces its factory.
        /// </summary>
        public void RegisterFlyout(int id, Func<UserControl> flyoutFactory)
        {
            if (flyoutFactory == null)
            {
                throw new ArgumentNullException("flyoutFactory");
            }

            this.flyouts[id] = flyoutFactory;
        }

        /// <summary>
        /// An open flyout stays open; afterwards IsFlyoutActive and ToggleFlyout throw for this id.
        /// </summary>
        public void UnregisterFlyout(int id)
        {
            this.flyouts.Remove(id);
        }

        /// <summary>
        /// With a null factory nothing happens, even when turning off. Turning on is ignored while
        /// a dialog or overlay is open.
        /// </summary>
        public void ToggleBusyNavigation(Func<FrameworkElement> busyNavigationControlFactory, bool on)
        {
            if (busyNavigationControlFactory != null)
            {
                // do not override immobilization screen
                if (on && (this.IsDialogOpen || this.IsOverlayOpen))
                {
                    return;
                }

                if (on)
                {
                    this.OpenPopup(busyNavigationControlFactory.Invoke());
                }
                else
                {
                    this.ClosePopup();
                }
            }
        }

        /// <summary>
        /// Only this method and HideSplashScreen change the splash visibility; the tray is hidden
        /// while the splash is visible.
        /// </summary>
        internal void ShowSplashScreen()
        {
            this.SplashScreenVisuals.Visibility = Visibility.Visible;

            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Hides without raising DismissingSplashScreen; that check only happens in Page_Loaded.
        /// ShowDialog and ShowOverlay also call this.
        /// </summary>
        internal void HideSplashScreen()
        {
            this.SplashScreenVisuals.Visibility = Visibility.Collapsed;

            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Looks for an IDialogViewModel on the DataContext of the hosted UserControl; content that
        /// is not a UserControl gives null.
        /// </summary>
        private static IDialogViewModel GetViewModel(ContentControl contentHost)
        {
            if (contentHost != null && contentHost.Content != null)
            {
                var childControl = contentHost.Content as UserControl;
                if (childControl != null)
                {
                    return childControl.DataContext as IDialogViewModel;
                }
            }

            return null;
        }

        private static IDialogViewModel GetViewModel(FlyoutHost flyoutHost)
        {
            if (flyoutHost != null)
            {
                return flyoutHost.DataContext as IDialogViewModel;
            }

            return null;
        }

        /// <summary>
        /// Null means the host has no preference, and UpdateSystemTrayVisiblity moves on to the
        /// next layer.
        /// </summary>
        private static bool? GetSystemTrayVisiblity(ContentControl contentHost)
        {
            bool? result = null;

            var viewModel = GetViewModel(contentHost);
            if (viewModel != null)
            {
                result = viewModel.IsSystemTrayVisible;
            }

            return result;
        }

        /// <summary>
        /// Each factory is optional; a missing one leaves that content null, and no dashboard is
        /// added later.
        /// </summary>
        private void ShellFrame_Loaded(object sender, RoutedEventArgs e)
        {
            this.AppBarContent = this.shellComponents.AppBarFactory != null ? this.shellComponents.AppBarFactory() : null;
            this.DrawerContent = this.shellComponents.DrawerFactory != null ? this.shellComponents.DrawerFactory() : null;
            this.UtilityBarContent = this.shellComponents.UtilityBarFactory != null ? this.shellComponents.UtilityBarFactory() : null;
            this.DashboardContent = this.shellComponents.DashboardFactory != null ? this.shellComponents.DashboardFactory() : null;
            this.ShowDashboardOnLaunch = this.shellComponents.ShowDashboardOnLaunch;
        }
        /// <summary>
        /// A previous size of 0 by 0 marks the first layout pass, when the template parts exist and
        /// have sizes to read.
        /// </summary>
        private void ShellFrame_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (e.PreviousSize.Width == 0.0 && e.PreviousSize.Height == 0.0)
            {
                this.OnVisualTreeReady();
            }
        }

        /// <summary>
        /// Hooks the back key and starts the app bar pushed down by its own height, hidden below
        /// the frame. For example, ReservedHeight 72 gives TranslateY 72, and ShowAppBarStoryboard
        /// animates it to 0.
        /// </summary>
        private void OnVisualTreeReady()
        {
            this.BackKeyPress += this.ShellFrame_BackKeyPress;
            var appBarRenderTransform = this.AppBarElement.RenderTransform as CompositeTransform;
            if (appBarRenderTransform != null)
            {
                appBarRenderTransform.TranslateY = this.AppBarHeight;
            }

            // Overriding the language used to measure and display text.  For JA, we have to specify full because otherwise it uses the SKU language which may be different
            if (string.Equals(Thread.CurrentThread.CurrentUICulture.Name, "ja", StringComparison.OrdinalIgnoreCase) || string.Equals(Thread.CurrentThread.CurrentUICulture.Name, "ja-jp", StringComparison.OrdinalIgnoreCase))
            {
                this.ContentElement.Language = XmlLanguage.GetLanguage(@"ja-jp");
            }

            if (this.DashboardContent != null)
            {
                // The top margin equals the utility bar's height, so the dashboard starts below
                // the bar.
                var dashboard = new Dashboard { DashboardContent = this.DashboardContent, Margin = new Thickness(0.0, this.UtilityBar.ActualHeight, 0.0, 0.0) };
                this.LayoutGrid.Children.Add(dashboard);
                if (this.ShowDashboardOnLaunch)
                {
                    dashboard.ToggleContent();
                }
            }

            if (this.ReadyToShowDialogs != null)
            {
                this.ReadyToShowDialogs(this, EventArgs.Empty);
            }

            // Bar visibility is applied only after the first page has loaded, because the refresh
            // awaits HasPageLoaded.
            this.RefreshAppAndUtilityBarVisiblity(CurrentPage);
        }

        /// <summary>
        /// Runs for the first navigation only. It unsubscribes itself, watches that page's Loaded,
        /// and sends later navigations to OnPageNavigated.
        /// </summary>
        private void ShellFrame_Navigated(object sender, NavigationEventArgs e)
        {
            this.Navigated -= ShellFrame_Navigated;

            var page = e.Content as PhoneApplicationPage;
            if (page != null)
            {
                page.Loaded += Page_Loaded;
            }

            this.Navigated += OnPageNavigated;
        }

        /// <summary>
        /// TrySetResult makes repeated completion harmless. The handler unsubscribes itself, so the
        /// splash check runs once for the first page.
        /// </summary>
        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            this.hasPageLoaded.TrySetResult(true);

            var loadedPage = sender as PhoneApplicationPage;
            if (loadedPage != null)
            {
                loadedPage.Loaded -= Page_Loaded;

                // Only dismiss after page has loaded
                if (this.CanDismissSplashScreen())
                {
                    this.HideSplashScreen();
                }
            }
        }

        /// <summary>
        /// Every handler receives the same CancelEventArgs, so the Cancel value left by the last
        /// handler decides; with no handlers the splash is dismissed.
        /// </summary>
        private bool CanDismissSplashScreen()
        {
            if (this.DismissingSplashScreen != null)
            {
                var cancelEventArgs = new CancelEventArgs();
                this.DismissingSplashScreen(this, cancelEventArgs);
                if (cancelEventArgs.Cancel)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Content that is not an IApplicationPage gives null, which shows both bars.
        /// </summary>
        private void OnPageNavigated(object sender, NavigationEventArgs e)
        {
            var page = e.Content as IApplicationPage;

            this.RefreshAppAndUtilityBarVisiblity(page);
            this.UpdateSystemTrayVisiblity();
        }

        /// <summary>
        /// Closes any flyout before toggling the drawer, so the two are never open together from
        /// this button.
        /// </summary>
        private void UtilityBarButton_Clicked(object sender, RoutedEventArgs e)
        {
            this.CloseFlyout();

            this.ToggleDrawer();
        }

        /// <summary>
        /// The Blocker is visible only while the drawer is open, so touching it outside the drawer
        /// closes the drawer.
        /// </summary>
        private void Blocker_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            this.CloseDrawer();
        }

        /// <summary>
        /// Acts only when the manipulation was handled and the drawer is open; the close is queued
        /// on the dispatcher, so it runs after this handler returns.
        /// </summary>
        private void DrawerElement_ManipulationCompleted(object sender, ManipulationCompletedEventArgs e)
        {
            if (e.Handled && this.isDrawerOpen)
            {
                this.Dispatcher.BeginInvoke(() =>
                {
                    this.CloseDrawer();
                });
            }
        }

        /// <summary>
        /// Manipulations already handled by a child of the utility bar leave the flyout open.
        /// </summary>
        private void UtilityBar_ManipulationStarted(object sender, ManipulationStartedEventArgs e)
        {
            if (!e.Handled)
            {
                this.CloseFlyout();
            }
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "sender", Justification = "Unused parameters are part of the event handler signature.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "eventArgs", Justification = "Unused parameters are part of the event handler signature.")]
        private void AppBarStoryboard_Completed(object sender, object eventArgs)
        {
            if (this.isAppBarVisible)
            {
                if (this.AppBarElement != null)
                {
                    this.ContentElement.Margin = new Thickness(0.0, 0.0, 0.0, this.AppBarHeight);
                }
            }
            else
            {
                this.ContentElement.Margin = new Thickness(0.0);
            }
        }

        /// <summary>
        /// Must run on the UI thread and waits for the first page load. Precedence is splash
        /// (always false), then overlay, then dialog, then flyout, then the page. For example, with
        /// a dialog open whose view model says true, the tray shows unless an overlay gives a value
        /// or the splash is open.
        /// </summary>
        private async void UpdateSystemTrayVisiblity()
        {
            var manager = ContainerExtensions.ThreadManager(Container.Instance);
            manager.UIThread.AssertIsCurrentThread();

            await this.hasPageLoaded.Task;

            var result = default(bool?);

            if (this.IsSplashScreenOpen)
            {
                result = false;
            }

            if (this.IsOverlayOpen && !result.HasValue)
            {
                result = ShellFrame.GetSystemTrayVisiblity(this.OverlayElement);
            }

            if (this.IsDialogOpen && !result.HasValue)
            {
                result = ShellFrame.GetSystemTrayVisiblity(this.DialogElement);
            }

            if (this.IsFlyoutOpen && !result.HasValue) 
            {
                result = GetSystemTrayVisiblity(this.DialogElement);
                var viewModel = GetViewModel(this.FlyoutElement);
                if (viewModel != null)
                {
                    result = viewModel.IsSystemTrayVisible;
                }
            }

            if (!result.HasValue)
            {
                // Content that does not implement IApplicationPage gives no value, so nothing is
                // applied.
                if (this.CurrentPage == null)
                {
                    return;
                }

                result = this.CurrentPage.IsSystemTrayVisible;
            }

            // Applied only when the current page is a PhoneApplicationPage.
            var page = this.CurrentPage as PhoneApplicationPage;
            if (page != null)
            {
                SystemTray.SetIsVisible(page, result.Value);
            }
        }

        /// <summary>
        /// Show activates the view model and makes the bar visible before sliding it to 0. Hide
        /// deactivates the view model, slides the bar down by AppBarHeight, and then collapses it
        /// unless a show started in the meantime.
        /// </summary>
        private void ToggleAppBar(bool show)
        {
            var viewModel = this.AppBarElement.DataContext as ViewModelBase;
            if (show)
            {
                if (viewModel != null)
                {
                    viewModel.Activate();
                }

                this.AppBarElement.Visibility = Visibility.Visible;
                this.isAppBarOpening = true;
                this.AnimateTo("ShowAppBarStoryboard", 0.0, () => { this.isAppBarOpening = false; });

                this.isAppBarVisible = true;
            }
            else
            {
                if (viewModel != null)
                {
                    viewModel.DeActivate();
                }

                this.AnimateTo("HideAppBarStoryboard", this.AppBarHeight, () =>
                {
                    if (!this.isAppBarOpening)
                    {
                        this.AppBarElement.Visibility = Visibility.Collapsed;
                    }
                });

                this.isAppBarVisible = false;
            }
        }

        /// <summary>
        /// Sets To on the storyboard's first child when it is a DoubleAnimation. The completion
        /// handler removes itself, so handlers do not pile up across calls. If the storyboard is
        /// missing or its first child is another type, nothing runs, including postAnimationAction.
        /// </summary>
        private void AnimateTo(string storyBoard, double to, Action postAnimationAction)
        {
            var storyboard = this.GetTemplateResource<Storyboard>(storyBoard);
            if (storyboard != null && storyboard.Children.Count > 0)
            {
                var doubleAnimation = storyboard.Children[0] as DoubleAnimation;
                if (doubleAnimation != null)
                {
                    doubleAnimation.To = to;
                    EventHandler storyboardCompletionHandler = null;
                    storyboardCompletionHandler = (sender, e) =>
                    {
                        storyboard.Completed -= storyboardCompletionHandler;
                        if (postAnimationAction != null)
                        {
                            postAnimationAction();
                        }
                    };

                    storyboard.Completed += storyboardCompletionHandler;
                    storyboard.Begin();
                }
            }
        }

        private void ToggleDrawer()
        {
            if (this.isDrawerOpen)
            {
                this.CloseDrawer();
            }
            else
            {
                this.OpenDrawer();
            }
        }

        /// <summary>
        /// The Blocker is made visible so that touches outside the drawer reach
        /// Blocker_ManipulationStarted and close it.
        /// </summary>
        private void OpenDrawer()
        {
            this.Blocker.Visibility = Visibility.Visible;
            this.GetTemplateResource<Storyboard>("OpenDrawerStoryboard").Begin();
            this.isDrawerOpen = true;

            var drawerContent = this.DrawerContent as FrameworkElement;
            if (drawerContent != null)
            {
                var viewModelBase = drawerContent.DataContext as ViewModelBase;
                if (viewModelBase != null)
                {
                    viewModelBase.Activate();
                }
            }
        }

        /// <summary>
        /// Runs in full even when the drawer is already closed: it deactivates the view model and
        /// starts the close storyboard again. ShowDialog, ShowOverlay and OpenFlyout rely on it.
        /// </summary>
        private void CloseDrawer()
        {
            var drawerContent = this.DrawerContent as FrameworkElement;
            if (drawerContent != null)
            {
                var viewModelBase = drawerContent.DataContext as ViewModelBase;
                if (viewModelBase != null)
                {
                    viewModelBase.DeActivate();
                }
            }

            this.Blocker.Visibility = Visibility.Collapsed;
            this.GetTemplateResource<Storyboard>("CloseDrawerStoryboard").Begin();
            this.isDrawerOpen = false;
        }

        /// <summary>
        /// The spacer takes the app bar's height first; the data context is activated and assigned
        /// before the factory builds the content.
        /// </summary>
        private void OpenFlyout(int id, ViewModelBase dataContext)
        {
            this.CloseDrawer();

            this.UpdateFlyoutSpacer();

            if (dataContext != null)
            {
                dataContext.Activate();
            }

            this.FlyoutElement.DataContext = dataContext;
            this.FlyoutElement.Content = this.flyouts[id]();
            this.FlyoutElement.Visibility = Visibility.Visible;
            this.currentFlyoutId = id;

            this.UpdateSystemTrayVisiblity();
        }

        private IDialogViewModel GetDialogViewModel()
        {
            return ShellFrame.GetViewModel(this.DialogElement);
        }

        private void UpdateFlyoutSpacer()
        {
            this.FlyoutSpacer.Height = this.AppBarHeight;
        }

        /// <summary>
        /// Each step acts only if no earlier step set Cancel. An overlay or dialog closes only when
        /// its view model is missing or CanClose is true. Last, the app bar's TryHandleEscape
        /// result becomes Cancel.
        /// </summary>
        private void ShellFrame_BackKeyPress(object sender, CancelEventArgs e)
        {
            if (this.isDrawerOpen)
            {
                this.CloseDrawer();

                e.Cancel = true;
            }
            else if (this.IsFlyoutOpen)
            {
                this.CloseFlyout();
                e.Cancel = true;
            }
            else if (!e.Cancel && this.IsOverlayOpen)
            {
                var viewModel = GetViewModel(this.OverlayElement);
                if (viewModel == null || viewModel.CanClose)
                {
                    this.CloseOverlay();
                    e.Cancel = true;
                }
            }

            if (!e.Cancel && this.IsDialogOpen)
            {
                var viewModel = this.GetDialogViewModel();
                if (viewModel == null || viewModel.CanClose)
                {
                    this.CloseDialog();
                    e.Cancel = true;
                }
            }

            if (!e.Cancel && this.IsAppBarVisible)
            {
                var appBar = this.AppBarElement.Content as IAppBar;
                if (appBar != null)
                {
                    e.Cancel = appBar.TryHandleEscape();
                }
            }
        }

        /// <summary>
        /// Returns null when the part is missing or of another type.
        /// </summary>
        private T GetTemplateChild<T>(string childName) where T : FrameworkElement
        {
            return this.GetTemplateChild(childName) as T;
        }

        /// <summary>
        /// Storyboards are read from the resources of the ClientArea template part.
        /// </summary>
        private T GetTemplateResource<T>(string resourceName) where T : DependencyObject
        {
            return this.ClientArea.Resources[resourceName] as T;
        }

        /// <summary>
        /// Reuses one Popup but creates a new PopupContainer on each call, sized to the frame and
        /// set below the utility bar.
        /// </summary>
        private void OpenPopup(FrameworkElement popupContent)
        {
            if (this.popup == null)
            {
                this.popup = new Popup();
            }

            this.popupContainer = new PopupContainer { Width = this.ActualWidth, Height = this.ActualHeight, Margin = new Thickness(0, this.UtilityBar.ActualHeight, 0, 0) };
            this.popupContainer.Show(popupContent, false);

            this.popup.Child = this.popupContainer;
            this.popup.IsOpen = true;
        }

        /// <summary>
        /// Closes the popup and clears the last container; both steps are skipped when they were
        /// never created.
        /// </summary>
        private void ClosePopup()
        {
            if (this.popup != null)
            {
                this.popup.IsOpen = false;
            }

            if (this.popupContainer != null)
            {
                this.popupContainer.ClearContent();
            }
        }

        /// <summary>
        /// Waits for the first page load on the UI thread. A null page shows both bars; otherwise
        /// the page's flags decide.
        /// </summary>
        private async void RefreshAppAndUtilityBarVisiblity(IApplicationPage page)
        {
            var manager = ContainerExtensions.ThreadManager(Container.Instance);
            manager.UIThread.AssertIsCurrentThread();

            await this.hasPageLoaded.Task;

            if (page != null)
            {
                this.IsAppBarVisible = page.IsAppBarVisible;
                this.UtilityBar.Visibility = page.IsUtilityBarVisible ? Visibility.Visible : Visibility.Collapsed;
            }
            else
            {
                this.IsAppBarVisible = true;
                this.UtilityBar.Visibility = Visibility.Visible;
            }
        }
    }
}
