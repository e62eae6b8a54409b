using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Diagnostics.Contracts;
using System.Globalization;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Input;
using GamesHub.Contracts;
using GamesHub.Model;
using GamesHub.Resource;
using GamesHubNative;
using Toolkit.Common;

namespace GamesHub.ViewModel
{
    /// <summary>
    /// ViewModel for the message detail page.
    /// </summary>
    [DataContract(Namespace = "")]
    public class MessageDetailViewModel : GamesHubViewModelBase, IAvatarController
    {
        /// <summary>
        /// The component name for logging purposes.
        /// </summary>
        private const string ComponentName = "MessageDetailViewModel";

        /// <summary>
        /// Max time in milliseconds to wait when calling service to delete/block message/gamer.
        /// </summary>
        private const int ServiceCallTimeoutWindow = 3000;

        #region Backing Members

        /// <summary>
        /// Message Id currently bound to the view.
        /// </summary>
        private uint messageId;
        
        private string senderGamertag;

        /// <summary>
        /// Backing array for current message summary.
        /// </summary>
        private MessageSummary messageSummary;

        /// <summary>
        /// Backing for navigate to profile command.
        /// </summary>
        private ICommand navigateToProfile;
        
        /// <summary>
        /// Backing for hasNoAvatar member.
        /// </summary>
        private bool hasNoAvatar;

        #endregion

        /// <summary>
        /// Delegate for service call method to delete/block message.
        /// </summary>
        /// <param name="messageId">MessageId to delete.</param>
        /// <param name="locale">caller locale.</param>
        /// <returns>Task of ResponseWithErrorCode with the success or failure of the deletion.</returns>
        private delegate Task<ResponseWithErrorCode> ServiceResponseMethod(uint messageId, string locale);

        /// <summary>
        /// Enum for the various states of the service response.
        /// </summary>
        private enum ServiceResponseStatus
        {
            /// <summary>
            /// The service call returned a success flag.
            /// </summary>
            Success,

            /// <summary>
            /// The service call returned a failure flag.
            /// </summary>
            Failure,

            /// <summary>
            /// There was an internal error when calling the service.
            /// </summary>
            Error,

            /// <summary>
            /// The service call timed out.
            /// </summary>
            Timedout
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="MessageDetailViewModel" /> class.
        /// </summary>
        /// <param name="summary">Summary of the message to display.</param>
        public MessageDetailViewModel(MessageSummary summary) : base(false)
        {
            if (summary == null)
            {
                throw new ArgumentNullException("summary");
            }

            // The summary is assigned first, so its setter raises notices for the dependent
            // properties. MessageId and SenderGamertag are then copied from it so they can be
            // serialized as data members.
            this.MessageSummary = summary;
            this.MessageId = summary.MessageId;
            this.SenderGamertag = summary.SenderGamertag;
        }

        #region Public Properties

        /// <summary>
        /// Gets the gamer currently signed in.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data binding")]
        public XboxLiveGamer CurrentGamer
        {
            get
            {
                return Container.Instance.CurrentGamer().Gamer;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the delete button should be enabled.
        /// </summary>
        public bool DeleteEnabled
        {
            get
            {
                Contract.Ensures(null != this.MessageSummary || Contract.Result<bool>() == false);
                return null != this.MessageSummary && this.MessageSummary.CanDelete;
            }
        }

        /// <summary>
        /// Gets or sets the message id.
        /// </summary>
        [DataMember]
        public uint MessageId
        {
            get
            {
                return this.messageId;
            }

            set
            {
                this.messageId = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the gamertag of the sender.
        /// </summary>
        [DataMember]
        public string SenderGamertag
        {
            get
            {
                return this.senderGamertag;
            }

            set
            {
                this.SetPropertyValue(ref this.senderGamertag, value);
            }
        }

        /// <summary>
        /// Gets the command used to navigate to the profile page.
        /// </summary>
        public ICommand NavigateToProfile
        {
            get 
            {
                Contract.Ensures(Contract.Result<ICommand>() != null);
                // The command is created lazily on first access and then reused. Every binding
                // gets the same instance.
                return this.navigateToProfile ??
                    (this.navigateToProfile = new DelegateCommand(p => this.NavigateToProfilePage(), null));
            }
        }

        /// <summary>
        /// Gets a value indicating whether the sender of the message is the gamer currently signed in.
        /// </summary>
        public bool SenderIsSelf
        {
            get
            {
                // The gamertag comparison ignores case, so tags differing only in letter case are
                // treated as the same gamer. This decides which profile page NavigateToProfilePage
                // opens.
                return String.Equals(CurrentGamer.GamerTag,
                    this.SenderGamertag,
                    StringComparison.OrdinalIgnoreCase);
            }
        }

        /// <summary>
        /// Gets a value indicating whether spacing is needed between the special instructions and the text body.
        /// </summary>
        public bool IsSpacerNeeded
        {
            get
            {
                Contract.Ensures(Contract.Result<bool>() == false
                    || (null != this.MessageSummary && null != this.MessageSummary.MessageDetails));

                // A spacer is needed only when both the hint and the body have visible text. A
                // whitespace-only value counts as empty.
                return null != this.MessageSummary
                       && null != this.MessageSummary.MessageDetails
                       && !String.IsNullOrWhiteSpace(this.SpecialInstructions)
                       && !String.IsNullOrWhiteSpace(this.MessageSummary.MessageDetails.MessageBody);
            }
        }

        /// <summary>
        /// Gets a value containing the special instructions for special message types.
        /// </summary>
        public string SpecialInstructions
        {
            get
            {
                if (null == this.MessageSummary)
                {
                    return String.Empty;
                }

                string instructions = String.Empty;

                // The checks run in a fixed priority order. Voice wins over image, and either wins
                // over the invite types, so a message matching several conditions gets only the
                // first hint. Any other message type gets an empty string.
                if (this.MessageSummary.HasVoice)
                {
                    instructions = Resource.Resource.MessageDetailPage_VoiceMessageInstructions;
                }
                else if (this.MessageSummary.HasImage)
                {
                    instructions = Resource.Resource.MessageDetailPage_PictureMessageInstructions;
                }
                else if (this.MessageSummary.MessageType == (uint)MessageType.PartyInvite)
                {
                    instructions = Resource.Resource.MessageDetailPage_PartyInviteInstructions;
                }
                else if (this.MessageSummary.MessageType == (uint)MessageType.VideoChatInvite)
                {
                    // Only the video chat hint is a format string. It is filled with the sender's
                    // gamertag under the current culture.
                    instructions = String.Format(
                        CultureInfo.CurrentCulture,
                        Resource.Resource.MessageDetailPage_VideoChatInviteInstructions,
                        this.MessageSummary.SenderGamertag);
                }
                else if (this.MessageSummary.MessageType == (uint)MessageType.VoiceChatInvite)
                {
                    instructions = Resource.Resource.MessageDetailPage_VoiceChatInviteInstructions;
                }

                return instructions;
            }
        }
        
        /// <summary>
        /// Gets or sets a value indicating whether there's no avatar for this gamer.
        /// </summary>
        public bool HasNoAvatar
        {
            get
            {
                return this.hasNoAvatar;
            }

            set
            {
                this.SetPropertyValue(ref this.hasNoAvatar, value);
            }
        }

        #endregion

        #region Internal Properties

        /// <summary>
        /// Gets or private sets summary data for the current message along with parsed details.
        /// </summary>
        public MessageSummary MessageSummary
        {
            get
            {
                return this.messageSummary;
            }

            private set
            {
                this.SetPropertyValue(ref this.messageSummary, value);
                // The summary setter raises change notices for these three properties as well.
                // They derive only from MessageSummary, so the binding would otherwise keep stale
                // values.
                this.NotifyPropertyChanged("SpecialInstructions");
                this.NotifyPropertyChanged("DeleteEnabled");
                this.NotifyPropertyChanged("IsSpacerNeeded");
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sends a reply to the current message.
        /// </summary>
        public void ReplyToMessage()
        {
            Container.Instance.Conductor().NavigateToSendMessage(SenderGamertag);
        }

        /// <summary>
        /// Deletes the message.
        /// </summary>
        public async void DeleteMessage()
        {
            if (IsNetworkAvailable)
            {
                bool success = await MessageDetailViewModel.DeleteMessage(this.MessageId);

                if (success)
                {
                    Container.Instance.Conductor().GoBack();
                }
            }
            else
            {
                await Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
            }
        }

        /// <summary>
        /// Blocks the sender.
        /// </summary>
        public async void BlockSender()
        {
            if (IsNetworkAvailable)
            {
                bool block = await Container.Instance.MessageBoxManager().Show(
                    Resource.Resource.MessageDetailPage_BlockUser_Msg_Body,
                    Resource.Resource.MessageDetailPage_BlockUser_Msg_Title,
                    Resource.Resource.AppBar_BlockMenuItem,
                    Resource.Resource.AppBar_CancelIconText);
                // Only the confirming button, the block item, makes the result true. Cancel, or
                // dismissing the box, leaves the sender unblocked.
                if (block)
                {
                    bool success = await MessageDetailViewModel.BlockSender(this.MessageId);

                    if (success)
                    {
                        Container.Instance.Conductor().GoBack();
                    }
                }
            }
            else
            {
                await Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
            }
        }

        /// <summary>
        /// Setup the specified avatar scene source for the current sender's avatar.
        /// </summary>
        /// <param name="avatarSceneSource">Avatar scene source to load.</param>
        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            if (null == avatarSceneSource)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }

            // When the sender's gamertag is empty or whitespace, no avatar is requested and
            // HasNoAvatar stays false.
            if (!string.IsNullOrWhiteSpace(this.SenderGamertag))
            {
                try
                {
                    AvatarManifestManager manager = Container.Instance.ModelManagerService().AvatarManifestManager;
                    byte[] buffer =
                        await manager.GetCurrentBinaryData(this.SenderGamertag, false, avatarSceneSource);

                    // A null buffer means no avatar data exists for this gamer. The view is told
                    // through HasNoAvatar rather than by loading an empty scene.
                    if (null != buffer)
                    {
                        avatarSceneSource.LoadMessageDetailsScene(buffer);
                    }
                    else
                    {
                        this.HasNoAvatar = true;
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Cleanup method for the avatar scene. Currently the view model does nothing.
        /// </summary>
        public void CleanupAvatar()
        {
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Populates data on the page from the manager's cached data.
        /// </summary>
        /// <returns>
        /// Returns true if the items were loaded from the cache and the page
        /// rendering can proceed, false otherwise (data is being refreshed).
        /// </returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            await this.UpdateMessageSummary();

            // A null summary means the message is no longer in the cached data, for example after
            // it was deleted. Leaving the page is the response to that.
            if (null == this.MessageSummary)
            {
                Container.Instance.Conductor().GoBack();
                return false;
            }

            // The summary can be present before its details are loaded. Returning false in that
            // case signals that the data is still being refreshed.
            return null != this.MessageSummary.MessageDetails;
        }

        /// <summary>
        /// Refreshes the data from the service.
        /// </summary>
        /// <param name="forceRefresh">Forces a refresh.</param>
        /// <returns>
        /// Returns the result of refreshing the message summaries.
        /// </returns>
        protected override async Task<bool> Refresh(bool forceRefresh)
        {
            bool returnValue = false;

            MessagesManager manager = Container.Instance.ModelManagerService().MessagesManager;

            // refresh message summaries
            returnValue = await manager.RefreshData(forceRefresh);

            // refresh message details
            await manager.GetMessageDetails(this.MessageId);

            return returnValue;
        }

        #endregion

        #region Private Static Methods

        /// <summary>
        /// Deletes a message given its associated messageId.
        /// </summary>
        /// <param name="messageId">Id of the message to delete.</param>
        /// <returns>Task containing the boolean result.</returns>
        private static async Task<bool> DeleteMessage(uint messageId)
        {
            IXboxLiveServiceManager service = Container.Instance.XboxLiveServiceManager();

            bool success = await MessageDetailViewModel.PerformServiceRequestAndInterpretResponse(
                messageId,
                Resource.Resource.MessageDetailsPage_DeletingOverlay,
                service.DeleteMessage,
                MessageDetailViewModel.DeleteMessageSuccess,
                MessageDetailViewModel.DeleteMessageFailed,
                Resource.Resource.MessageDetailPage_DeleteMessage_Error,
                Resource.Resource.MessageDetailPage_DeleteMessage_Failure,
                Resource.Resource.MessageDetailPage_DeleteMessage_Timeout);

            return success;
        }

        /// <summary>
        /// Deletion success callback.
        /// </summary>
        private static void DeleteMessageSuccess()
        {
            // Invalidating the message cache makes the list drop the deleted message when it is
            // next loaded.
            Container.Instance.ModelManagerService().MessagesManager.Invalidate();
        }

        /// <summary>
        /// Deletion failed callback.
        /// </summary>
        /// <param name="messageId">Id of the message to delete.</param>
        private static void DeleteMessageFailed(uint messageId)
        {
        }

        /// <summary>
        /// Blocks a gamer given associated messageId.
        /// </summary>
        /// <param name="messageId">Id of the message from the gamer.</param>
        /// <returns>Task containing the block result.</returns>
        private static async Task<bool> BlockSender(uint messageId)
        {
            IXboxLiveServiceManager service = Container.Instance.XboxLiveServiceManager();

            bool success = await MessageDetailViewModel.PerformServiceRequestAndInterpretResponse(
                messageId,
                Resource.Resource.YouProfilePage_UpdatingOverlay,
                service.BlockSender,
                MessageDetailViewModel.BlockSenderSuccess,
                MessageDetailViewModel.BlockSenderFailed,
                Resource.Resource.MessageDetailPage_BlockSender_Error,
                Resource.Resource.MessageDetailPage_BlockSender_Failure,
                Resource.Resource.MessageDetailPage_BlockSender_Timeout);

            return success;
        }

        /// <summary>
        /// Block success callback.
        /// </summary>
        private static void BlockSenderSuccess()
        {
            // Blocking changes both the messages and the friend list, so both caches are
            // invalidated.
            Container.Instance.ModelManagerService().MessagesManager.Invalidate();
            Container.Instance.ModelManagerService().FullFriendListManager.Invalidate();
        }

        /// <summary>
        /// Block failed callback.
        /// </summary>
        /// <param name="messageId">Id of the message to delete.</param>
        private static void BlockSenderFailed(uint messageId)
        {
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Perform a service request and interprets the response.
        /// </summary>
        /// <param name="messageId">Message Id to use in the service call.</param>
        /// <param name="blockingWaitOverlayText">Text to display for the UI lock overlay.</param>
        /// <param name="serviceMethod">Service call to use.</param>
        /// <param name="successAction">Action to call when the service succeeds.</param>
        /// <param name="failedAction">Action to call when the service fails.</param>
        /// <param name="errorMessage">Message to use for error alerts.</param>
        /// <param name="failureMessage">Message to use for failure alerts.</param>
        /// <param name="timedoutMessage">Message to use for timeout alerts.</param>
        /// <returns>Task of a bool indicating a success.</returns>
        private static async Task<bool> PerformServiceRequestAndInterpretResponse(
            uint messageId,
            string blockingWaitOverlayText,
            ServiceResponseMethod serviceMethod,
            Action successAction,
            Action<uint> failedAction,
            string errorMessage,
            string failureMessage,
            string timedoutMessage)
        {
            // The status starts as Success, and InterpretResponseStatus shows no alert for
            // Success. So only the Failure, Timedout and Error branches below produce a message
            // box.
            ServiceResponseStatus status = ServiceResponseStatus.Success;
            bool success = false;

            try
            {
                Container.Instance.UIInterruptService().ShowBlockingWait(blockingWaitOverlayText);

                string locale = await GamerContextManager.GetAccountLocale();

                Task<ResponseWithErrorCode> request = serviceMethod(messageId, locale);

                // Wait for this task to finish, or time-out after configured interval.
                Task firstCompleted = await Task.WhenAny(request, Task.Delay(MessageDetailViewModel.ServiceCallTimeoutWindow));

                if (firstCompleted == request)
                {
                    // The request has already completed at this point, so awaiting it only unwraps
                    // the result. If the request faulted, this await rethrows, and the catch below
                    // reports that as Error rather than Failure.
                    ResponseWithErrorCode response = await request;

                    // Only an error code of exactly zero counts as success. Any other code,
                    // including an unrecognised one, goes to the failure path.
                    if (0 == response.ErrorCode)
                    {
                        successAction();
                        success = true;
                    }
                    else
                    {
                        failedAction(messageId);
                        status = ServiceResponseStatus.Failure;
                    }
                }
                else
                {
                    status = ServiceResponseStatus.Timedout;
                }
            }
            catch (Exception)
            {
                status = ServiceResponseStatus.Error;
            }

            // The wait overlay is hidden here, after the catch, so it is removed whichever way the
            // request ended, including when it threw. It has to go before the alert is shown, or
            // the alert would sit under the blocking overlay.
            Container.Instance.UIInterruptService().HideBlockingWait();

            // The alert is awaited before the method returns. Callers therefore navigate back, or
            // stay on the page, only after the user has dismissed the alert.
            await MessageDetailViewModel.InterpretResponseStatus(
                status,
                errorMessage,
                failureMessage,
                timedoutMessage);

            // This is true only when the service answered with error code zero inside the timeout
            // window. Callers use it to decide whether to leave the page.
            return success;
        }

        /// <summary>
        /// Show the appropriate alert message according to the status of the service call.
        /// </summary>
        /// <param name="status">Status of service call.</param>
        /// <param name="errorMessage">Message for error status.</param>
        /// <param name="failureMessage">Messsage for failure status.</param>
        /// <param name="timedoutMessage">Message for timed-out status.</param>
        private static async Task InterpretResponseStatus(ServiceResponseStatus status, string errorMessage, string failureMessage, string timedoutMessage)
        {
            switch (status)
            {
                case ServiceResponseStatus.Failure:
                    await Container.Instance.MessageBoxManager()
                        .Show(failureMessage, string.Empty, Resource.Resource.MessageBox_OKButtonText);
                    break;

                case ServiceResponseStatus.Timedout:
                    await Container.Instance.MessageBoxManager()
                        .Show(timedoutMessage, string.Empty, Resource.Resource.MessageBox_OKButtonText);
                    break;

                case ServiceResponseStatus.Error:
                    await Container.Instance.MessageBoxManager()
                        .Show(errorMessage, string.Empty, Resource.Resource.MessageBox_OKButtonText);
                    break;
            }
        }

        /// <summary>
        /// Navigates to profile page..
        /// </summary>
        private void NavigateToProfilePage()
        {
            if (this.SenderIsSelf)
            {
                Container.Instance.Conductor().NavigateToProfile();
            }
            else
            {
                Container.Instance.Conductor().NavigateToYouProfilePage(SenderGamertag);
            }
        }

        /// <summary>
        /// Updates the cached message summary.
        /// </summary>
        /// <returns>Task.</returns>
        private async Task UpdateMessageSummary()
        {
            MessagesManager manager = Container.Instance.ModelManagerService().MessagesManager;
            List<MessageSummary> allMessages = await manager.GetCurrentData();
            // Find returns null when the id is not in the cached list, and the summary becomes
            // null when the list itself is null. Either way PopulateFromCurrentData then navigates
            // back.
            this.MessageSummary =
                null == allMessages ? null : this.MessageSummary = allMessages.Find(s => s.MessageId == this.MessageId);
        }
        #endregion
    }
}
