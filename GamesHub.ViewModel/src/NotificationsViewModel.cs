using GamesHub.Contracts;
using GamesHub.Model;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// View model to abstract the notifications data away from the view.
    /// </summary>
    [DataContract(Namespace = "")]
    public class NotificationsViewModel : GamesHubViewModelBase
    {
        /// <summary>
        /// Component name constant
        /// </summary>
        private const string ComponentName = "NotificationsViewModel";

        /// <summary>
        /// Constant used for binding ShowNotifications
        /// </summary>
        private const string ShowNotificationsPropertyKey = "ShowNotifications";

        /// <summary>
        /// Backing Field for Notifications collection
        /// </summary>
        private ObservableCollection<NotificationTileBase> notificationTiles;

        /// <summary>
        /// Whether there are notifications to display
        /// </summary>
        private bool notificationsDisplayFlag;    

        /// <summary>
        /// Backing Field for the pre refresh tasks
        /// </summary>
        private List<Task> preRefreshTasks;

        /// <summary>
        /// Backing Field for ShowZeroNotificationsMessage
        /// </summary>
        private bool showZeroNotificationsMessage;

        /// <summary>
        /// Bool that tracks whether we should display notifications
        /// </summary>
        private bool enabled;

        /// <summary>
        /// Initializes a new instance of the NotificationsViewModel class
        /// </summary>
        public NotificationsViewModel()
            : base(false)
        {
            // Turned off so this view model does not wait on the game foundation before it loads.
            this.AwaitGameFoundation = false;
        }

        /// <summary>
        /// Gets a value indicating whether to show the notifications
        /// </summary>
        public bool ShowNotifications
        {
            get
            {
                // All four conditions must hold. notificationsDisplayFlag is only ever set to
                // true, by UpdateDisplayState, so once any tile has been shown the flag stays on.
                // After that, an empty list shows the zero-notifications message rather than
                // hiding this section.
                return 
                    this.enabled && 
                    Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn && 
                    Container.Instance.LocalizationService().CurrentRegionSupportsXboxLive &&
                    this.notificationsDisplayFlag;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to show a message when there are no notifications
        /// </summary>
        public bool ShowZeroNotificationsMessage
        {
            get
            {
                return this.showZeroNotificationsMessage;
            }

            set
            {
                this.SetPropertyValue(ref this.showZeroNotificationsMessage, value, "ShowZeroNotificationsMessage");
            }
        }

        /// <summary>
        /// Gets the notification tiles that can be interacted with.
        /// </summary>
        public ObservableCollection<NotificationTileBase> NotificationTiles
        {
            get
            {
                if (this.notificationTiles == null)
                {
                    this.notificationTiles = new ObservableCollection<NotificationTileBase>();
                }

                return this.notificationTiles;
            }
        }

        /// <summary>
        /// Gets a value indicating whether to always attempt to repopulate the cached data when refreshing
        /// </summary>
        protected override bool AlwaysPopulateFromCurrentData
        {
            // Forces PopulateFromCurrentData to run on every refresh. That is also where
            // synchronized invites queue their server updates.
            get { return true; }
        }

        /// <summary>
        /// Gets the PreRefreshTasks
        /// </summary>
        private List<Task> PreRefreshTasks
        {
            get
            {
                if (this.preRefreshTasks == null)
                {
                    this.preRefreshTasks = new List<Task>();
                }

                return this.preRefreshTasks;
            }
        }
        
        /// <summary>
        /// Enable the notifications viewmodel
        /// </summary>
        public void Enable()
        {
            this.enabled = true;
            // The value of ShowNotifications is computed on each read, so raising the change event
            // is enough to make bindings re-evaluate it.
            this.RefreshVisibility();
        }

        /// <summary>
        /// Refresh the visibility settings
        /// </summary>
        public void RefreshVisibility()
        {
            base.NotifyPropertyChanged(NotificationsViewModel.ShowNotificationsPropertyKey);
        }

        /// <summary>
        /// Used to refresh the visibility settings.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            // Sign-in and region can change while the page is inactive, so visibility is
            // re-evaluated every time the page is activated.
            this.RefreshVisibility();
        }

        /// <summary>
        /// Used to repopulate any cached data that does not require a refresh (ex: on navigating to a page)
        /// </summary>
        /// <returns>whether the population refreshed the Data</returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                var notificationTiles = new List<NotificationTileBase>();

                // The locale is fetched before the tiles are built because PerformSyncForInvite
                // passes it with each viewed-notification update.
                var serviceLocale = await GamerContextManager.GetAccountLocale();

                NotificationsManager notificationsManager = Container.Instance.ModelManagerService().NotificationsManager;
                var notificationsCurrentData = await notificationsManager.GetCurrentData();

                MessagesManager messageManager = Container.Instance.ModelManagerService().MessagesManager;
                List<MessageSummary> messageSummaries = await messageManager.GetCurrentData();

                if (notificationsCurrentData != null)
                {
                    // Tiles refresh through the manual refresh command, so an action taken on a
                    // tile reloads the whole list.
                    this.AddGameInviteNotificationTiles(notificationsCurrentData, notificationTiles, () => this.ManualRefreshCommand.Execute(null), serviceLocale);
                }

                if (messageSummaries != null)
                {
                    AddMessageNotificationTiles(messageSummaries, notificationTiles);
                }

                // Sort notifications by time
                notificationTiles.Sort(NotificationsViewModel.CompareNotificationsBySentTime);

                // The collection is cleared and refilled in one pass after sorting, so the bound
                // UI never sees a partly sorted list.
                this.NotificationTiles.Clear();
                this.NotificationTiles.AddRange(notificationTiles);

                this.UpdateDisplayState();

                // Returns true when the notifications or the messages came, even with no tile to show.
                return notificationsCurrentData != null || messageSummaries != null;
            }

            return false;
        }

        /// <summary>
        /// Refreshes the data with a call to the service, updates the bound properties
        /// </summary>
        /// <param name="forceRefresh">whether to force the refresh or not.</param>
        /// <returns>Returns true if new data was received, and false otherwise.</returns>
        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            // this forces a visibility refresh to have happened before the data could come in
            this.RefreshVisibility();

            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                // Checks the field directly so the list is not created just to test it. Tasks are
                // never removed from it, so later refreshes wait again on tasks that have already
                // finished.
                if (this.preRefreshTasks != null)
                {
                    // Wait for any outstanding read actions to complete, to prevent the synchronization
                    // overwriting the synchronized flag.
                    await Task.WhenAll(this.PreRefreshTasks);
                }

                NotificationsManager notificationManager = Container.Instance.ModelManagerService().NotificationsManager;
                Task<bool> notificationRefreshTask = notificationManager.RefreshData(forceRefresh);

                MessagesManager messagesManager = Container.Instance.ModelManagerService().MessagesManager;
                Task<bool> messagesRefreshTask = messagesManager.RefreshData(forceRefresh);

                // Both refreshes run at the same time. Result is read only after WhenAll, so it
                // cannot block, and if either task faults the exception is thrown from WhenAll.
                await Task.WhenAll(new[] { messagesRefreshTask, notificationRefreshTask });

                return notificationRefreshTask.Result || messagesRefreshTask.Result;
            }

            return false;
        }

        /// <summary>
        /// Adds message tiles to the notification tiles.
        /// </summary>
        /// <param name="messageSummaries">Messages to display.</param>
        /// <param name="tiles">The notification tiles to update.</param>
        private static void AddMessageNotificationTiles(List<MessageSummary> messageSummaries, List<NotificationTileBase> tiles)
        {
            if (messageSummaries != null)
            {
                foreach (MessageSummary messageSummary in messageSummaries)
                {
                    // Messages that have been read are left out; each unread one gets exactly one
                    // tile, either a friend request tile or a plain message tile.
                    if (!messageSummary.HasBeenRead)
                    {
                        tiles.Add(
                            MessageIsFriendRequest(messageSummary) ?
                            new FriendRequestNotificationTile(messageSummary) as NotificationTileBase :
                            new MessageNotificationTile(messageSummary) as NotificationTileBase);
                    }
                }
            }
        }

        /// <summary>
        /// Determines whether a message is a friend request.
        /// </summary>
        /// <param name="summary">Summary object to check.</param>
        /// <returns>whether the message is a friend request.</returns>
        private static bool MessageIsFriendRequest(MessageSummary summary)
        {
            return summary.MessageType == (uint)MessageType.FriendRequestReceivedMessage;
        }

        /// <summary>
        /// Comparison function to sort notifications.
        /// </summary>
        /// <param name="left">left notification to compare</param>
        /// <param name="right">right notification to compare</param>
        /// <returns>Comparison value.</returns>
        private static int CompareNotificationsBySentTime(NotificationTileBase left, NotificationTileBase right)
        {
            // The arguments are swapped on purpose so the sort runs newest first.
            return DateTime.Compare(right.SentDateTime, left.SentDateTime);
        }

        /// <summary>
        /// Adds game invite tiles to the notification tiles.
        /// </summary>
        /// <param name="invites">Invites to display.</param>
        /// <param name="tiles">The notification tiles to update.</param>
        /// <param name="refreshAction">The action to perform when refreshing.</param>
        /// <param name="serviceLocale">Service locale</param>
        private void AddGameInviteNotificationTiles(NotificationList invites, List<NotificationTileBase> tiles, Action refreshAction, string serviceLocale)
        {
            if (invites != null)
            {
                foreach (InvitationNotification invite in invites)
                {
                    switch (invite.Type)
                    {
                        case NotificationType.AutoMatch: // fall through
                        case NotificationType.PendingAutoMatch: // fall through
                        case NotificationType.TurnBased: // fall through
                        case NotificationType.PendingTurnBased: // fall through
                        case NotificationType.FriendMatch: // fall through
                        case NotificationType.PendingFriendMatch: // fall through
                        case NotificationType.CompetitionMatch: // fall through
                        case NotificationType.PendingCompetitionMatch:

                            // A read invite never gets a tile here; it only starts the server
                            // sync. An unread turn becomes a your-turn tile (it launches the game);
                            // an unread match invitation an invitation tile (it opens its page).
                            if (invite.Status == NotificationStatus.Read)
                            {
                                PerformSyncForInvite(invite, serviceLocale);
                            }
                            else if (invite.Type == NotificationType.TurnBased || invite.Type == NotificationType.PendingTurnBased)
                            {
                                tiles.Add(new YourTurnNotificationTile(invite, refreshAction));
                            }
                            else
                            {
                                tiles.Add(new GameInviteNotificationTile(invite, refreshAction));
                            }

                            break;
                        case NotificationType.Invalid:
                        // Invalid and any unrecognized type are still shown, as generic invite
                        // tiles.
                        default:
                            tiles.Add(new GameInviteNotificationTile(invite, refreshAction));
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Performs the sync with the service for the desired invite.
        /// </summary>
        /// <param name="invite">The invite to sync.</param>
        /// <param name="serviceLocale">Service locale</param>
        private void PerformSyncForInvite(InvitationNotification invite, string serviceLocale)
        {
            if (invite.NeedsServerSync)
            {
                // The task is only started here, not awaited. Refresh waits on it before syncing,
                // so the server update finishes before new data can replace the synchronized
                // status.
                this.PreRefreshTasks.Add(Container.Instance.XboxLiveServiceManager().UpdateViewedNotification(invite.Id, serviceLocale));
                // Cleared straight away so that repeated populates do not send the same viewed
                // update again.
                invite.NeedsServerSync = false;
            }
        }

        /// <summary>
        /// Updates the display state of the view model based on the current notification statuses.
        /// </summary>
        private void UpdateDisplayState()
        {
            // The message shows whenever the list is empty. The display flag is never reset, so it
            // only ever turns on.
            this.ShowZeroNotificationsMessage = this.NotificationTiles.Count == 0;
            if (this.NotificationTiles.Count > 0)
            {
                this.notificationsDisplayFlag = true;
                this.RefreshVisibility();
            }
        }
    }
}
