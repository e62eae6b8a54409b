namespace GamesHub.Model
{
    using System;
    using System.Globalization;
    using System.Linq;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    /// <summary>
    /// This class handles all of the user account errors that can occur
    /// </summary>
    public class AccountStatusManager : IAccountStatusManager
    {
        private const string ComponentName = "AccountStatusManager";

        /// <summary>
        /// Gets or sets a value indicating whether Account error caused navigation to main page
        /// </summary>
        public bool AccountErrorCausedNavigationToMainPage { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to prevent TOU navigations. This is used when we have a conflicting task
        /// Example: the TOU page is already open
        /// </summary>
        public bool PreventNavigationToTOU { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether to supress the next TOU error because the app has handled it in another way
        /// Example: Defer to TOU until settings/tile have been updated
        /// </summary>
        public bool SuppressNextTOUError { get; set; }

        /// <summary>
        /// Handle account errors that can occur after user a call update or delete.
        /// Return true, if there is no account error, otherwise, return false.
        /// </summary>
        /// <param name="isApplicationRoot">true if the current page is the main page</param>
        /// <param name="navigateAction">The navigated action can be NULL, if the navigation not occur in main page.</param>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        /// <returns>True if the is no account error, other wise false.</returns>
        public bool CheckAndHandleAccountError(bool isApplicationRoot, Action navigateAction = null, Action preXboxAuth = null, Action accountStatusChanged = null)
        {
            // Must run on the UI thread because the handlers show message boxes and navigate.
            Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThread.AssertIsCurrentThread();

            // Reset on every call so the flag only describes the outcome of this check.
            this.AccountErrorCausedNavigationToMainPage = false;

            XboxAccountStatus status = GamesHub.Contracts.ContainerExtensions.TokenManager(Container.Instance).AccountStatus;
            // Success short-circuits with no prompt or navigation.
            if (status == XboxAccountStatus.AccountStatusSuccess)
            {
                return true;
            }

            if (isApplicationRoot)
            {
                // On the main page the user is prompted in place; off it, the app leaves the page
                // instead of prompting.
                this.OnApplicationRootHandleAccountError(status, preXboxAuth, accountStatusChanged);
            }
            else
            {
                this.OffApplicationRootHandleAccountError(navigateAction);
            }

            // False for every non-success status, including Offline and AccountNotChecked, which
            // show nothing on the main page.
            return false;
        }

        /// <summary>
        /// notify user that the account needs to be updated
        /// </summary>
        private static void AccountUpdateRequiredAction()
        {
            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_AccountUpdateRequired,
                    Resource.ErrorMessage_AccountHeader,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// notify user of an account problem
        /// </summary>
        private static void DefaultAccountErrorAction()
        {
            // The code shown is the native authentication status, read at the moment the message
            // is built.
            int errorCode = WindowsPhoneInterop.GetAuthenticationStatus();
            string message = string.Format(CultureInfo.CurrentUICulture, Resource.Error_AccountErrorWithCode, errorCode);

            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    message,
                    Resource.Error_Header,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// notify user that the device is banned
        /// </summary>
        private static void DeviceIsBannedAction()
        {
            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_DeviceIsBanned,
                    Resource.Error_Header,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// handles when the user does not have an mso account setup
        /// </summary>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        private static async void MSANotSetupAction(Action preXboxAuth, Action accountStatusChanged)
        {
            // async void: the caller returns before the user answers, and an exception here cannot
            // be observed by the caller.
            if (await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_MSANotSetup,
                    Resource.ErrorMessage_AccountHeader,
                    Resource.ErrorMessage_AccountSignInButtonText,
                    Resource.MessageBox_CancelButtonText,
                    MessageBoxPriority.Batched))
            {
                // Setup is launched only when the user picks the sign-in button; cancel does
                // nothing.
                LaunchAccountSetup(preXboxAuth, accountStatusChanged);
            }
        }

        /// <summary>
        /// generic error action
        /// </summary>
        private static void NotAuthorizedAction()
        {
            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.Error_Refresh_Generic,
                    Resource.Error_Header,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// Handles when the user is not signed in
        /// </summary>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        private static async void NotSignedInAction(Action preXboxAuth, Action accountStatusChanged)
        {
            if (await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_NotSignedIn,
                    Resource.ErrorMessage_AccountHeader,
                    Resource.ErrorMessage_AccountSignInButtonText,
                    Resource.MessageBox_CancelButtonText,
                    MessageBoxPriority.Batched))
            {
                LaunchAccountSetup(preXboxAuth, accountStatusChanged);
            }
        }
        
        /// <summary>
        /// handles when the user does not have a GamerTag
        /// </summary>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        private static async void NoXboxAccountAction(Action preXboxAuth, Action accountStatusChanged)
        {
            if (await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_NoXboxAccount,
                    Resource.ErrorMessage_AccountHeader,
                    Resource.ErrorMessage_AccountJoinButtonText,
                    Resource.MessageBox_CancelButtonText,
                    MessageBoxPriority.Batched))
            {
                LaunchAccountSetup(preXboxAuth, accountStatusChanged);
            }
        }

        /// <summary>
        /// notify user that there was a problem with their Gamertag
        /// </summary>
        private static void ProblemWithGamerTagAction()
        {
            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_ProblemWithGamertag,
                    Resource.Error_Header,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// notify user that their account is suspended
        /// </summary>
        private static void SuspenedAccountAction()
        {
            GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance)
                .Show(
                    Resource.ErrorMessage_SuspendedAccount,
                    Resource.Error_Header,
                    Resource.MessageBox_OKButtonText,
                    MessageBoxPriority.Batched);
        }

        /// <summary>
        /// launches the Setup account prompt, catches any errors from the launcher and ignores them (this call does not return a value)
        /// </summary>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Catch all errors coming from launcher before they get to the user")]
        private static void LaunchAccountSetup(Action preXboxAuth, Action accountStatusChanged)
        {
            // Launcher failures are swallowed, so a failed launch leaves the account status
            // unchanged with no further message.
            try
            {
                GamesHub.Contracts.ContainerExtensions.Launcher(Container.Instance).LaunchAccountSetup(preXboxAuth, accountStatusChanged);
            }
            catch (Exception)
            {
                // catch all exceptions from the launcher
            }
        }

        /// <summary>
        /// Handles the account errors on the main page
        /// </summary>
        /// <param name="status">account status</param>
        /// <param name="preXboxAuth">Actions to do pre-XBox authentication</param>
        /// <param name="accountStatusChanged">Actions to do if the account status changes</param>
        private void OnApplicationRootHandleAccountError(XboxAccountStatus status, Action preXboxAuth, Action accountStatusChanged)
        {
            // On the main page both callbacks are required, even for statuses that never use them.
            if (preXboxAuth == null)
            {
                throw new ArgumentNullException("preXboxAuth");
            }

            if (accountStatusChanged == null)
            {
                throw new ArgumentNullException("accountStatusChanged");
            }

            switch (status)
            {
                case XboxAccountStatus.AccountStatusUpdateRequired:
                    AccountUpdateRequiredAction();
                    break;
                case XboxAccountStatus.AccountStatusDeviceIsBanned:
                    DeviceIsBannedAction();
                    break;
                case XboxAccountStatus.AccountStatusMSANotSetup:
                // UsernotChecked is handled the same as a missing account, offering sign-in.
                case XboxAccountStatus.AccountStatusUsernotChecked:
                    MSANotSetupAction(preXboxAuth, accountStatusChanged);
                    break;
                case XboxAccountStatus.AccountStatusNotAuthorized:
                    NotAuthorizedAction();
                    break;
                case XboxAccountStatus.AccountStatusNotSignedIn:
                    NotSignedInAction(preXboxAuth, accountStatusChanged);
                    break;
                case XboxAccountStatus.AccountStatusNoXboxAccount:
                    NoXboxAccountAction(preXboxAuth, accountStatusChanged);
                    break;
                case XboxAccountStatus.AccountStatusProblemWithGamerTag:
                    ProblemWithGamerTagAction();
                    break;
                case XboxAccountStatus.AccountStatusSuspendedAccount:
                    SuspenedAccountAction();
                    break;
                case XboxAccountStatus.AccountStatusTOU:
                    // Either flag skips navigation; both paths clear SuppressNextTOUError, so a
                    // suppression covers only one TOU error.
                    if (!this.SuppressNextTOUError && !this.PreventNavigationToTOU)
                    {
                        // Set before navigating so repeated checks do not open the TOU page twice;
                        // this class never resets it.
                        this.PreventNavigationToTOU = true;
                        GamesHub.Contracts.ContainerExtensions.Conductor(Container.Instance).NavigateToTOUPage();
                    }
                    else
                    {
                        this.SuppressNextTOUError = false;
                    }

                    break;
                // These statuses are silent: no prompt, but the check still returns false.
                case XboxAccountStatus.AccountStatusAccountNotChecked:
                case XboxAccountStatus.AccountStatusOffline:
                    break;
                default:
                    // Any other status shows the generic message with the native error code.
                    DefaultAccountErrorAction();
                    break;
            }
        }
        
        /// <summary>
        /// Handles accounts errors off the main page
        /// </summary>
        /// <param name="navigateAction">The navigated action can be NULL, if the navigation not occur in main page.</param>
        private void OffApplicationRootHandleAccountError(Action navigateAction)
        {
            // Set before navigating so the destination page can see that an account error sent it
            // there.
            this.AccountErrorCausedNavigationToMainPage = true;

            if (navigateAction == null)
            {
                // With no custom action the stack is unwound back to the main page.
                GamesHub.Contracts.ContainerExtensions.Conductor(Container.Instance).UnwindNavigationStack(true);
            }
            else
            {
                navigateAction();
            }
        }
    }
}
