/*
 * Opens store pages, web pages, installed apps and Xbox account setup for callers of ILauncher.
 * Title ids are first mapped to app ids through the native interop; a null result shows a "game
 * not available" message, otherwise the app-id overloads run. LaunchApp tries the installed
 * collection item and falls back to the store details page. Account setup waits for the game
 * foundation, obtains an MSA ticket with a retry prompt, lets the account status settle, then
 * branches on that status. Every service is resolved from Container.Instance at call time rather
 * than held in fields.
 */
namespace GamesHub.Shell
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading.Tasks;
    using System.Windows.Threading;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHubNative;
    using Microsoft.Phone.Tasks;
    using Toolkit;
    using Toolkit.Common;
    using Windows.System;

    /// <summary>
    /// Implement ILauncher to allow the launching of apps, web pages and UI
    /// </summary>
    public class Launcher : ILauncher
    {
        private const string ComponentName = "Launcher";

        private static Uri launchMarketFeaturedUri = new Uri("ms-windows-store://navigate/?games", UriKind.Absolute);
        /// <summary>
        /// No keyword is appended before launching, so this opens the store search with an empty
        /// keyword.
        /// </summary>
        private static Uri launchMarketSearchUri = new Uri("ms-windows-store://search/?keyword=", UriKind.Absolute);

        private static Uri accountLinkingUri = new Uri("https://windowsphone.xbox.com/Mobile/AccountLinking", UriKind.Absolute);

        private static Guid avatarEditorGuid = new Guid("{31E9B772-1D92-E011-986B-78E7D1FA76F8}");

        /// <summary>
        /// LaunchAppWithSessionId formats a session id of "abc" into "?SessionID=abc" and passes it
        /// as the app's launch parameters; a null session id formats as "?SessionID=".
        /// </summary>
        private const string FormattedSessionIdParamString = "?SessionID={0}";

        /// <summary>
        /// The app id is formatted with the Guid default format, giving hyphenated hex digits with
        /// no braces after "appid=".
        /// </summary>
        private const string LaunchMarketDetailsBase = "ms-windows-store://navigate/?appid={0}";

        private const string LaunchReviewAppBase = "ms-windows-store://reviewapp/?appid={0}";

        /// <summary>
        /// With the delay below, this bounds WaitForAccountStatusToPropagate to 15 polls one second
        /// apart, about 15 seconds plus the time each ReAuthenticate takes.
        /// </summary>
        private const int AccountStatusQueryingLimit = 15;
        private const int AccountStatusWaitingDelayInMilliseconds = 1000;

        private enum AccountSetupReason
        {
            Invalid = 0,
            NoXUID = 1,
            XUIDButNotProvisioned = 2,
            NeedsTOS = 3,
            Max = 4,
        }

        /// <summary>
        /// A null uri throws before any browser task is created; failures from showing the browser
        /// are absorbed in ShowWebBrowserTask.
        /// </summary>
        public void LaunchWebUrl(Uri uri)
        {
            if (uri == null)
            {
                throw new ArgumentNullException("uri");
            }

            ShowWebBrowserTask(new WebBrowserTask { Uri = uri });
        }

        /// <summary>
        /// Being async void, this returns to the caller at the await, so callers cannot observe
        /// whether or when the store page opened.
        /// </summary>
        public async void LaunchMarketDetails(Guid appId)
        {
            Uri uri = new Uri(string.Format(CultureInfo.InvariantCulture, LaunchMarketDetailsBase, appId), UriKind.Absolute);
            await Windows.System.Launcher.LaunchUriAsync(uri);
        }

        public async void LaunchReviewApp(Guid appId)
        {
            Uri uri = new Uri(string.Format(CultureInfo.InvariantCulture, LaunchReviewAppBase, appId), UriKind.Absolute);
            await Windows.System.Launcher.LaunchUriAsync(uri);
        }

        /// <summary>
        /// The title id is resolved to a store app id first; a null id, including one caused by an
        /// interop exception, shows the not-available message instead.
        /// </summary>
        public async void LaunchMarketDetails(uint titleId)
        {
            Guid? gameAppId = await Launcher.AppIdForTitleId(titleId);

            if (gameAppId != null)
            {
                this.LaunchMarketDetails(gameAppId.Value);
            }
            else
            {
                await Launcher.ShowGameNotAvailableMessage();
            }
        }

        public async void LaunchMarketFeatured()
        {
            await Windows.System.Launcher.LaunchUriAsync(Launcher.launchMarketFeaturedUri);
        }

        public async void LaunchMarketSearch()
        {
            await Windows.System.Launcher.LaunchUriAsync(Launcher.launchMarketSearchUri);
        }

        /// <summary>
        /// An app found in the collection is launched with the given parameters, and the method
        /// stops if that launch reports true. The store details page opens when the item is missing
        /// or its launch returns false. An exception from the lookup or the launch ends the call
        /// with nothing shown.
        /// </summary>
        public async Task LaunchApp(Guid appId, string parameters)
        {
            try
            {
                CollectionItemManager collectionItemManager = Model.ContainerExtensions.ModelManagerService(Container.Instance).CollectionItemManager;
                CollectionItem collectionItem = await collectionItemManager.GetCollectionItem(appId);

                if (collectionItem != null)
                {
                    if (await collectionItem.Launch(parameters))
                    {
                        return;
                    }
                }

                this.LaunchMarketDetails(appId);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// A title id that yields no app id shows the not-available message rather than opening the
        /// store.
        /// </summary>
        public async Task LaunchApp(uint titleId, string parameters)
        {
            Guid? gameAppId = await Launcher.AppIdForTitleId(titleId);
            if (gameAppId != null)
            {
                await this.LaunchApp(gameAppId.Value, parameters);
            }
            else
            {
                await Launcher.ShowGameNotAvailableMessage();
            }
        }

        public Task LaunchAppWithSessionId(uint titleId, string sessionId)
        {
            return LaunchApp(titleId, string.Format(CultureInfo.InvariantCulture, Launcher.FormattedSessionIdParamString, sessionId));
        }

        /// <summary>
        /// Both callbacks are checked before any waiting. preXboxAuth runs only before the native
        /// account setup is launched, and accountStatusChanged runs only when the account ends up
        /// OK. Otherwise both are handed to the account status manager.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", 
            Justification = "Catch all native exceptions")]
        public async void LaunchAccountSetup(Action preXboxAuth, Action accountStatusChanged)
        {
            if (preXboxAuth == null)
            {
                throw new ArgumentNullException("preXboxAuth");
            }
            if (accountStatusChanged == null)
            {
                throw new ArgumentNullException("accountStatusChanged");
            }

            // Account status is read only after the game foundation readiness task completes.
            await Contracts.ContainerExtensions.InitializationManager(Container.Instance).GameFoundationReady;

            XboxAccountStatus status = Contracts.ContainerExtensions.TokenManager(Container.Instance).AccountStatus;
            // Credentials are retyped only when the status is NoProfileToken. If MSA setup fails
            // and the user declines to retry, the method ends without calling either callback.
            if (await Launcher.TrySetupMSA(retypeCredentials: status == XboxAccountStatus.NoProfileToken))
            {
                await Launcher.WaitForAccountStatusToPropagate();
                status = Contracts.ContainerExtensions.TokenManager(Container.Instance).AccountStatus;
                // MustSetUpXboxAccount launches native setup after preXboxAuth, any other non-OK
                // status goes to the error handler on the UI thread, and AccountOK calls
                // accountStatusChanged directly.
                if (status == XboxAccountStatus.MustSetUpXboxAccount)
                {
                    preXboxAuth();
                    Launcher.TryLaunchAccountSetup();
                }
                else if (status != XboxAccountStatus.AccountOK)
                {
                    Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThreadPost(() => Contracts.ContainerExtensions.AccountStatusManager(Container.Instance).CheckAndHandleAccountError(true, null, preXboxAuth, accountStatusChanged), true);
                }
                else
                {
                    accountStatusChanged();
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Catch all native exceptions")]
        public void LaunchAcceptTOU()
        {
            // An exception from the native call ends the method with no message, unlike
            // TryLaunchAccountSetup, which reports the HResult.
            try
            {
                WindowsPhoneInterop.LaunchXboxAccountSetup(3);
            }
            catch (Exception)
            {
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Catch all native exceptions")]
        public async void LaunchAccountLinking()
        {
            // A failure to launch the linking page is discarded, so the caller sees no error.
            try
            {
                await Windows.System.Launcher.LaunchUriAsync(Launcher.accountLinkingUri);
            }
            catch (Exception)
            {
            }
        }

        public async void LaunchAvatarEditor()
        {
            // Going through LaunchApp means that if the avatar editor is not in the collection,
            // its store details page opens instead.
            await this.LaunchApp(Launcher.avatarEditorGuid, string.Empty);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "we don't get a specific exception from CLI")]
        private static async Task<Guid?> AppIdForTitleId(uint titleId)
        {
            // The value stays null when the interop throws, and callers treat null the same as an
            // unknown title.
            Guid? appIdGuid = null;
            try
            {
                appIdGuid = await WindowsPhoneInterop.GetGameAppIdFromTitleIdAsync(titleId);
            }
            catch (Exception)
            {
            }

            return appIdGuid;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "we don't get a specific exception from CLI")]
        private static void ShowWebBrowserTask(WebBrowserTask task)
        {
            try
            {
                task.Show();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Each attempt counts as a failure if the ticket is null or empty or the call throws.
        /// After a failure the Retry/Cancel box's bool result decides whether another attempt runs,
        /// with the same retypeCredentials value. A success ends the loop at once, so false is
        /// returned only after the user stops retrying.
        /// </summary>
        private static async Task<bool> TrySetupMSA(bool retypeCredentials)
        {
            bool msaSetupSucceed = false;
            bool retry = true;

            do
            {
                try
                {
                    string msaTicket = await Contracts.ContainerExtensions.TokenManager(Container.Instance).GetMsaTicket(retypeCredentials);
                    msaSetupSucceed = !string.IsNullOrEmpty(msaTicket);
                }
                catch (Exception)
                {
                    msaSetupSucceed = false;
                }

                if (!msaSetupSucceed)
                {
                    retry = await Launcher.ShowMSASetupFailedMessage();
                }
                else
                {
                    retry = false;
                }
            }
            while (retry);

            return msaSetupSucceed;
        }

        private static async void TryLaunchAccountSetup()
        {
            bool ok = true;
            int hResult = 0;
            try
            {
                WindowsPhoneInterop.LaunchXboxAccountSetup(1);
            }
            catch (Exception ex)
            {
                // The HResult is kept so it can be formatted into the generic error text shown to
                // the user.
                hResult = ex.HResult;
                ok = false;
            }

            if (!ok)
            {
                string errorMessage = string.Format(CultureInfo.CurrentCulture, Resource.Error_GenericError, hResult);
                await Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                    message: errorMessage,
                    title: Resource.AccountSetup_CannotSetUpAccount_Title,
                    okText: Resource.AlertDialog_CloseButtonText,
                    priority: MessageBoxPriority.Medium);
            }
        }

        private static async Task WaitForAccountStatusToPropagate()
        {
            // When the account is already set up and signed in, no blocking wait is shown and no
            // polling happens.
            if (Contracts.ContainerExtensions.TokenManager(Container.Instance).IsXboxAccountSetUpAndSignedIn)
            {
                return;
            }

            // Need a blocking wait while we wait for the account status to propagate to the manager.
            Contracts.ContainerExtensions.UIInterruptService(Container.Instance).ShowBlockingWait(Resource.NetworkStatusIndicator_Loading, 0);

            try
            {
                // Wait with limiting loop iterations, otherwise we could potentially wait forever.
                int i = 0;
                ITokenManager tm = Contracts.ContainerExtensions.TokenManager(Container.Instance);
                IInitializationManager im = Contracts.ContainerExtensions.InitializationManager(Container.Instance);
                XboxAccountStatus status = tm.AccountStatus;
                // The post-increment allows checks with i from 0 to 14, so at most 15 iterations.
                // Any status other than LegalDocsRequired or NoProfileToken, including one read
                // before the loop, exits without delay. Each iteration waits one second,
                // re-authenticates, then rereads the status.
                while (i++ < AccountStatusQueryingLimit
                    && (status == XboxAccountStatus.LegalDocsRequired 
                        || status == XboxAccountStatus.NoProfileToken))
                {
                    // Wait some ms before retrying, as to not obstruct propagation
                    await Task.Delay(AccountStatusWaitingDelayInMilliseconds);

                    await im.ReAuthenticate();
                    status = tm.AccountStatus;
                }
            }
            finally
            {
                // Runs whether the loop ends early, on the limit or by an exception from
                // ReAuthenticate, so the blocking wait shown above is always hidden on this path.
                Contracts.ContainerExtensions.UIInterruptService(Container.Instance).HideBlockingWait();
            }
        }

        /// <summary>
        /// Uses High priority, while the account setup messages use Medium.
        /// </summary>
        private static Task ShowGameNotAvailableMessage()
        {
            return Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                message: Resource.Launcher_CouldNotGetGuidFromTitleId,
                title: Resource.Error_Header,
                okText: Resource.AlertDialog_CloseButtonText,
                priority: MessageBoxPriority.High);
        }

        private static Task ShowXBLAccountSetupFailedMessage()
        {
            return Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                message: Resource.AccountSetup_XBLSetupIncomplete_Msg,
                title: Resource.AccountSetup_CannotSetUpAccount_Title,
                okText: Resource.AlertDialog_CloseButtonText,
                priority: MessageBoxPriority.Medium);
        }

        /// <summary>
        /// This is the only dialog here with a cancel button, and TrySetupMSA uses its bool result
        /// as the retry decision.
        /// </summary>
        private static Task<bool> ShowMSASetupFailedMessage()
        {
            return Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(
                message: Resource.AccountSetup_MSASetupIncomplete_Msg,
                title: Resource.AccountSetup_CannotSetUpAccount_Title,
                okText: Resource.Error_Retry,
                cancelText: Resource.Error_Cancel,
                priority: MessageBoxPriority.Medium);
        }
    }
}
