namespace GamesHub.ViewModel
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Game Invitation Helper class
    /// </summary>
    public static class GameInvitationHelper
    {
        private const string ComponentName = "GameInvitationHelper";
        /// <summary>
        /// Upper bound in milliseconds for the delete call; past 30000 ms the delete counts as
        /// timed out and a timeout message is shown.
        /// </summary>
        private const int ServiceCallTimeoutWindow = 30000;

        /// <summary>
        /// Resolved again on each read, so every delete attempt checks the current connection
        /// state.
        /// </summary>
        private static bool IsNetworkAvailable
        {
            get
            {
                var networkConnectionUtility = Container.Instance.Resolve<INetworkConnectionUtility>();
                return networkConnectionUtility.IsConnected;
            }
        }

        /// <summary>
        /// Deletes game invitation based on ID.
        /// </summary>
        /// <param name="invitationId">ID for invitation delete</param>
        /// <param name="actionOnDeleted">Action to invoke when item is deleted.</param>
        public static async void DeleteInvitation(string invitationId, Action actionOnDeleted = null)
        {
            // A blank or whitespace ID is rejected before any dialog or service call, so the user
            // is never asked to confirm a delete that cannot happen.
            if (string.IsNullOrWhiteSpace(invitationId))
            {
                throw new ArgumentNullException("invitationId");
            }

            // With no connection the user only sees the network message, and the confirmation
            // dialog and the delete are skipped.
            if (IsNetworkAvailable)
            {
                var confirmDelete = await Container.Instance.MessageBoxManager().Show(Resource.GameInvitationPage_DeleteInvite_Text, Resource.GameInvitationPage_DeleteInvite_Title, Resource.GameInvitationPage_DeleteInvite_DeleteText, Resource.GameInvitationPage_DeleteInvite_CancelText, MessageBoxPriority.Medium);

                if (confirmDelete)
                {
                    var deletedSuccess = await DeleteInvitaion(invitationId);

                    // The callback runs only after a confirmed delete that finished within the
                    // timeout; cancel, timeout or error leave the caller's list untouched.
                    if (deletedSuccess && actionOnDeleted != null)
                    {
                        actionOnDeleted.Invoke();
                    }
                }
            }
            else
            {
                await Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
            }
        }

        /// <summary>
        /// Launches app's market detail page for given game ID.
        /// </summary>
        /// <param name="gameId">ID of game for which market detail page needs to be launched.</param>
        public static void LaunchGameDetails(uint gameId)
        {
            Container.Instance.Launcher().LaunchMarketDetails(gameId);
        }

        /// <summary>
        /// Navigates to profile page
        /// </summary>
        /// <param name="gamertag">Gamertag of player whose profile page needs to open</param>
        public static void NavigateToProfilePage(string gamertag)
        {
            if (string.Equals(Container.Instance.CurrentGamer().Gamer.GamerTag, gamertag, StringComparison.OrdinalIgnoreCase))
            {
                Container.Instance.Conductor().NavigateToProfile();
            }
            else
            {
                Container.Instance.Conductor().NavigateToYouProfilePage(gamertag);
            }
        }

#pragma warning disable SA1600 // ElementsMustBeDocumented
        /// <summary>
        /// Returns true only if the service task succeeded before the timeout. The blocking wait is
        /// always hidden and the outcome reported in the finally block, even when an exception is
        /// thrown.
        /// </summary>
        private async static Task<bool> DeleteInvitaion(string invitationId)
        {
            var deletedSuccess = false;
            var responseStatus = ServiceResponseStatus.Success;
            var gameInviteService = Container.Instance.XboxLiveServiceManager();

            try
            {
                Container.Instance.UIInterruptService().ShowBlockingWait(Resource.GameInvitationPage_UpdatingOverlay);
                var locale = await GamerContextManager.GetAccountLocale();
                // The task is started here but not awaited directly, so it can race against the
                // timeout below.
                var deleteNotificationTask = gameInviteService.DeleteNotification(invitationId, locale);

                // On timeout the service task keeps running and is not cancelled, so the invite
                // may still be deleted on the server afterwards. A faulted task also wins the
                // race; awaiting it then throws its error, which the catch below reports.
                if (await Task.WhenAny(deleteNotificationTask, Task.Delay(ServiceCallTimeoutWindow)) == deleteNotificationTask)
                {
                    await deleteNotificationTask;

                    // Invalidating makes the notifications list reload, so the deleted invite
                    // drops out on the next read.
                    Container.Instance.ModelManagerService().NotificationsManager.Invalidate();
                    deletedSuccess = true;
                }
                else
                {
                    responseStatus = ServiceResponseStatus.Timedout;
                }
            }
            catch (Exception)
            {
                responseStatus = ServiceResponseStatus.Error;
            }
            finally
            {
                // Hiding the wait comes before the status message so the error or timeout box is
                // not covered by the overlay.
                Container.Instance.UIInterruptService().HideBlockingWait();
                InterpretResponseStatus(responseStatus);
            }

            return deletedSuccess;
        }

        private static void InterpretResponseStatus(ServiceResponseStatus responseStatus)
        {
            // Success shows nothing; only failures get a message box.
            switch (responseStatus)
            {
                case ServiceResponseStatus.Error:
                    var message = Container.Instance.MessageBoxManager();
                    message.Show(Resource.GameInvitationPage_DeleteInvite_Error, Resource.GameInvitationPage_DeleteInvite_Title, Resource.GameInvitationPage_DeleteInvite_CloseText, MessageBoxPriority.Medium);
                    break;

                case ServiceResponseStatus.Timedout:
                    Container.Instance.MessageBoxManager().Show(Resource.GameInvitationPage_DeleteInvite_Timedout, Resource.GameInvitationPage_DeleteInvite_Title, Resource.GameInvitationPage_DeleteInvite_CloseText, MessageBoxPriority.Medium);
                    break;

                default:
                    break;
            }
        }
#pragma warning restore SA1600 // ElementsMustBeDocumented

        private enum ServiceResponseStatus
        {
            Success,
            Error,
            Timedout
        }
    }
}
