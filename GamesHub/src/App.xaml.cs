using System;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Navigation;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;
using GamesHub.Shell;
using Microsoft.Phone.Controls;
using Microsoft.Phone.Shell;
using Toolkit;
using Toolkit.Common;
using Windows.Phone.ApplicationModel;
using ActivatedEventArgs = Microsoft.Phone.Shell.ActivatedEventArgs;

namespace GamesHub
{
    /// <summary>
    /// Provides application-specific behavior to supplement the default Application class.
    /// </summary>
    public sealed partial class App : Application, IApplication, IAppInfo
    {
        private const string ComponentName = "App";
        private const string XCEAppLaunchString = "Launch";
        private const string XCEAppActivatedString = "Activated";

        private const double SystemTrayOpacity = 0;

        private bool phoneApplicationInitialized;

        private BootStrapper bootStrapper;

        /// <summary>
        /// Constructor for the Application object.
        /// </summary>
        public App()
        {
            // Global handler for uncaught exceptions.
            UnhandledException += Application_UnhandledException;

            // Standard Silverlight initialization
            InitializeComponent();

            // Phone-specific initialization
            InitializePhoneApplication();

            // Runs after InitializePhoneApplication because it writes to RootFrame, which the
            // bootstrapper creates. Swapping the two calls would dereference a null frame.
            InitializeLanguage();

            // Get the application version from the assembly
            Version assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;
            // Only assigned when a version is available. Otherwise VersionText stays null.
            if (assemblyVersion != null)
            {
                this.VersionText = assemblyVersion.ToString();
            }

            // Show graphics profiling information while debugging.
            if (Debugger.IsAttached)
            {
                // Display the current frame rate counters.
                Application.Current.Host.Settings.EnableFrameRateCounter = true;

                // Prevent the screen from turning off while under the debugger by disabling
                // the application's idle detection.
                // Caution:- Use this under debug mode only. Application that disables user idle detection will continue to run
                // and consume battery power when the user is not using the phone.
                PhoneApplicationService.Current.UserIdleDetectionMode = IdleDetectionMode.Disabled;
            }
        }

        public event EventHandler<ActivationCommandArgs> ActivationCommand;

        /// <summary>
        /// Gets the root application frame.
        /// </summary>
        public static PhoneApplicationFrame RootFrame { get; private set; }

        PhoneApplicationFrame IApplication.RootFrame
        {
            get
            {
                return RootFrame;
            }

            set
            {
                // Writes the static property, so the interface and App.RootFrame always refer to
                // the same frame.
                RootFrame = value;
            }
        }

        public bool InKidsCorner
        {
            get
            {
                // True only when the phone runs the app in the Alternate profile mode.
                return ApplicationProfile.Modes == ApplicationProfileModes.Alternate;
            }
        }

        public string VersionText { get; private set; }

        public void ExitApplication()
        {
            Application.Current.Terminate();
        }

        private static void ReportAppLaunchEvent(string launchType)
        {
            // The user is set before the launch is reported, so the event is recorded under the
            // current gamer tag.
            XCESetUser();

            Container.Instance.GamesHubXCEProvider().ReportAppLaunch(launchType, XCEReporter.DeviceType);
        }

        private static void XCESetUser()
        {
            XboxLiveGamer gamer = Container.Instance.CurrentGamer().Gamer;
            // With no signed-in gamer, null is passed on to GetUserGamerTagString.
            string gamerTag = gamer != null ? gamer.GamerTag : null;

            string gamerTagStr = XCEReporter.GetUserGamerTagString(gamerTag);

            Container.Instance.GamesHubXCEProvider().SetUser(gamerTagStr);
        }

        private void Application_Launching(object sender, LaunchingEventArgs e)
        {
            // Launching fires only on a fresh start. Activated repeats the same initialization for
            // resumes.
            IInitializationManager initializationManager = Container.Instance.InitializationManager();
            initializationManager.InitializeSystems();
        }

        private void Application_Activated(object sender, ActivatedEventArgs e)
        {
            IInitializationManager initializationManager = Container.Instance.InitializationManager();
            initializationManager.InitializeSystems();

            // A preserved instance resumes with its in-memory collection, which is marked stale so
            // it is reloaded.
            if (e.IsApplicationInstancePreserved)
            {
                Container.Instance.ModelManagerService().CollectionItemManager.InvalidateCollection();
            }
        }

        private void Application_Deactivated(object sender, DeactivatedEventArgs e)
        {
        }

        private void Application_Closing(object sender, ClosingEventArgs e)
        {
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "No exception can escape this, it will crash the app")]
        private void RootFrame_NavigationFailed(object sender, NavigationFailedEventArgs e)
        {
            // Marked handled so the failure does not also surface as an unhandled exception.
            e.Handled = true;
            // Flushing may itself throw. Anything escaping this handler would end the app, so the
            // error is swallowed.
            try
            {
                TraceService.FlushBuffer();
            }
            catch (Exception)
            {
                
            }
            
            if (Debugger.IsAttached)
            {
                // A navigation has failed; break into the debugger
                Debugger.Break();
            }
        }

        private void Application_UnhandledException(object sender, ApplicationUnhandledExceptionEventArgs e)
        {
            // Logged and flushed before the debugger check so the trace is written even when the
            // process then terminates. Handled is not set, so the crash still proceeds.
            TraceService.LogUnhandledException(ComponentName, e.ExceptionObject);

            TraceService.FlushBuffer();

            if (Debugger.IsAttached)
            {
                // An unhandled exception has occurred; break into the debugger
                Debugger.Break();
            }
        }

        #region Phone application initialization

        private void InitializePhoneApplication()
        {
            // Guards against a second run, which would attach every Navigated handler twice.
            if (phoneApplicationInitialized)
            {
                return;
            }

            bootStrapper = new BootStrapper();
            // BootStrap must leave RootFrame assigned, since every following line subscribes to
            // it.
            bootStrapper.BootStrap(this);

            // Handle navigation failures
            RootFrame.Navigated += CompleteInitializePhoneApplication;
            RootFrame.NavigationFailed += RootFrame_NavigationFailed;

            // Handle reset requests for clearing the backstack
            RootFrame.Navigated += CheckForResetNavigation;

            // Handle network activity changed
            RootFrame.Navigated += this.AddNetworkStatusIndicator;
            // Set here, before the first navigation, so the launch URI already passes through the
            // mapper.
            RootFrame.UriMapper = new GamesHub.Shell.UriMapper();
            phoneApplicationInitialized = true;
        }

        private void OnActivationCommand(object sender, ActivationCommandArgs e)
        {
            if (this.ActivationCommand != null)
            {
                // Re-raised with the app as sender, not the original sender.
                this.ActivationCommand(this, e);
            }
        }

        // Do not add any additional code to this method
        private void CompleteInitializePhoneApplication(object sender, NavigationEventArgs e)
        {
            // Set the root visual to allow the application to render
            if (RootVisual != RootFrame)
            {
                // The frame becomes the root visual only after the first navigation completes, so
                // nothing renders before a page is ready.
                RootVisual = RootFrame;
            }

            // Remove this handler since it is no longer needed
            RootFrame.Navigated -= CompleteInitializePhoneApplication;
        }

        private void CheckForResetNavigation(object sender, NavigationEventArgs e)
        {
            // If the app has received a 'reset' navigation, then we need to check
            // on the next navigation to see if the page stack should be reset
            if (e.NavigationMode == NavigationMode.Reset)
            {
                // The stack is not cleared on the reset itself. The next navigation decides, and
                // this handler only arms that check.
                RootFrame.Navigated += ClearBackStackAfterReset;
            }
        }

        private void ClearBackStackAfterReset(object sender, NavigationEventArgs e)
        {
            // Unregister the event so it doesn't get called again
            RootFrame.Navigated -= ClearBackStackAfterReset;

            // Only clear the stack for 'new' (forward) and 'refresh' navigations
            if (e.NavigationMode != NavigationMode.New && e.NavigationMode != NavigationMode.Refresh)
            {
                return;
            }

            // For UI consistency, clear the entire page stack
            while (RootFrame.RemoveBackEntry() != null)
            {
            }
        }

        private static Color systemTrayForegroundColor = Color.FromArgb(255, 254, 254, 254);

        private void AddNetworkStatusIndicator(object sender, NavigationEventArgs e)
        {
            if (e != null)
            {
                if (e.Content != null)
                {
                    // It's a page
                    var page = e.Content as PhoneApplicationPage;
                    SystemTray.SetForegroundColor(page, systemTrayForegroundColor);
                    // Every page gets the same shared ProgressIndicator, so network activity shows
                    // on whichever page is current.
                    SystemTray.SetProgressIndicator(page, Container.Instance.NetworkStatusIndicator().ProgressIndicator);
                    SystemTray.SetIsVisible(page, true);
                    // Opacity 0 keeps the tray visible but transparent, so the page lays out
                    // underneath it.
                    SystemTray.SetOpacity(page, SystemTrayOpacity);
                }
            }
        }
        #endregion

        // Initialize the app's font and flow direction as defined in its localized resource strings.
        //
        // To ensure that the font of your application is aligned with its supported languages and that the
        // FlowDirection for each of those languages follows its traditional direction, ResourceLanguage
        // and ResourceFlowDirection should be initialized in each resx file to match these values with that
        // file's culture. For example:
        //
        // AppResources.es-ES.resx
        //    ResourceLanguage's value should be "es-ES"
        //    ResourceFlowDirection's value should be "LeftToRight"
        //
        // AppResources.ar-SA.resx
        //     ResourceLanguage's value should be "ar-SA"
        //     ResourceFlowDirection's value should be "RightToLeft"
        //
        // For more info on localizing Windows Phone apps see http://go.microsoft.com/fwlink/?LinkId=262072.
        //
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "generated code")]
        private void InitializeLanguage()
        {
            try
            {
                // Set the font to match the display language defined by the
                // ResourceLanguage resource string for each supported language.
                //
                // Fall back to the font of the neutral language if the Display
                // language of the phone is not supported.
                //
                // If a compiler error is hit then ResourceLanguage is missing from
                // the resource file.
                RootFrame.Language = XmlLanguage.GetLanguage(GamesHub.Resource.Resource.ResourceLanguage);

                // Set the FlowDirection of all elements under the root frame based
                // on the ResourceFlowDirection resource string for each
                // supported language.
                //
                // If a compiler error is hit then ResourceFlowDirection is missing from
                // the resource file.
                FlowDirection flow = (FlowDirection)Enum.Parse(typeof(FlowDirection), GamesHub.Resource.Resource.ResourceFlowDirection);
                RootFrame.FlowDirection = flow;
            }
            catch
            {
                if (Debugger.IsAttached)
                {
                    Debugger.Break();
                }

                // Rethrown so a missing or invalid language resource fails startup instead of
                // leaving a mislocalized UI.
                throw;
            }
        }
    }
}
