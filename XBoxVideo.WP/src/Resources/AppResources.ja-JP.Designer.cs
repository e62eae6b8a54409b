namespace XBoxVideo.WP.Resources {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources_ja_JP {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_ja_JP() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XBoxVideo.WP.Resources.AppResources.ja_JP", typeof(AppResources_ja_JP).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string IDS_MANIFEST_VIDEO_APP_NAME {
            get {
                return ResourceManager.GetString("IDS_MANIFEST_VIDEO_APP_NAME", resourceCulture);
            }
        }
        
        public static string ResourceFlowDirection {
            get {
                return ResourceManager.GetString("ResourceFlowDirection", resourceCulture);
            }
        }

        public static string WP8_VIDEO_AboutourAdsLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutourAdsLink", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AboutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AcceptTermsofUseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AcceptTermsofUseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AccountProvisioningErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningErrorMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AccountProvisioningHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningHeader", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AllExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllExtrasCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AllGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllGenresText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AllNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllNetworksText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AllStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllStudiosText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AlreadyPurchasedErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreadyPurchasedErrorMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AlreradyAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreradyAccountText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AppNeedsUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AppNeedsUpdateText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AskPasswordBeforePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AskPasswordBeforePurchaseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AtozText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AvailableForText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableForText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_AvailableOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableOfflineText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BackgroundTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BackgroundTransparency", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BillingContactInformationText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingContactInformationText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BillingHistoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingHistoryText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BlankRedeemCodeErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BlankRedeemCodeErrorMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BrowseGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseGenresText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BrowseMovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseMovieStoreText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BrowseNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseNetworksText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BrowseStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseStudiosText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BrowseTVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseTVStoreText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyEpisodeHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeHDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyEpisodeSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeSDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyFromText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuySDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuySDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuySeasonPassText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonPassText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuySeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_BuyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CancelAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelAllText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CancelCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CancelDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelDownloadText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CantInitiatePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantInitiatePurchaseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CantSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CantSignInToXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInToXboxText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CaptionBackgroundColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CaptionBackgroundColor", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CastHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastHeaderText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CastText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChangeSeasonToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeSeasonToStreamingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChangeToStreamingDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingDetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChangeToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChangeToStreamingWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingWithQMarkText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterColor", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterSize {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterSize_100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_100", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterSize_150 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_150", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterSize_200 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_200", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterSize_50 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_50", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharactersRemainingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharactersRemainingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CharacterTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterTransparency", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChooseCategoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseCategoryText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ChooseFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseFeedbackText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CloseAppText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseAppText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CloseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CodeofConductLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CodeofConductLink", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CollectionEmptyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionEmptyText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CollectionResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionResultsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CollectionSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionSignInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Black {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Black", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Blue {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Blue", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Cyan {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Cyan", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Default", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Green {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Green", resourceCulture);
            }
        }

        public static string WP8_VIDEO_Color_Magenta {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Magenta", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Red {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Red", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_White {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_White", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Color_Yellow {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Yellow", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CommentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CommentsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ConnectedDeviceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ConnectedDeviceText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ContactPreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContactPreferencesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ContentUnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContentUnavailableText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_CustomerRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CustomerRatingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DescriptionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DescriptionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DifferentProfileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DifferentProfileText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DirectorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DirectorText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DislikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DislikeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DoneText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DoneText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadAddedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAddedMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadAndStream {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAndStream", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadCancelledText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCancelledText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadFailedDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadFailedDetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingWithDotsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadMovieToDeviceOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadMovieToDeviceOfflineText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadPausedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadPausedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadsCompletedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCompletedMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadSeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadSeasonText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadStreamText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadStreamText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DurationText_HoursAndMinutes {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_HoursAndMinutes", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DurationText_MinutesAndSeconds {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesAndSeconds", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DurationText_MinutesCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesCount", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_DurationText_SecondsCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_SecondsCount", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EmailText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EmailText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EnjoyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EnjoyText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EpisodeCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EpisodesFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesFromText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EpisodeShortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeShortText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesMinText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_EpisodesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesText", resourceCulture);
            }
        }

        public static string WP8_VIDEO_EpisodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_000D135E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_000D135E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0BBE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0BBE", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0BC0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0BC0", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FF5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FF6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FF7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FF8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FF9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D0FFD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FFD", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1057 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1057", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1077 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1077", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D10B7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10B7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D10DE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10DE", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D10DF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10DF", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D10E0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10E0", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D10E1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10E1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1117 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1117", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1199 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1199", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11A1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11A1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11B5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11B5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11C0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11C0", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11C3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11C3", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11CD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11CD", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11D3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11D3", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D11DA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11DA", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A3", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A4 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A4", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12A9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12AA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12AA", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12E6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12E6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12E7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12E7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12F7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12F7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D12F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12F8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1338 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1338", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D133B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D133B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D133C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D133C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D134C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D134D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D134E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D134F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134F", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1351 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1351", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1354 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1354", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1355 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1355", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1356 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1356", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1357 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1357", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1358 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1358", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D135A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135A", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D135C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D135D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1360 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1360", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1366 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1366", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1367 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1367", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D136C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D136D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D136E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D136F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136F", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1374 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1374", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1377 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1377", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1378 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1378", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1379 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1379", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D137B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D137C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D137D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D137E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1380 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1380", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1382 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1382", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1383 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1383", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1384 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1384", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1385 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1385", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D1393 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1393", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D2718 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2718", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D271A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271A", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D271D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D271E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D272B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D272B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D2759 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2759", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D2781 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2781", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D27D8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D27D8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D27D9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D27D9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D2841 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2841", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D284F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D284F", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D2850 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2850", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C00D36E6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D36E6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010028 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010028", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010036 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010036", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101008D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101008E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101008F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008F", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010090 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010090", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010091 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010091", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C10100C9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10100C9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C10100DD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10100DD", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010100", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010107 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010107", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C1010109 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010109", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101014B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101014B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C10101C2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10101C2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C10101C3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10101C3", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C10101C4 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10101C4", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A000 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A000", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A001", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A002 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A002", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A003 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A003", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A004 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A004", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A005 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A005", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A006 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A006", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A007 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A007", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A053 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A053", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A054 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A054", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A055 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A055", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A1F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A1F8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A1FC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A1FC", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A20D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A20E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A20F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20F", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A211 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A211", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A212 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A212", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A213 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A213", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A214 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A214", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A215 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A215", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A216 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A216", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A217 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A217", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A218 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A218", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A219 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A219", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A21A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A21A", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A21C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A21C", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A232 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A232", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A234 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A234", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A235 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A235", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A23A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23A", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A23B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A23D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23D", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A23E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A241 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A241", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A242 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A242", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A245 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A245", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A248 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A248", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A249 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A249", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A24A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24A", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A24B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24B", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A24E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24E", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3E9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3E9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3EA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EA", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3EB {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EB", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3EC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EC", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3ED {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3ED", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3EE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EE", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3EF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EF", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F0", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3F9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3FC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3FC", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A3FF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3FF", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A400 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A400", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A413 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A413", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A414 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A414", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A415 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A415", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A416 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A416", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A417 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A417", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A418 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A418", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D3", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D4 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D4", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7D8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7DA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7DA", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7E1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7E1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A7E2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7E2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9C5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C5", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9C6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C6", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9C7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C7", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9C8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C8", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9CB {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CB", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9CC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CC", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9CD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CD", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9CE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CE", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101A9CF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CF", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ErrorMessage_C101ABB9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101ABB9", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ExitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExitText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ExtrasText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ExtrasTileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasTileText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ExtraText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtraText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FacebookText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FacebookText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FailedLicenseFromAllInventoryItemsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseFromAllInventoryItemsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FailedLicenseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FailedToGetValidInventoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedToGetValidInventoryText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeaturedCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeaturedMovieText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedMovieText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeaturedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeaturedTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedTVText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeedbackCategoryChooseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackCategoryChooseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FeedbackRegardsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackRegardsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FilerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FilerText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FirstTimeUserPageBody {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageBody", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FirstTimeUserPageTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageTitle", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_casual {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_casual", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_cursive {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_cursive", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Default", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_Monospacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithoutserifs", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_Monospacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithserifs", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_proportionallyspacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithserifs", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FontStyle_smallcapitals {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_smallcapitals", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ForXboxServicesGetLatestText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ForXboxServicesGetLatestText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FreeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FreeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_FutureEpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FutureEpisodesMinText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GeneralErrorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GeneralErrorText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GenresCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GenreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenreText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GetStartedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetStartedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GetTheUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetTheUpdateText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_GoToVideoCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GoToVideoCollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_H264UnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_H264UnavailableText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HardBlockDialogExitButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogExitButton", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HardBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HardBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogTitle", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HDNotSupportedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDNotSupportedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HelpCenterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HelpCenterText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_HomeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HomeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_LastNightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LastNightText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_LicenceFailedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LicenceFailedErrorMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_LikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LikeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_LoadingCollectionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingCollectionsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_LoadingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ManagePaymentOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ManagePaymentOptionsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MaxParallelDownloadReachedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MaxParallelDownloadReachedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MediumBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MediumBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogTitle", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MediumBlockGetUpdateButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockGetUpdateButton", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MediumBlockSpotlightLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightLink", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MediumBlockSpotlightWarning {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightWarning", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MicrosoftXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MicrosoftXboxVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MoreCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoreCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MovieDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieDetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MovieRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRecommendationsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MovieRentalOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRentalOptionsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoviesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MovieStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreHomePageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MyMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyMoviesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_MyTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyTVText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NetworkFailureMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkFailureMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NetworkTryAgainButtonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkTryAgainButtonText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NewEpisodeThisWeekText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewEpisodeThisWeekText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NewMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewMoviesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NewReleasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewReleasesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NewTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewTVText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NewVersionAvailableGetUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewVersionAvailableGetUpdateText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NextText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoCastsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoCastsFoundText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoContentAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoContentAvailableText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoDiskSpaceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDiskSpaceText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoDownloadsMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDownloadsMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoEpisodesAvailableOffline {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoEpisodesAvailableOffline", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkConnectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkConnectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkNotSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkNotSignedInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkPurchaseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignedInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoNetworkStoreSearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkStoreSearchText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoRelatedFoundtext {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoRelatedFoundtext", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoResultFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoResultFoundText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoReviewsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoReviewsFoundText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoSearchTermErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoSearchTermErrorMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NotConnectedToXboxServiceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NotConnectedToXboxServiceText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_NoVideosFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoVideosFoundText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_OnlineContentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OnlineContentText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_OpenVideosAtStartUp {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OpenVideosAtStartUp", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_OverviewText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OverviewText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PalyNextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PalyNextText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PauseAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseAllText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PauseDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseDownloadText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PendingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PendingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PinText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PlayingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayingVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PlayTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayTrailerText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PopularMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularMoviesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PopularTvText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularTvText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PreferencesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PrivacyAndCookiesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyAndCookiesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PrivacyOnlineSettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyOnlineSettingsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_PrivacyStatementLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyStatementLink", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ProcessingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProcessingWithDotsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ProvideFeedbackCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ProvideFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RatingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RatingsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText_Count", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemAdditionalMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemAdditionalMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemCodeCAPSText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeCAPSText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemCodeInstruction1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction1", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemCodeInstruction2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction2", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemCodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemSuccessMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemSuccessMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemTermsOfUse {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUse", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemTermsOfUseMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUseMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RedeemText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RegionNotSupportedMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionNotSupportedMessage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RegionUnSupportedContentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionUnSupportedContentsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RelatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RelatedVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedVideosText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ReleaseDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReleaseDateText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemovedFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemovedFromCollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveEpisodeFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveEpisodeFromCollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveFromCollectionDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionDetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveFromCollectionWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionWithQMarkText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveSeasonFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveSeasonFromCollectionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RemoveText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiredText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryDaysText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDaysText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryDayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDayText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryHoursText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHoursText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryHourText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHourText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryMinutesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinutesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalExpiryMinuteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinuteText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentalOptions {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalOptions", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentFromText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentSDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RepeatCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RestartAppToSupportRegionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestartAppToSupportRegionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RestorePurchasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestorePurchasesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ResumeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeAllText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ResumeDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeDownloadText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_RetryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RetryText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ReviewScoreText_Percentage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewScoreText_Percentage", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ReviewsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ReviewsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText_Count", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SearchCategoriesHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchCategoriesHeaderText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SearchHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchHeaderText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SeasonFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonFromText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SeasonsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SeeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeeAllText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SelectText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SetsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SetsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SettingsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SettingsClick {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsClick", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ShareCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SharedViaXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SharedViaXboxVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ShareText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ShortLegalText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShortLegalText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SigningInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigningInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SigninLaterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigninLaterText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignInToPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToPurchaseText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignInToShopText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToShopText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignIntoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignIntoXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoXboxText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignintoXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignintoXboxVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SignOutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignOutText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SpotlightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SpotlightText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StartingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StartingWithDotsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StoreRecommendedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreRecommendedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StoreResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreResultsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StreamCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StreamingToMultipleDeviceDetectedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingToMultipleDeviceDetectedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StreamingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StreamMovieOnlineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamMovieOnlineText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StudioNetworkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudioNetworkText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StudiosCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_StudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SubmitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubmitText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SubtitleCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitleCapsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SuggestionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SuggestionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SupportLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportLink", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SupportText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SwitchToHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToHDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_SwitchToSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToSDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TermsOfServiceChangedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsOfServiceChangedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TermsofUseHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsofUseHeaderText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TermsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ThanksFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThanksFeedbackText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ThirdPartyNoticesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThirdPartyNoticesText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TomatoMeterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TomatoMeterText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TopPurchasedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopPurchasedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TopRatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRatedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TopRentalsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentalsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TopRentedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentedText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TopSellingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopSellingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Transparency_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_Default", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Transparency_semitransparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_semitransparent", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Transparency_solid {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_solid", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_Transparency_transparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_transparent", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TVRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVRecommendationsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TVStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreHomePageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_TwitterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TwitterText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_UnableToDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnableToDownloadText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_UnexpectedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnexpectedErrorMessageText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_UnpinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnpinText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_UpdateAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateAvailableText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_UpdateToLatestVersionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateToLatestVersionText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_VideoFormatText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoFormatText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_VideoNotAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoNotAvailableText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_VideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ViewDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewDetailsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_ViewingOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewingOptionsText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WaitingForExternalPowerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForExternalPowerText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WaitingForWiFiText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForWiFiText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WaitingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WatchingTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchingTrailerText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WatchSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchSDText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WritersText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WritersText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_WrongVideoInfoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WrongVideoInfoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_XboxVideoHome {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoHome", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_XboxVideoOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoOfflineText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_XboxVideoSigninAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoSigninAccountText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_XboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_YourPurchasesHaveBeenRestoredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourPurchasesHaveBeenRestoredText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_YourRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourRatingText", resourceCulture);
            }
        }
        
        public static string WP8_VIDEO_YouWontBeChargedYetText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YouWontBeChargedYetText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_AtozText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CancelText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PlayText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_ResourceFlowDirection {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResourceFlowDirection", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SelectText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        public static string WP81_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
    }
}
