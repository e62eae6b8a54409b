/*
 * Backs a message-compose page. It holds recipients and a message body of at most 250 characters,
 * and keeps IsSendable and the character counter in step as the text changes. It sends through the
 * service manager behind a blocking wait. Activate and DeActivate flip a cancellation flag that
 * the send path checks after the service call, so results for a page already left are neither
 * shown nor acted on. If SetupAvatar has supplied a scene source, a successful send plays the
 * avatar send scene and waits briefly before navigating back.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    [DataContract(Namespace = "")]
    public class SendMessageViewModel : SendViewModelBase, IAvatarController
    {
        private const string ComponentName = "SendMessageViewModel";

        /// <summary>
        /// The counter appears only once the text is longer than this: at 201 characters but not at
        /// 200.
        /// </summary>
        private const int ShowMessageLengthAt = 200;

        /// <summary>
        /// Upper bound shown in the counter text; the MessageText setter enforces the same 250
        /// limit with its own literal.
        /// </summary>
        private const int MaximumMessageLength = 250;

        /// <summary>
        /// Gives the avatar send animation time to play before the page navigates back.
        /// </summary>
        private const int SendMessageAnimationDelay = 1000; // 1 second

        /// <summary>
        /// DeActivate sets this and Activate clears it. A send that completes after the page was
        /// left then returns early, without an error box or navigation.
        /// </summary>
        private bool isRequestCancelled;
        private string messageText;
        private GamesHubSceneSource sceneSource;
        private bool hasNoAvatar;

        public SendMessageViewModel()
        {
            this.IsUserInputAllowed = true;
        }

        public SendMessageViewModel(string gamertag)
            : this()
        {
            this.Recipients = gamertag;
        }

        [DataMember]
        public string MessageText
        {
            get
            {
                return this.messageText;
            }

            set
            {
                // Text of 251 or more characters is ignored entirely, not truncated, so the
                // previous value stays. Null is accepted and counts as length 0.
                if (value == null || value.Length < 251)
                {
                    this.SetPropertyValue(ref this.messageText, value);
                    // The counter and its visibility are computed from messageText, so they must
                    // be re-raised on every accepted change.
                    this.NotifyPropertyChanged("CharacterCountText");
                    this.NotifyPropertyChanged("IsCharacterCountVisible");
                    this.UpdateIsSendable();
                }
            }
        }

        public string CharacterCountText
        {
            get
            {
                // With 42 characters typed, the resource string is formatted with 42 and 250.
                int lengthOfMessageEntered = !string.IsNullOrEmpty(this.messageText) ? this.messageText.Length : 0;
                return string.Format(CultureInfo.CurrentCulture, Resource.SendMessagePage_CharacterCountString, lengthOfMessageEntered, MaximumMessageLength);
            }
        }

        public bool IsCharacterCountVisible
        {
            get
            {
                return !string.IsNullOrEmpty(this.messageText) && this.messageText.Length > ShowMessageLengthAt;
            }
        }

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

        /// <summary>
        /// Navigates back without sending and without touching any instance state.
        /// </summary>
        public static void Cancel()
        {
            Container.Instance.Conductor().GoBack();
        }

        public override void Activate()
        {
            base.Activate();
            this.isRequestCancelled = false;
        }

        public override void DeActivate()
        {
            base.DeActivate();
            this.isRequestCancelled = true;
        }

        public async void PerformSendMessage()
        {
            // Returns silently when recipients or text are blank, or a send already finished.
            if (!this.IsSendable)
            {
                return;
            }

            if (!this.IsNetworkAvailable)
            {
                await Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
                return;
            }

            // serviceErrorDetails stays null unless an exception is caught, so only exceptions
            // reach ShowSendFailedMessage. A non-zero response code is reported inside the try
            // instead.
            bool isSent = false;

            var serviceErrorDetails = default(ServiceErrorDetails);
            var generalExceptionErrorCode = 0;
            try
            {
                this.IsUserInputAllowed = false;

                Container.Instance.UIInterruptService().ShowBlockingWait(Resource.SendMessagePage_SendingOverlay, 900);

                var localeInfo = await GamerContextManager.GetAccountLocale();

                IXboxLiveServiceManager xboxLiveServices = Container.Instance.XboxLiveServiceManager();

                ResponseWithErrorCode dispatch = await xboxLiveServices.SendMessage(this.RecipientList, this.messageText, localeInfo);
                // If the page was deactivated during the call, the method exits here; the finally
                // block still restores input and hides the wait.
                if (this.isRequestCancelled)
                {
                    return;
                }

                if (dispatch.ErrorCode == 0)
                {
                    isSent = true;
                }
                else
                {
                    await Container.Instance.MessageBoxManager().Show(Resource.SendMessagePage_ErrorInSending_General_Msg, Resource.SendMessagePage_ErrorInSending_Title, Resource.MessageBox_OKButtonText, MessageBoxPriority.Urgent);
                }
            }
            catch (Exception ex)
            { 
                generalExceptionErrorCode = ex.HResult;
                serviceErrorDetails = new ServiceErrorDetails();
                ServiceErrorDetails.SetFromException(ex, serviceErrorDetails);
            }
            finally
            {
                this.IsUserInputAllowed = true;
                Container.Instance.UIInterruptService().HideBlockingWait();
            }

            // A cancelled request skips the error box, since its page is no longer active.
            if (isRequestCancelled == false && serviceErrorDetails != null)
            {
                await ShowSendFailedMessage(serviceErrorDetails, generalExceptionErrorCode);
            }

            if (isSent)
            {
                if (sceneSource != null)
                {
                    // Marking the send finished makes UpdateIsSendable turn IsSendable off, so the
                    // send cannot start again during the animation delay.
                    this.IsFinished = true;
                    this.UpdateIsSendable();

                    // Animation failures are swallowed so a successful send still navigates back.
                    try
                    {
                        sceneSource.MessageSceneSend();
                        await Task.Delay(SendMessageAnimationDelay);
                    }
                    catch (Exception)
                    { 
                        /* Do not surface this exception to the user */
                    }
                }

                // Reached only on success; without a scene source the navigation is immediate.
                GamesHub.Contracts.ContainerExtensions.Conductor(Container.Instance).GoBack();
            }
        }

        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            if (avatarSceneSource == null)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }

            // Stored before the gamer check, so a later successful send still calls
            // MessageSceneSend on it even when this method returns early.
            this.sceneSource = avatarSceneSource;

            var currentGamer = GamesHub.Model.ContainerExtensions.CurrentGamer(Toolkit.Common.Container.Instance);
            if (!await currentGamer.IsGamerLoaded)
            {
                return;
            }

            try
            {
                var manifestManager = Container.Instance.ModelManagerService().AvatarManifestManager;
                // A null binary means there is no avatar to load. HasNoAvatar lets the view react,
                // and no scene is loaded.
                var avatarBinary = await manifestManager.GetCurrentBinaryData(string.Empty, false, avatarSceneSource);
                if (avatarBinary == null)
                {
                    this.HasNoAvatar = true;
                    return;
                }

                avatarSceneSource.LoadSendMessageScene(avatarBinary);
            }
            catch (Exception)
            {
                /* Do not surface this exception to the user */
            }
        }

        /// <summary>
        /// Dropping the reference makes a later successful send skip the animation and its delay.
        /// </summary>
        public void CleanupAvatar()
        {
            this.sceneSource = null;
        }

        protected override void UpdateIsSendable()
        {
            // Recipients comes from the base class; whitespace-only text or recipients count as
            // empty.
            this.IsSendable = !string.IsNullOrWhiteSpace(this.Recipients) && !string.IsNullOrWhiteSpace(this.messageText) && !this.IsFinished;
        }

        private static Task<bool> ShowSendFailedMessage(ServiceErrorDetails serviceErrorDetails, int generalExceptionErrorCode)
        {
            if (serviceErrorDetails == null)
            {
                throw new ArgumentNullException("serviceErrorDetails");
            }

            string header;
            string messageBody;
            // Service errors carrying details choose between a specific message for one service
            // error code and the general one. Other exceptions get the catch-all text formatted
            // with the HResult.
            if (serviceErrorDetails.ErrorDetails != null)
            {
                header = Resource.SendMessagePage_ErrorInSending_Title;
                messageBody = serviceErrorDetails.ErrorDetails.LIVEnErrorCode == 0x803CEA62 ? Resource.SendMessagePage_ErrorInSending : Resource.SendMessagePage_ErrorInSending_General_Msg;
            }
            else
            {
                header = Resource.Error_Header;
                messageBody = string.Format(CultureInfo.CurrentUICulture, Resource.Error_Catchall, generalExceptionErrorCode);
            }

            // Returns the message box task so the caller waits until the user dismisses it.
            return Container.Instance.MessageBoxManager().Show(
                messageBody,
                header,
                Resource.MessageBox_OKButtonText,
                MessageBoxPriority.Urgent);
        }
    }
}
