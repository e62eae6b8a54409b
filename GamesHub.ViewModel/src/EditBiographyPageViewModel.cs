namespace GamesHub.ViewModel
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Globalization;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Windows.Input;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHub.Resource;
    using Toolkit.Common;

    /// <summary>
    /// Edit Personal Info Page ViewModel.
    /// </summary>
    [DataContract(Namespace = "")]
    public class EditBiographyPageViewModel : GamesHubViewModelBase
    {
        /// <summary>
        ///     Send profile bio update result.
        /// </summary>
        private enum SendProfileUpdateResult
        {
            /// <summary>
            ///     OK.
            /// </summary>
            Success = 0,

            /// <summary>
            ///     The update failed.
            /// </summary>
            Failed,

            /// <summary>
            ///     The update timed out.
            /// </summary>
            Timeout
        }

        private const string ComponentName = "EditBiographyPageViewModel";
        
        /// <summary>
        /// Change Gamertag
        /// </summary>
        private const string ChangeGamertagUrl = "https://windowsphone.xbox.com/mobile/changegamertag?Gamertag={0}";
        /// <summary>
        /// How to change Gamertag
        /// </summary>
        private const string HowToChangeGamertagUrl = "https://windowsphone.xbox.com/mobile/howtochangegamertag?Gamertag={0}";
        /// <summary>
        /// Microsoft account
        /// </summary>
        private const string MicrosoftAccountUrl = "https://windowsphone.xbox.com/mobile/accountlinking?Gamertag={0}";
        /// <summary>
        /// Privacy Settings
        /// </summary>
        private const string PrivacySettingsUrl = "https://live.xbox.com/en-US/Account/Settings?skin=WP8&Gamertag={0}";
        private const string UrlSeperator = "&";
        private const string TicketPrefix = "tk";

        /// <summary>
        /// Maximum length of the display name.
        /// </summary>
        private const int MaxDisplayNameLength = 129;

        /// <summary>
        /// Maximum length of the motto.
        /// </summary>
        private const int MaxMottoLength = 21;

        /// <summary>
        /// Maximum length of the location.
        /// </summary>
        private const int MaxLocationLength = 40;

        /// <summary>
        /// Maximum length of the bio.
        /// </summary>
        private const int MaxBioLength = 499;

        /// <summary>
        /// Number of milliseconds to wait to download profile response before timeout.
        /// </summary>
        private const int SaveProfileTimeoutWindow = 15000;

        /// <summary>
        /// Backing variable for the Display name property.
        /// </summary>
        private string displayName;

        /// <summary>
        /// Backing variable for the Motto property.
        /// </summary>
        private string motto;

        /// <summary>
        /// Backing variable for the location property.
        /// </summary>
        private string location;

        /// <summary>
        /// Backing variable for the bio property.
        /// </summary>
        private string bio;

        /// <summary>
        /// Backing variable indicating whether cancel button is enabled/disabled.
        /// </summary>
        private bool cancelEnabled;

        /// <summary>
        /// Backing variable indicating whether the save button is enabled/disabled.
        /// </summary>
        private bool saveEnabled;

        /// <summary>
        /// Backing variable indicating the appopriate text for the privacy settings.
        /// </summary>
        private string privacySettingsDescription;

        /// <summary>
        /// Backing veriable indicating whether the user is allowed one free gamertag change.
        /// </summary>
        private bool eligibleForFreeGamertagChange;

        /// <summary>
        /// Backing variable to store any changes that are pending to be saved.
        /// </summary>
        private SendProfileUpdate pendingChanges;

        /// <summary>
        /// Initializes a new instance of the <see cref="EditBiographyPageViewModel" /> class.
        /// </summary>
        public EditBiographyPageViewModel()
            : base(false)
        {
            // We will use currently signed in gamer as our data provider and get him directly from the service manager
            this.UpdateDisplayProperties();
        }

        /// <summary>
        /// Gets maximum linit on text length for display name.
        /// </summary>
        public static int DisplayNameMaxTextLength
        {
            get { return MaxDisplayNameLength; }
        }

        /// <summary>
        /// Gets maximum linit on text length for motto.
        /// </summary>
        public static int MottoMaxTextLength
        {
            get { return MaxMottoLength; }
        }

        /// <summary>
        /// Gets maximum linit on text length for location.
        /// </summary>
        public static int LocationMaxTextLength
        {
            get { return MaxLocationLength; }
        }

        /// <summary>
        /// Gets maximum linit on text length for bio.
        /// </summary>
        public static int BioMaxTextLength
        {
            get { return MaxBioLength; }
        }

        /// <summary>
        /// Gets the static Gamer Object
        /// </summary>
        public static XboxLiveGamer Gamer
        {
            get
            {
                // The current gamer is looked up from the container on every access, so each read
                // reflects whoever is signed in at that moment.
                return (Toolkit.Common.Container.Instance.CurrentGamer()).Gamer;
            }
        }

        /// <summary>
        ///     Gets or sets display name.
        /// </summary>
        [DataMember]
        public string DisplayName
        {
            get
            {
                return this.displayName;
            }

            set
            {
                this.SetPropertyValue(ref this.displayName, value);
                // The matching counter property is computed, so it needs an explicit change
                // notification to refresh.
                this.NotifyPropertyChanged("DisplayNameTextCount");
                // Each field setter recomputes SaveEnabled. The setter guard means this has no
                // effect while a save is pending.
                this.SaveEnabled = this.ChangesMade();
            }
        }

        /// <summary>
        /// Gets amount of text of display name and maximum allowed.
        /// </summary>
        public string DisplayNameTextCount
        {
            get { return FormatTextCount(this.DisplayName, MaxDisplayNameLength); }
        }

        /// <summary>
        ///     Gets or sets motto.
        /// </summary>
        [DataMember]
        public string Motto
        {
            get
            {
                return this.motto;
            }

            set
            {
                this.SetPropertyValue(ref this.motto, value);
                this.NotifyPropertyChanged("MottoTextCount");
                this.SaveEnabled = this.ChangesMade();
            }
        }

        /// <summary>
        /// Gets amount of text of motto and maximum allowed.
        /// </summary>
        public string MottoTextCount
        {
            get { return FormatTextCount(this.Motto, MaxMottoLength); }
        }

        /// <summary>
        ///     Gets or sets location.
        /// </summary>
        [DataMember]
        public string Location
        {
            get
            {
                return this.location;
            }

            set
            {
                this.SetPropertyValue(ref this.location, value);
                this.NotifyPropertyChanged("LocationTextCount");
                this.SaveEnabled = this.ChangesMade();
            }
        }

        /// <summary>
        /// Gets amount of text of location and maximum allowed.
        /// </summary>
        public string LocationTextCount
        {
            get { return FormatTextCount(this.Location, MaxLocationLength); }
        }

        /// <summary>
        ///     Gets or sets bio.
        /// </summary>
        [DataMember]
        public string Bio
        {
            get
            {
                return this.bio;
            }

            set
            {
                this.SetPropertyValue(ref this.bio, value);
                this.NotifyPropertyChanged("BioTextCount");
                this.SaveEnabled = this.ChangesMade();
            }
        }

        /// <summary>
        /// Gets amount of text of bio and maximum allowed.
        /// </summary>
        public string BioTextCount
        {
            get { return FormatTextCount(this.Bio, MaxBioLength); }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this save button is in disabled state.
        /// </summary> 
        public bool SaveEnabled
        {
            get
            {
                return this.saveEnabled;
            }

            set
            {
                // Cannot Modify saveEnabled using UI while a request is in progress.
                if (null == this.pendingChanges)
                {
                    this.SetPropertyValue(ref this.saveEnabled, value);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this cancel button is in disabled state.
        /// </summary> 
        public bool CancelEnabled
        {
            get
            {
                return this.cancelEnabled;
            }

            set
            {
                this.SetPropertyValue(ref this.cancelEnabled, value);
            }
        }

        /// <summary>
        /// Gets the OpenChangeGamertagUrl.
        /// </summary>
        public ICommand OpenChangeGamertagUrl
        {
            get
            {
                if (null == this.openChangeGamertagUrl)
                {
                    this.openChangeGamertagUrl = new DelegateCommand(
                        p =>
                        {
                            // Eligibility is read at click time, so the link follows the latest
                            // value loaded by PopulateFromCurrentData.
                            OpenUrl(string.Format(CultureInfo.InvariantCulture, this.EligibleForFreeGamertagChange ? ChangeGamertagUrl : HowToChangeGamertagUrl, Gamer.GamerTag));
                        },
                        null);
                }

                return this.openChangeGamertagUrl;
            }
        }
        private ICommand openChangeGamertagUrl;

        /// <summary>
        /// Gets the OpenMicrosoftAccount.
        /// </summary>
        public ICommand OpenMicrosoftAccountUrl
        {
            get
            {
                if (null == this.openMicrosoftAccountUrl)
                {
                    this.openMicrosoftAccountUrl = new DelegateCommand(
                        p =>
                        {
                            OpenUrl(string.Format(CultureInfo.InvariantCulture, MicrosoftAccountUrl, Gamer.GamerTag));
                        },
                        null);
                }

                return this.openMicrosoftAccountUrl;
            }
        }
        private ICommand openMicrosoftAccountUrl;

        /// <summary>
        /// Gets the OpenPrivacySettingsUrl.
        /// </summary>
        public ICommand OpenPrivacySettingsUrl
        {
            get
            {
                if (null == this.openPrivacySettingsUrl)
                {
                    this.openPrivacySettingsUrl = new DelegateCommand(
                        async p =>
                        {
                            // The privacy URL is the only link that carries a security token. The
                            // other links open with just the gamertag.
                            string privacyUrlWithTicket = await AddSecurityTicket(string.Format(CultureInfo.InvariantCulture, PrivacySettingsUrl, Gamer.GamerTag));
                            OpenUrl(privacyUrlWithTicket);
                        },
                        null);
                }

                return this.openPrivacySettingsUrl;
            }
        }

        private ICommand openPrivacySettingsUrl;

        /// <summary>
        /// Gets PrivacySettingsDescription.
        /// </summary>
        public string PrivacySettingsDescription
        {
            get
            {
                return this.privacySettingsDescription;
            }

            private set
            {
                this.SetPropertyValue(ref this.privacySettingsDescription, value);
            }
        }

        /// <summary>
        /// Gets a value indicating whether to allow privacy setting editting.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Data Binding")]
        public bool IsPrivacyEditingEnabled
        {
            get
            {
                // Only display privacy settings if the child or teen is not parentally contolled with communication settings disabled, since the only place they are able to be changed is via the XBox console.
                return !Gamer.IsParentallyControlled || Gamer.ParentalControlGroup != ParentalControlGroup.Child;
            }
        }

        /// <summary>
        /// Gets a message for the change Gamertag link.
        /// </summary>
        public string ChangeGamertagMessage
        {
            get
            {
                return this.EligibleForFreeGamertagChange ? Resource.EditBiographyPage_RedeemFreeGamertagChange : Resource.EditBiographyPage_ChangeGamertagDescription;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the user is allowed one free gamertag change.
        /// </summary>
        private bool EligibleForFreeGamertagChange
        {
            get
            {
                return this.eligibleForFreeGamertagChange;
            }

            set
            {
                this.eligibleForFreeGamertagChange = value;
                // ChangeGamertagMessage depends on this value, so its binding is refreshed here.
                this.NotifyPropertyChanged("ChangeGamertagMessage");
            }
        }

        /// <summary>
        /// Activate this object and respond to appropriate messages.
        /// </summary>
        public override void Activate()
        {
            base.Activate();
            // Cancel is re-enabled on every activation. It is disabled again only while a save is
            // locked.
            this.CancelEnabled = true;

            // Add a handler for when the backkey is pressed.
            Toolkit.Common.Container.Instance.Resolve<IShellCommon>().BackKeyPress += this.EditBiographyPageViewModel_BackKeyPress;
        }

        /// <summary>
        /// DeActivate this object and respond to appropriate messages.
        /// </summary>
        public override void DeActivate()
        {
            base.DeActivate();

            // Removing the handler for when the backkey is pressed.
            Toolkit.Common.Container.Instance.Resolve<IShellCommon>().BackKeyPress -= this.EditBiographyPageViewModel_BackKeyPress;
        }

        /// <summary>
        /// Save all the changes made to the bio.
        /// </summary>
        public async void SaveChanges()
        {
            if (!this.IsNetworkAvailable)
            {
                // With no network, nothing is sent and the page stays open.
                await Toolkit.Common.Container.Instance.MessageBoxManager().ShowNetworkNotAvailable();
            }
            else
            {
                var done = true;

                // If nothing changed, no request is made and done stays true, so the page simply
                // navigates back.
                if (this.SaveEnabled)
                {
                    this.LockUserControl();

                    var result = await this.SendChanges();

                    // Only Success returns true. Timeout and Failed first show a message box, then
                    // the controls are unlocked so the user can retry.
                    done = await InterpretSendResult(result);
                }

                if (done)
                {
                    Toolkit.Common.Container.Instance.Conductor().GoBack();
                }
                else
                {
                    this.UnlockUserControl();
                }
            }
        }

        /// <summary>
        /// Cancel all the changes made to the bio.
        /// </summary>
        public async void CancelChanges()
        {
            // Ignore the request while a save is in progress.
            if (this.pendingChanges == null)
            {
                // When there are no unsaved edits, the page goes back without asking.
                var discardChanges = true;

                if (this.SaveEnabled)
                {
                    // The message box returns true when the user picks the discard option. Any
                    // other choice keeps the page open.
                    discardChanges = await Toolkit.Common.Container.Instance.MessageBoxManager().Show(
                        Resource.EditBiographyPage_DiscardChangesMessage,
                        Resource.EditBiographyPage_DiscardChangesMessageTitle,
                        Resource.EditBiographyPage_DiscardChanges_DiscardText,
                        Resource.EditBiographyPage_DiscardChanges_CancelText,
                        MessageBoxPriority.High);
                }

                if (discardChanges)
                {
                    Toolkit.Common.Container.Instance.Conductor().GoBack();
                }
            }
        }

        /// <summary>
        /// Populates this ViewModel from the profile .
        /// </summary>
        /// <returns>Returns true if the Gamer is loaded, otherwise, false.</returns>
        protected override async Task<bool> PopulateFromCurrentData()
        {
            var profileManager = Toolkit.Common.Container.Instance.ModelManagerService().ProfileManager;

            var loaded = await profileManager.IsGamerLoaded;
            // If the gamer is not loaded yet, save stays disabled and the privacy text falls back
            // to the Unknown case, which the switch below maps to the self-only description.
            this.SaveEnabled = loaded ? this.ChangesMade() : false;
            this.UpdatePrivacySettingsString(loaded ? Gamer.ShowGamerProfile : ProfileSharing.Unknown);

            var profile = await profileManager.GetCurrentData();
            // A null profile is treated as not eligible for a free gamertag change.
            this.EligibleForFreeGamertagChange = profile != null && profile.FreeGamertagChangeEligible;

            return loaded;
        }

        /// <summary>
        /// Refresh the Gamer object
        /// </summary>
        /// <param name="forceRefresh">if set to <c>true</c> [force refresh].</param>
        /// <returns>
        /// A <see cref="T:System.Threading.Tasks.Task" /> representing the result of the asynchronous operation.
        /// </returns>
        protected override Task<bool> Refresh(bool forceRefresh)
        {
            ProfileManager profileManager = Toolkit.Common.Container.Instance.ModelManagerService().ProfileManager;

            return profileManager.RefreshGamer(forceRefresh);
        }

        /// <summary>
        /// Adds a Xbox Live security token to the specified URL.
        /// </summary>
        /// <param name="uriBase">The URL to which to add the security token.</param>
        /// <returns>A <see cref="T:System.String" /> object that represents the URL that contains the security token.</returns>
        private static async Task<string> AddSecurityTicket(string uriBase)
        {
            // The token is requested fresh for each click of the privacy link, so the returned URL
            // is built anew each time.
            string ticket = await Toolkit.Common.Container.Instance.TokenManager().GetMsaTicket(false);

            // The token is appended as a further query parameter. For example, a base ending in
            // "Gamertag=X" with token "ABC" yields "...Gamertag=X&tkABC". There is no separator
            // between the prefix and the token value.
            string uriWithTicket = uriBase + UrlSeperator + TicketPrefix + ticket;

            return uriWithTicket;
        }

        /// <summary>
        /// Open the url.
        /// </summary>
        /// <param name="url">The URL to which to open.</param>
        private static void OpenUrl(string url)
        {
            // A null or empty URL is ignored rather than passed to the Uri constructor.
            if (!string.IsNullOrEmpty(url))
            {
                Toolkit.Common.Container.Instance.Launcher().LaunchWebUrl(new Uri(url));
            }
        }

        /// <summary>
        /// Sanitize any text to be sent to profile service. This will be UI specific later
        /// </summary>
        /// <param name="text">Input string</param>
        /// <returns>sanitized string</returns>
        private static string SanitizeText(string text)
        {
            if (!String.IsNullOrEmpty(text))
            {
                // Parser service is inserting <BR> spaces for EOL, hence initially only replacing our \r\n chars.
                text = text.Replace("\r\n", "\n");

                // There is an issue in the Parser service with \r. Until it is resolved, we will be removing \r if found.
                text = text.Replace("\r", "\n");
            }

            return text;
        }

        private static string FormatTextCount(string content, int maxLength)
        {
            // The counter shows the sanitized length, not the raw length. For example, "a\r\nb" is
            // 4 characters as typed but is shown as 3, and null or empty text shows 0.
            int textCount = 0;
            if (!string.IsNullOrEmpty(content))
            {
                var trimmedString = EditBiographyPageViewModel.SanitizeText(content);
                textCount = trimmedString.Length;
            }

            // The resource format receives the current count as {0} and the limit as {1}, for
            // example 3 and 21 for the motto.
            return string.Format(CultureInfo.InvariantCulture, Resource.EditBiographyPage_TextCountRatio, textCount, maxLength);
        }

        /// <summary>
        /// Sends profile bio updates using XBL services and waits for updates to be fetched.
        /// </summary>
        /// <param name="profileUpdate">Contains all the updates combined in a single object to be sent.</param>
        /// <returns>
        /// Returns true, if updates were successfully saved, otherwise, returns false.
        /// </returns>
        private static async Task<bool> SendProfileChanges(SendProfileUpdate profileUpdate)
        {
            var done = false;
            try
            {
                // The account locale is fetched before sending. A failure there is also caught
                // below and ends as Failed.
                var locale = await GamerContextManager.GetAccountLocale();

                var xboxLiveServiceManager = Toolkit.Common.Container.Instance.XboxLiveServiceManager();

                await xboxLiveServiceManager.UpdateProfile(profileUpdate, locale);

                done = true;
            }
            catch (Exception)
            {
                // This exception may be recoverable by the user. Catch and continue to present user with ui.
            }

            return done;
        }

        /// <summary>
        /// Interprets the result of the send call.
        /// </summary>
        /// <param name="result">The result returned by send call.</param>
        /// <returns>Returns true, if the result was interpreted successfully, otherwise, returns false.</returns>
        private static async Task<bool> InterpretSendResult(SendProfileUpdateResult result)
        {
            var done = false;

            switch (result)
            {
                case SendProfileUpdateResult.Success:
                    // No need to notify user.
                    done = true;
                    break;

                case SendProfileUpdateResult.Timeout:
                    await Toolkit.Common.Container.Instance.MessageBoxManager().Show(
                        Resource.EditBiographyPage_UpdateTimeoutMsgDesc,
                        Resource.EditBiographyPage_UpdateMsgTitle,
                        Resource.MessageBox_OKButtonText,
                        MessageBoxPriority.High);
                    break;

                case SendProfileUpdateResult.Failed:
                    await Toolkit.Common.Container.Instance.MessageBoxManager().Show(
                        Resource.EditBiographyPage_UpdateFailedMsgDesc,
                        Resource.EditBiographyPage_UpdateMsgTitle,
                        Resource.MessageBox_OKButtonText,
                        MessageBoxPriority.High);
                    break;
            }

            return done;
        }

        /// <summary>
        /// Check whether the user has made any changes to the fields in this view. If display name is not 
        /// changed, this view is not supposed to be showing save/cancel options anyway.
        /// </summary>
        /// <returns>True if any of the data in ViewModel does not match CurrentOwner's bio.</returns>
        private bool ChangesMade()
        {
            // A profile field that is null on the Gamer is never counted as a change, whatever the
            // user typed. For example, if Gamer.Motto is null and Motto is "hi", only the other
            // three fields decide the result. Comparison is ordinal and case-sensitive, so "Bob"
            // against "bob" counts as a change.
            if ((null != Gamer.DisplayName && !string.Equals(this.DisplayName, Gamer.DisplayName)) ||
                (null != Gamer.Motto && !string.Equals(this.Motto, Gamer.Motto)) ||
                (null != Gamer.Location && !string.Equals(this.Location, Gamer.Location)) ||
                (null != Gamer.Bio && !string.Equals(this.Bio, Gamer.Bio)))
            {
                return true;
            }

            return false;
        }

        private void UpdateDisplayProperties()
        {
            // Update internals without raising events.
            this.displayName = Gamer.DisplayName;
            this.motto = Gamer.Motto;
            this.location = Gamer.Location;
            this.bio = Gamer.Bio;

            this.UpdatePrivacySettingsString(Gamer.ShowGamerProfile);
        }

        private void UpdatePrivacySettingsString(ProfileSharing profileShareState)
        {
            switch (profileShareState)
            {
                case ProfileSharing.Everyone:
                    this.PrivacySettingsDescription = Resource.EditBiographyPage_PrivacySettingsDesc_Everyone;
                    break;
                case ProfileSharing.FriendsOnly:
                    this.PrivacySettingsDescription = Resource.EditBiographyPage_PrivacySettingsDesc_FriendsOnly;
                    break;
                // Any value other than Everyone or FriendsOnly, including Unknown, is shown as
                // self-only.
                default:
                    this.PrivacySettingsDescription = Resource.EditBiographyPage_PrivacySettingsDesc_SelfOnly;
                    break;
            }
        }

        /// <summary>
        /// Back key handler, active between Activate and DeActivate.
        /// </summary>
        private void EditBiographyPageViewModel_BackKeyPress(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (e != null)
            {
                // The default back navigation is cancelled so that CancelChanges can decide
                // whether to leave, possibly after asking the user. Leaving happens through
                // Conductor().GoBack().
                e.Cancel = true;
            }

            this.CancelChanges();
        }

        /// <summary>
        /// Lock User Control while Saving and Storing the Pending changes
        /// </summary>
        private void LockUserControl()
        {
            // Order matters here. SaveEnabled is set to false while pendingChanges is still null,
            // because the SaveEnabled setter ignores every assignment once pendingChanges is set.
            // Swapping these two lines would leave the save button enabled during the request.
            this.SaveEnabled = false;
            this.pendingChanges = new SendProfileUpdate();
            this.CancelEnabled = false;
        }

        /// <summary>
        /// Unlock User Control after Sending Results
        /// </summary>
        private void UnlockUserControl()
        {
            // pendingChanges must be cleared before SaveEnabled is set. While it is non-null, the
            // SaveEnabled setter drops the value, and the button would stay disabled after a
            // failed or timed-out save.
            this.pendingChanges = null;
            this.SaveEnabled = true;
            this.CancelEnabled = true;
        }

        /// <summary>
        /// Returns Success, Failed or Timeout. pendingChanges must already be set by
        /// LockUserControl.
        /// </summary>
        async private Task<SendProfileUpdateResult> SendChanges()
        {
            var result = SendProfileUpdateResult.Success;

            // Invalidate local copy to ensure that an update is downloaded immediately after an edit is made. This is easier to do than to manually update the Gamer profile.
            ProfileManager profileManager = Toolkit.Common.Container.Instance.ModelManagerService().ProfileManager;
            // The cached profile is invalidated before sending, so the next read fetches the
            // server copy, including after a failure or timeout.
            profileManager.Invalidate();

            // The update is sent as a difference update.
            this.pendingChanges.SectionFlags = (long)UpdateProfileSection.DifferenceProfile;
            this.pendingChanges.ProfileProperties = GetProfileUpdates();
            var sendTask = SendProfileChanges(this.pendingChanges);
            var timeoutTask = Task.Delay(SaveProfileTimeoutWindow);
            // The send is raced against a fixed delay of SaveProfileTimeoutWindow (15000 ms, 15
            // seconds). If the delay finishes first, the result is Timeout while the send task
            // keeps running and its outcome is never awaited here. Only when the send finishes
            // first is its true/false result turned into Success or Failed.
            if (sendTask == await Task.WhenAny(sendTask, timeoutTask))
            {
                var done = await sendTask;
                result = done ? SendProfileUpdateResult.Success : SendProfileUpdateResult.Failed;
            }
            else
            {
                result = SendProfileUpdateResult.Timeout;
            }

            return result;
        }

        private XmlSerializableDictionary<ProfileProperty, object> GetProfileUpdates()
        {
            var updates = new XmlSerializableDictionary<ProfileProperty, object>();
            // All four fields are always sent, changed or not, in their sanitized form. The display
            // name goes under the UniqueModernGamertag key.
            updates.Add(ProfileProperty.UniqueModernGamertag, SanitizeText(this.DisplayName));
            updates.Add(ProfileProperty.MottoModerated, SanitizeText(this.Motto));
            updates.Add(ProfileProperty.Location, SanitizeText(this.Location));
            updates.Add(ProfileProperty.Bio, SanitizeText(this.Bio));

            return updates;
        }
    }
}
