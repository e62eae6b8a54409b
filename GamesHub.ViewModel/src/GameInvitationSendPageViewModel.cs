/*
 * Backs the page that sends a game invitation for one title and session, and loads the sender's
 * avatar and the game's icon and name for display. The constructor checks and stores the title and
 * session ids. Activate then waits for game initialization, finds the collection item whose AppId
 * matches, and sets the icon and message text; if none matches it offers the store page or exits.
 * SendInvite tags each entry of the base class's RecipientList as email or gamertag, sends the
 * request with the account locale under a blocking overlay, and reports success, after which the
 * app exits, or failure.
 */
namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.Serialization;
    using System.Windows.Media.Imaging;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using GamesHubNative;
    using Toolkit.Common;

    /// <summary>
    /// The empty namespace keeps the serialized data contract out of any XML namespace, so member
    /// names appear bare.
    /// </summary>
    [DataContract(Namespace = "")]
    public class GameInvitationSendPageViewModel : SendViewModelBase, IAvatarController
    {
        #region Fields

        private const string ComponentName = "GameInvitationSendPageViewModel";

        /// <summary>
        /// This prefix and the email one are put before each recipient by PrependedRecipientString
        /// to tell the backend how to resolve it.
        /// </summary>
        private const string GamerTagJoin = "gamertag:";

        private const string EmailTagJoin = "email:";

        /// <summary>
        /// A recipient containing this text anywhere is tagged as an email address; all other
        /// recipients are tagged as gamertags.
        /// </summary>
        private const string EmailDetectionString = "@";

        private Guid appId;

        private BitmapImage gameImage;

        private string messageText;

        private string sessionId;

        private uint titleId;

        private bool hasNoAvatar;

        /// <summary>
        /// Sent unchanged as InviteRequest.Data on every invitation.
        /// </summary>
        private readonly string inviteDataPlaceHolder = string.Empty;

        // This should be a non-zero string to act as input to the backend
        private readonly string inviteFriendRequestPlaceHolder = "0";

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// titleId arrives as text and must parse to a non-zero uint, so "abc" and "0" both throw
        /// ArgumentException while "12345" is stored as 12345; a blank sessionId throws
        /// ArgumentNullException even when it is empty rather than null.
        /// </summary>
        public GameInvitationSendPageViewModel(Guid appId, string titleId, string sessionId)
        {
            uint result;
            if (string.IsNullOrWhiteSpace(titleId) || !uint.TryParse(titleId, out result) || result == 0)
            {
                throw new ArgumentException("titleId must not be null or whitespace and a parsable non-zero uint", "titleId");
            }

            if (string.IsNullOrWhiteSpace(sessionId))
            {
                throw new ArgumentNullException("sessionId");
            }

            this.IsUserInputAllowed = true;
            this.AppId = appId;
            this.sessionId = sessionId;
            this.Recipients = string.Empty;
            this.titleId = result;
        }

        #endregion

        #region Public Properties

        public BitmapImage GameImage
        {
            get
            {
                return this.gameImage;
            }

            set
            {
                this.SetPropertyValue(ref this.gameImage, value, "GameImage");
            }
        }

        public string MessageText
        {
            get
            {
                return this.messageText;
            }

            set
            {
                this.SetPropertyValue(ref this.messageText, value, "MessageText");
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
                this.SetPropertyValue(ref this.hasNoAvatar, value, "HasNoAvatar");
            }
        }

        #endregion

        #region Other Public Members

        //// DataMember provides name so that it doesn't get obfuscated.

        [DataMember]
        public Guid AppId
        {
            get
            {
                return this.appId;
            }

            set
            {
                this.SetPropertyValue(ref this.appId, value, "AppId");
            }
        }

        #endregion

        #region Other Members

        /// <summary>
        /// Joins RecipientList with ";" and no trailing separator; for example ["a@b", "Player1"]
        /// gives "email:a@b;gamertag:Player1", and an empty list gives an empty string.
        /// </summary>
        private string PrependedRecipientString
        {
            get
            {
                var recipients = string.Empty;

                foreach (var recipient in this.RecipientList)
                {
                    // The separator is added only once something has already been appended, so the
                    // first entry has no leading ";".
                    if (!string.IsNullOrWhiteSpace(recipients))
                    {
                        recipients = recipients + ";";
                    }

                    if (recipient.Contains(EmailDetectionString))
                    {
                        recipients = recipients + GameInvitationSendPageViewModel.EmailTagJoin + recipient;
                    }
                    else
                    {
                        recipients = recipients + GameInvitationSendPageViewModel.GamerTagJoin + recipient;
                    }
                }

                return recipients;
            }
        }

        /// <summary>
        /// Ends the whole application rather than navigating back to a previous page.
        /// </summary>
        public static void LeavePage()
        {
            Container.Instance.AppInfo().ExitApplication();
        }

        /// <summary>
        /// Does nothing unless IsSendable is true. When the network is down it shows a notice and
        /// returns before input is disabled, so nothing needs restoring.
        /// </summary>
        public async void SendInvite()
        {
            if (this.IsSendable)
            {
                if (!this.IsNetworkAvailable)
                {
                    await Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
                    return;
                }

                var anySendFailures = false;
                // Any exception while building the request, reading the locale or sending is
                // reduced to a single failure flag that selects the message shown below.
                try
                {
                    // Input stays disabled for the whole send; the finally block re-enables it and
                    // hides the overlay on both success and failure.
                    this.IsUserInputAllowed = false;
                    InviteRequest inviteRequest = new InviteRequest();
                    inviteRequest.Data = this.inviteDataPlaceHolder;
                    inviteRequest.FriendRequest = this.inviteFriendRequestPlaceHolder;
                    inviteRequest.GameId = this.titleId;
                    inviteRequest.Recipients = this.PrependedRecipientString;
                    inviteRequest.SessionId = this.sessionId;

                    Container.Instance.UIInterruptService().ShowBlockingWait(Resource.SendMessagePage_SendingOverlay, 900);

                    var accountLocale = await GamerContextManager.GetAccountLocale();

                    await Container.Instance.XboxLiveServiceManager().SendInvitation(inviteRequest, accountLocale);
                }
                catch (Exception)
                {
                    anySendFailures = true;
                }
                finally
                {
                    this.IsUserInputAllowed = true;
                    Container.Instance.UIInterruptService().HideBlockingWait();
                }

                // After the user dismisses the success message the application exits; on failure
                // the page stays open with its recipients, so the user can send again.
                if (!anySendFailures)
                {
                    var shouldCloseApp = await Container.Instance.MessageBoxManager().Show(
                        Resource.GameInvitationSentPage_SuccessfulMessageBoxText, 
                        Resource.GameInvitationSentPage_SuccessfulMessageBoxTitle, 
                        Resource.GameInvitationSentPage_CloseButtonText, 
                        MessageBoxPriority.Immediate);
                    GameInvitationSendPageViewModel.LeavePage();
                }
                else
                {
                    await Container.Instance.MessageBoxManager().Show(
                        Resource.GameInvitationSentPage_FailureMessageBoxText, 
                        Resource.GameInvitationSentPage_FailureMessageBoxTitle,
                        Resource.GameInvitationSentPage_CloseButtonText,
                        MessageBoxPriority.Immediate);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Need to catch all native exceptions")]
        public async void SetupAvatar(GamesHubSceneSource avatarSceneSource)
        {
            if (avatarSceneSource == null)
            {
                throw new ArgumentNullException("avatarSceneSource");
            }

            var currentGamer = Container.Instance.CurrentGamer();
            if (await currentGamer.IsGamerLoaded)
            {
                try
                {
                    var avatarManifestManager = Container.Instance.ModelManagerService().AvatarManifestManager;
                    byte[] avatarBinaryData = await avatarManifestManager.GetCurrentBinaryData(string.Empty, false, avatarSceneSource);

                    if (avatarBinaryData != null)
                    {
                        avatarSceneSource.LoadSendMessageScene(avatarBinaryData);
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
        /// Left empty; it exists to satisfy IAvatarController.
        /// </summary>
        public void CleanupAvatar()
        {
            // Nothing need to be done here so far.
        }

        /// <summary>
        /// Calls base.Activate first, then waits for game initialization before using any model
        /// manager, and looks up the game only when an Xbox account is set up and signed in.
        /// </summary>
        public override async void Activate()
        {
            base.Activate();

            bool anyTitleFound = false;
            //// Wait for init manager to provide its GameFoundationReady task.  This allows the ViewModel
            //// constructors to be called after a required MainPageViewModel (and possibly more in the future?)
            //// have been constructed.
            await Container.Instance.InitializationManager().GameFoundationReady;

            if (Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                try
                {
                    var collectionItemManager = Container.Instance.ModelManagerService().CollectionItemManager;

                    var items = await collectionItemManager.GetCurrentData();
                    if (items != null)
                    {
                        foreach (var item in items)
                        {
                            Guid gameProductId;

                            // Collection items carry their AppId as text, so items whose AppId is
                            // not a valid Guid are skipped. The break keeps the first match only.
                            var gameProductIdWasGuid = Guid.TryParse(item.AppId, out gameProductId);
                            if (gameProductIdWasGuid && this.AppId.Equals(gameProductId))
                            {
                                // The cached icon may not be loaded yet; LoadIcon is tried once,
                                // and GameImage stays null if it returns false.
                                this.GameImage = item.Icon;

                                if (this.GameImage == null)
                                {
                                    if (await item.LoadIcon())
                                    {
                                        this.GameImage = item.Icon;
                                    }
                                }

                                this.SetMessageText(item.Name);

                                anyTitleFound = true;
                                break;
                            }
                        }
                    }

                    // Also reached when GetCurrentData returns null. OK opens the store details
                    // for AppId, and Cancel exits the application.
                    if (!anyTitleFound)
                    {
                        var learnMoreClicked = await Container.Instance.MessageBoxManager().Show(
                            Resource.GameInvitationSentPage_NotInstalledMessageBoxText, 
                            Resource.GameInvitationSentPage_FailureMessageBoxTitle, 
                            Resource.MessageBox_OKButtonText,
                            Resource.MessageBox_CancelButtonText,
                            MessageBoxPriority.Immediate);

                        if (learnMoreClicked)
                        {
                            Container.Instance.Launcher().LaunchMarketDetails(this.AppId);
                        }
                        else
                        {
                            Container.Instance.AppInfo().ExitApplication();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Only checks that the raw Recipients text is not blank; the entries themselves are not
        /// validated here.
        /// </summary>
        protected override void UpdateIsSendable()
        {
            this.IsSendable = !string.IsNullOrWhiteSpace(Recipients);
        }

        /// <summary>
        /// The resource string is a format pattern whose placeholder receives the game name,
        /// formatted with the current UI culture.
        /// </summary>
        private void SetMessageText(string gameName)
        {
            this.MessageText = string.Format(CultureInfo.CurrentUICulture, GamesHub.Resource.Resource.GameInvitationSentPage_MessageText, gameName);
        }

        #endregion
    }
}
