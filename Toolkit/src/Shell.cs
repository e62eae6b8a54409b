using System;
using Toolkit.Common;
using System.Windows.Controls;
using System.Threading.Tasks;
using Microsoft.Phone.Controls;
using System.ComponentModel;
using System.Windows;
using Microsoft.Phone.Shell;

namespace Toolkit
{
    /// <summary>
    /// Represents the global shell object which is available statically throughout the application.
    /// <para/>
    /// Also provides helper infrastructure for the application frame, including hooks to commonly need events.
    /// </summary>
    public class Shell : IShell, IShellInternal
    {
        /// <summary>
        /// Gets the indication representing if the shell is available, for example to show dialogs.
        /// </summary>
        bool isReady;
        IShellComponents shellComponents;
        ShellFrame shellFrame;
        NotifyPropertyBase utilityBarViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="Shell"/> class inside the host application.
        /// </summary>
        /// <param name="shellComponents">
        /// The components used to build the shell frame.
        /// </param>
        /// <param name="appInstance">
        /// The mandatory hooks from the application class.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <para/> - <paramref name="shellComponents"/>
        /// <para/> - <paramref name="appInstance"/>
        /// </exception>
        public Shell(IShellComponents shellComponents, IApplication appInstance)
        {
            // Both arguments are checked before anything is created or subscribed, so a failed
            // construction leaves no handlers attached. When both are null, the exception names
            // shellComponents.
            if (shellComponents == null)
            {
                throw new ArgumentNullException("shellComponents");
            }
            if (appInstance == null)
            {
                throw new ArgumentNullException("appInstance");
            }

            this.shellFrame = new ShellFrame(shellComponents);
            this.shellComponents = shellComponents;
            // Hooked before the lifecycle events, so the frame can signal readiness through
            // OnReady however the app starts.
            this.shellFrame.ReadyToShowDialogs += ShellFrame_ReadyToShowDialogs;

            // Needs PhoneApplicationService.Current to exist when the shell is built. Each Shell
            // constructed adds its own handlers, so every instance receives every lifecycle event.
            PhoneApplicationService.Current.Launching += Application_Launching;
            PhoneApplicationService.Current.Activated += Application_Activated;
            PhoneApplicationService.Current.Deactivated += Application_Deactivated;
            PhoneApplicationService.Current.Closing += Application_Closing;
            appInstance.ActivationCommand += Application_ActivationCommand;
        }

        /// <summary>
        /// This event is raised when the application is in the right state to show dialogs.
        /// <para/>
        /// Use it to perform any startup logic etc, which will naturally rely on being able to show some form of user interface.
        /// </summary>
        public event EventHandler ReadyToShowDialogs;

        /// <summary>
        /// Occurs when the specific application has been:
        /// <para/> - "Re-launched", while it was still running.
        /// </summary>
        public event EventHandler<Common.ActivatedEventArgs> Resumed;

        /// <summary>
        /// Raised when the application is deactivated, which happens when the user switches to another application.
        /// </summary>
        public event EventHandler Suspended;

        /// <summary>
        /// Occurs when the specific application is closing.
        /// </summary>
        public event EventHandler Closing;

        /// <summary>
        /// Occurs when the application is launched.
        /// </summary>
        public event EventHandler Launching;

        /// <summary>
        /// Occurs upon a request to dismiss the splash screen in an attempt to reveal the shell.
        /// </summary>
        public event EventHandler<CancelEventArgs> DismissingSplashScreen
        {
            // Subscriptions are stored on the frame, not on the shell, so the frame decides when
            // these fire and what sender they carry.
            add { this.shellFrame.DismissingSplashScreen += value; }
            remove { this.shellFrame.DismissingSplashScreen -= value; }
        }

        /// <summary>
        /// Occurs when the user presses the device back button.
        /// </summary>
        public event EventHandler<CancelEventArgs> BackKeyPress
        {
            // Same forwarding as DismissingSplashScreen; cancelling the args is handled by the
            // frame.
            add { this.shellFrame.BackKeyPress += value; }
            remove { this.shellFrame.BackKeyPress -= value; }
        }

        /// <summary>
        /// Occurs when a URI scheme is activated.
        /// </summary>
        public event EventHandler<ActivationCommandArgs> ActivationCommand;

        /// <summary>
        /// Gets the <see cref="RootFrame"/> object.
        /// </summary>
        public PhoneApplicationFrame RootFrame
        {
            get
            {
                // ShellFrame is returned as its PhoneApplicationFrame base, so the same object
                // backs every other frame-based member here.
                return this.shellFrame;
            }
        }

        /// <summary>
        /// Gets the current page on the shell root frame; null indicates that there isn't one.
        /// </summary>
        public IApplicationPage CurrentPage
        {
            get { return this.shellFrame.CurrentPage; }
        }

        /// <summary>
        /// Gets a value indicating whether currently the application UX would be based on phone design.
        /// </summary>
        public bool IsPhone
        {
            // Always true in this implementation.
            get { return true; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the application bar is displayed.
        /// </summary>
        public bool IsAppBarVisible
        {
            get { return this.shellFrame.IsAppBarVisible; }
            set { this.shellFrame.IsAppBarVisible = value; }
        }

        /// <summary>
        /// Gets a value indicating whether a pane is currently open.
        /// </summary>
        public bool IsFlyoutOpen
        {
            get { return this.shellFrame.IsFlyoutOpen; }
        }

        /// <summary>
        /// Gets a value indicating whether the user has a side drawer open.
        /// </summary>
        public bool IsDrawerOpen
        {
            get { return this.shellFrame.IsDrawerOpen; }
        }

        /// <summary>
        /// Gets a value indicating whether some kind of design layer is currently obscuring the main page.
        /// </summary>
        public bool IsPageObscured
        {
            get { return this.shellFrame.IsPageObscured; }
        }

        /// <summary>
        /// Gets the content control of the utility bar marked up as <see cref="NotifyPropertyBase"/>, <see langword="null"/> otherwise.
        /// <para/> This is useful for non-XAML scenarios to interact with the utility bar, i.e. inside ViewModels.
        /// </summary>
        public NotifyPropertyBase UtilityBarViewModel
        {
            get
            {
                // The view model is looked up only while the cache is null. After the first
                // non-null result, later changes to the utility bar content or its DataContext are
                // not seen. A null result is retried on every get.
                if (this.utilityBarViewModel == null)
                {
                    FrameworkElement element = this.shellFrame.UtilityBarContent as FrameworkElement;
                    if (element != null)
                    {
                        this.utilityBarViewModel = element.DataContext as NotifyPropertyBase;
                    }
                }
                return utilityBarViewModel;
            }
        }

        public Task<bool> HasPageLoaded
        {
            // Exposes the frame's task. Awaiting it after it has completed returns the stored
            // result at once.
            get { return this.shellFrame.HasPageLoaded.Task; }
        }

        /// <summary>
        /// Gets a value indicating whether the flyout with given id is currently active.
        /// <para/>
        /// This could be helpful in scenarios like allow you to control setting up of another flyout depending on previous state.
        /// For example the user might have pressed 'Archive' via a flyout, then later while the notification is showing pressed on 'View Archived'. In that case you need to ensure you don't relaunch the new flyout.
        /// Whereas in other typical scenarios you'd want to make sure to relaunch.
        /// </summary>
        public bool IsFlyoutActive(int id)
        {
            return this.shellFrame.IsFlyoutActive(id);
        }

        /// <summary>
        /// Show a <see cref="UserControl"/> on top of the application frame.
        /// The caller needs to specify the correct height, etc and any other properties that are relevant to the chosen dialog.
        /// </summary>
        /// <param name="dialog">Dialog surface.</param>
        /// <exception cref="ArgumentNullException">
        /// <para/> - <paramref name="dialog"/>
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// Can't call ShowDialog before the shell is ready, i.e. before <see cref="ReadyToShowDialogs"/> has been raised.
        /// </exception>
        public void ShowDialog(UserControl dialog)
        {
            if (dialog == null)
            {
                throw new ArgumentNullException("dialog");
            }
            // Guards against showing UI before OnReady has run once, whether from the frame or
            // from a preserved activation.
            if (!this.isReady)
            {
                throw new NotSupportedException("Calling ShowDialog before Ready event is not supported");
            }

            this.shellFrame.ShowDialog(dialog);
        }

        /// <summary>
        /// Closes the currently shown dialog, if any.
        /// </summary>
        public void CloseDialog()
        {
            this.shellFrame.CloseDialog();
        }

        /// <summary>
        /// Shows a temporary overlay dialog with custom markup that spans across the shell.
        /// </summary>
        /// <param name="overlayDialog">Dialog to show.</param>
        /// <exception cref="ArgumentNullException">
        /// <para/> - <paramref name="overlayDialog"/>
        /// </exception>
        /// <exception cref="NotSupportedException">
        /// Can't call ShowOverlay before the shell is ready, i.e. before <see cref="ReadyToShowDialogs"/> has been raised.
        /// </exception>
        public void ShowOverlay(UserControl overlayDialog)
        {
            if (overlayDialog == null)
            {
                throw new ArgumentNullException("overlayDialog");
            }
            // Same readiness rule as ShowDialog.
            if (!this.isReady)
            {
                throw new NotSupportedException("Calling ShowOverlay before Ready event is not supported");
            }

            this.shellFrame.ShowOverlay(overlayDialog);
        }

        /// <summary>
        /// Closes the overlay dialog if any is currently shown.
        /// </summary>
        public void CloseOverlay()
        {
            this.shellFrame.CloseOverlay();
        }

        /// <summary>
        /// Registers flyout factory within the shell under the given id for later activation.
        /// </summary>
        /// <param name="id">The id under which the flyout is registered.</param>
        /// <param name="flyoutFactory">
        /// The factory that creates the flyout control.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <para/> - <paramref name="flyoutFactory"/>
        /// </exception>
        public void RegisterFlyout(int id, Func<UserControl> flyoutFactory)
        {
            // Only the factory is validated; any int is accepted as the id and passed to the frame
            // unchanged.
            if (flyoutFactory == null)
            {
                throw new ArgumentNullException("flyoutFactory");
            }
            this.shellFrame.RegisterFlyout(id, flyoutFactory);
        }

        /// <summary>
        /// Unregisters a previously registered flyout from the shell.
        /// </summary>
        public void UnregisterFlyout(int id)
        {
            this.shellFrame.UnregisterFlyout(id);
        }

        /// <summary>
        /// Toggles the flyout that was registered under <paramref name="id"/> verb.
        /// </summary>
        /// <param name="id"> The id under which the flyout was previously registered.</param>
        /// <param name="dataContext">The hydration parameters. This allows you to control the operation of the flyout.</param>
        public void ToggleFlyout(int id, ViewModelBase dataContext)
        {
            // Whether this opens or closes the flyout, and how an unknown id is handled, is
            // decided by the frame.
            this.shellFrame.ToggleFlyout(id, dataContext);
        }

        /// <summary>
        /// Closes the current flyout that's open.
        /// </summary>
        public void CloseFlyout()
        {
            this.shellFrame.CloseFlyout();
        }

        /// <summary>
        /// Shows the splash screen which hides the shell.
        /// </summary>
        public void ShowSplashScreen()
        {
            this.shellFrame.ShowSplashScreen();
        }

        /// <summary>
        /// Signals that the application is ready and hides the splash screen.
        /// </summary>
        /// <remarks>You should call this method as the result of receiving the <see cref="ReadyToShowDialogs"/> event.</remarks>
        public void OnApplicationReady()
        {
            // going ahead and ensuring hiding of the splash screen always, 
            // in case the developer forgot or there was some commando sequence of navigations or events.
            this.shellFrame.HideSplashScreen();
        }

        /// <summary>
        /// Explicit interface member, so it can only be called through an IShellInternal reference,
        /// not on Shell directly.
        /// </summary>
        void IShellInternal.ToggleBusyNavigation(bool on)
        {
            // Uses the busy navigation factory from the components given to the constructor.
            this.shellFrame.ToggleBusyNavigation(shellComponents.BusyNavigationFactory, on);
        }

        void ShellFrame_ReadyToShowDialogs(object sender, EventArgs e)
        {
            OnReady();
        }

        void OnReady()
        {
            // Set before raising the event so handlers may call ShowDialog or ShowOverlay straight
            // away. Nothing in this class sets it back to false, so once ready the shell stays
            // ready through later suspends and resumes.
            this.isReady = true;
            // With no subscribers, only the readiness flag changes.
            if (ReadyToShowDialogs != null)
            {
                ReadyToShowDialogs(this, EventArgs.Empty);
            }
        }

        void Application_Activated(object sender, Microsoft.Phone.Shell.ActivatedEventArgs e)
        {
            // Only a preserved instance marks the shell ready and re-raises ReadyToShowDialogs
            // here, so subscribers get it again on every such resume. Otherwise readiness waits
            // for the frame's own event. This runs before Resumed, so Resumed handlers can already
            // show dialogs.
            if (e.IsApplicationInstancePreserved)
            {
                OnReady();
            }
            if (Resumed != null)
            {
                // Raised for both preserved and non-preserved activations; handlers tell them
                // apart by the flag passed in the arguments.
                Resumed(this, new Common.ActivatedEventArgs(e.IsApplicationInstancePreserved));
            }
        }

        void Application_Deactivated(object sender, Microsoft.Phone.Shell.DeactivatedEventArgs e)
        {
            if (Suspended != null)
            {
                Suspended(this, EventArgs.Empty);
            }
        }

        void Application_Closing(object sender, Microsoft.Phone.Shell.ClosingEventArgs e)
        {
            if (Closing != null)
            {
                Closing(this, EventArgs.Empty);
            }
        }

        void Application_Launching(object sender, Microsoft.Phone.Shell.LaunchingEventArgs e)
        {
            if (Launching != null)
            {
                Launching(this, EventArgs.Empty);
            }
        }

        void Application_ActivationCommand(object sender, Common.ActivationCommandArgs e)
        {
            if (ActivationCommand != null)
            {
                // Unlike the other lifecycle events, this passes on the original sender rather
                // than the shell.
                ActivationCommand(sender, e);
            }
        }
    }
}
