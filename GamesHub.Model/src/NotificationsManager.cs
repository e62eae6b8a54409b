/*
 * Keeps the user's invite notifications as cached model data: RefreshDataInternal fetches the
 * user-visible ones for a locale from the Xbox Live service manager in Container, and
 * UpdateNotificationStatusToRead changes the current list in place and then saves it through the
 * base class.
 */
using GamesHub.Contracts;
using System;
using System.Threading.Tasks;
using Toolkit.Common;

namespace GamesHub.Model
{
    public class NotificationsManager : ModelManagerBase<NotificationList>
    {
        public NotificationsManager(string cachePath, TimeSpan lifeTime) :
            base(cachePath, lifeTime)
        {
        }

        /// <summary>
        /// Marks the notification with the given id as read, flags it for server sync and saves the data.
        /// </summary>
        public async Task UpdateNotificationStatusToRead(string id)
        {
            NotificationList notificationList = await this.GetCurrentData();
            if (notificationList != null)
            {
                InvitationNotification notification = notificationList.Find(item =>
                {
                    // Ids are matched ordinally while ignoring case, so "ab" and "AB" select the
                    // same notification.
                    return String.Equals(item.Id, id, StringComparison.OrdinalIgnoreCase);
                });

                // A missing or already read notification leaves the data untouched, so no save
                // happens and the sync flag is not set again.
                if (notification != null && notification.Status != NotificationStatus.Read)
                {
                    notification.Status = NotificationStatus.Read;
                    notification.NeedsServerSync = true;
                    await SaveData();
                }
            }
        }

        protected override async Task<NotificationList> RefreshDataInternal(string serviceLocale)
        {
            IXboxLiveServiceManager xboxLiveServiceManager = Container.Instance.XboxLiveServiceManager();

            NotificationList notificationListAndSyncedStatus;

            try
            {
                // Only the notifications meant to be shown to the user are asked for.
                notificationListAndSyncedStatus = await xboxLiveServiceManager.GetInviteNotifications(userVisibleOnly: true, serviceLocale: serviceLocale);
            }
            catch (Exception ex)
            {
                // Any failure from the service reaches callers as a ModelException, with the
                // original exception kept as its inner exception.
                throw new ModelException("Error in retrieving invite notifications from network", ex);
            }

            return notificationListAndSyncedStatus;
        }
    }
}
