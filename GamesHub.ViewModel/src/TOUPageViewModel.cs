/*
 * Drives a terms-of-use page through four commands: open the privacy statement, open the terms,
 * accept, or cancel. Each command is built on first read and then cached. Accepting calls native
 * interop behind a blocking wait and offers a retry on failure. Once it succeeds, it navigates
 * back and clears the account status manager's PreventNavigationToTOU flag. Cancelling sets
 * SuppressNextTOUError, navigates back, then clears the same flag.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Globalization;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    public class TOUPageViewModel : ViewModelBase
    {
        private const string ComponentName = "TOUPageViewModel";

        private const string PrivacyStatementUri = "http://go.microsoft.com/fwlink/?LinkID=390046";
        private const string TOUUri = "http://live.xbox.com/account/newtermsofuse";

        /// <summary>
        /// Created lazily by the matching properties and then reused, so every binding gets the
        /// same command instance.
        /// </summary>
        private ICommand navigateToPrivacyStatements;
        private ICommand navigateToTOU;
        private ICommand acceptCommand;
        private ICommand cancelCommand;

        public TOUPageViewModel()
            : base(false)
        {
        }

        public ICommand NavigateToPrivacyStatements
        {
            get
            {
                if (this.navigateToPrivacyStatements == null)
                {
                    this.navigateToPrivacyStatements = new DelegateCommand(p =>
                    {
                        Container.Instance.Launcher().LaunchWebUrl(new Uri(PrivacyStatementUri));
                    });
                }

                return this.navigateToPrivacyStatements;
            }
        }

        public ICommand NavigateToTOU
        {
            get
            {
                if (this.navigateToTOU == null)
                {
                    this.navigateToTOU = new DelegateCommand(p =>
                    {
                        Container.Instance.Launcher().LaunchWebUrl(new Uri(TOUUri));
                    });
                }

                return this.navigateToTOU;
            }
        }

        public ICommand AcceptCommand
        {
            get
            {
                if (this.acceptCommand == null)
                {
                    this.acceptCommand = new DelegateCommand(p =>
                    {
                        AcceptTOU();
                    });
                }

                return this.acceptCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                if (this.cancelCommand == null)
                {
                    this.cancelCommand = new DelegateCommand(p =>
                    {
                        CancelTOU();
                    });
                }

                return this.cancelCommand;
            }
        }

        public static void CancelTOU()
        {
            // Set before GoBack, so the flag is already in place when the navigation runs.
            GamesHub.Contracts.ContainerExtensions.AccountStatusManager(Container.Instance).SuppressNextTOUError = true;
            Container.Instance.Conductor().GoBack();
            // Cleared after GoBack, allowing later navigation to the terms page again.
            GamesHub.Contracts.ContainerExtensions.AccountStatusManager(Container.Instance).PreventNavigationToTOU = false;
        }

        private async void AcceptTOU()
        {
            bool isSuccess = false;
            int errorCode = 0;
            bool retry = false;
            // Repeats until the interop call succeeds or the user declines to retry in the error
            // box.
            do
            {
                try
                {
                    // Shown for each attempt and hidden in finally, so it is gone before any error
                    // box appears.
                    Container.Instance.UIInterruptService().ShowBlockingWait(string.Empty, 0);

                    await WindowsPhoneInterop.AcceptTOUAsync();
                    isSuccess = true;
                }
                catch (Exception ex)
                {
                    // Only the HResult is kept; it is formatted into the account error text shown
                    // below.
                    errorCode = ex.HResult;
                }
                finally
                {
                    Container.Instance.UIInterruptService().HideBlockingWait();
                }

                if (!isSuccess)
                {
                    string errorMessage = string.Format(CultureInfo.CurrentUICulture, Resource.Error_AccountErrorWithCode, errorCode);
                    // A true result from the retry button repeats the loop. Otherwise the loop
                    // ends, the terms stay unaccepted and the page stays open.
                    retry = await GamesHub.Contracts.ContainerExtensions.MessageBoxManager(Container.Instance).Show(errorMessage, Resource.Error_Header, Resource.Error_Retry, Resource.Error_Cancel, MessageBoxPriority.Urgent);
                }
                else
                {
                    // On success the page leaves first and then re-enables navigation to the terms
                    // page.
                    Container.Instance.Conductor().GoBack();
                    GamesHub.Contracts.ContainerExtensions.AccountStatusManager(Container.Instance).PreventNavigationToTOU = false;
                }
            }
            while (!isSuccess && retry);
        }
    }
}
