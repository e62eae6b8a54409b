namespace Toolkit.Common
{
    using System;
    using System.ComponentModel;
    using System.Threading.Tasks;
    using System.Windows.Controls;

    /// <summary>
    /// Entry point to display content and dialogs.
    /// </summary>
    public interface IShellCommon
    {
        /// <summary>
        ///  Indicates the shell is ready to show dialogs.
        /// </summary>
        event EventHandler ReadyToShowDialogs;

        /// <summary>
        /// Indicates that the shell is resuming from being suspended.
        /// </summary>
        event EventHandler<ActivatedEventArgs> Resumed;

        /// <summary>
        /// Indicates that the application is suspended (backgrounded).
        /// </summary>
        event EventHandler Suspended;

        /// <summary>
        ///  Indicates that the application is closing.
        /// </summary>
        event EventHandler Closing;

        /// <summary>
        /// Indicates that the splash screen should be hidden.
        /// </summary>
        event EventHandler<CancelEventArgs> DismissingSplashScreen;

        /// <summary>
        ///  Indicates that the back button is about to be pressed.
        /// </summary>
        event EventHandler<CancelEventArgs> BackKeyPress;

        /// <summary>
        /// Indicates that a command should be executed by the shell.
        /// </summary>
        event EventHandler<ActivationCommandArgs> ActivationCommand;

        /// <summary>
        /// Current user interface page.
        /// </summary>
        IApplicationPage CurrentPage { get; }

        /// <summary>
        /// Indicates if the app is running on a phone.
        /// </summary>
        bool IsPhone { get; }

        /// <summary>
        /// Indicates if the app bar (footer) is visible.
        /// </summary>
        bool IsAppBarVisible { get; set; }

        /// <summary>
        /// Indicates if the current page is overlayed with a dialog.
        /// </summary>
        bool IsPageObscured { get; }

        /// <summary>
        /// View model that is used for both the app bar and the utility bar.
        /// </summary>
        NotifyPropertyBase UtilityBarViewModel { get; }

        /// <summary>
        /// Determines if the flyout (animated list box) with the specified identification is visible.
        /// </summary>
        bool IsFlyoutActive(int id);

        /// <summary>
        /// Toggles the flyout (animate the list box) with the specified identification.
        /// </summary>
        void ToggleFlyout(int id, ViewModelBase dataContext);

        /// <summary>
        /// Close the currently visible flyout (this will allow another to be opened) - must be opened or closed this way.
        /// </summary>
        void CloseFlyout();

        /// <summary>
        /// Displays the splash screen.
        /// </summary>
        /// <remarks>Typically called at the start of the application to display the splash screen until ready for use.</remarks>
        void ShowSplashScreen();

        /// <summary>
        ///  Called when the application is completely loaded.
        /// </summary>
        /// <remarks>Must be called after the last method in the constructor of the derived application has executed.</remarks>
        void OnApplicationReady();
    }

    /// <summary>
    /// Container for dialog presentation.
    /// </summary>
    /// <typeparam name="TDialog">Dialog derived from IDialogViewModel.</typeparam>
    public interface IShell<TDialog>
    {
        /// <summary>
        /// Shows a dialog.
        /// </summary>
        void ShowDialog(TDialog dialog);

        /// <summary>
        ///  Shows an overlay.
        /// </summary>
        void ShowOverlay(TDialog overlayDialog);

        /// <summary>
        ///  Closes an overlay.
        /// </summary>
        void CloseOverlay();

        /// <summary>
        ///  Closes a dialog (shrinks it from view).
        /// </summary>
        void CloseDialog();
    }

    /// <summary>
    /// The application shell: content, dialogs and overlays (user controls), and whether the first
    /// page has loaded.
    /// </summary>
    public interface IShell : IShellCommon, IShell<UserControl>
    {
        /// <summary>
        /// Gets a task that completes once the first page has loaded.
        /// </summary>
        Task<bool> HasPageLoaded { get; }
    }
}
