namespace XBoxVideo.WP.Resources {
    using System.Diagnostics;
    using System.Resources;
    using System.Globalization;
    using System.ComponentModel;
    using System.Runtime.CompilerServices;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode()]
    [CompilerGenerated()]
    internal class AppResources_vi_VN {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal AppResources_vi_VN() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    ResourceManager temp = new ResourceManager("XBoxVideo.WP.Resources.AppResources.vi_VN", typeof(AppResources_vi_VN).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string IDS_MANIFEST_VIDEO_APP_NAME {
            get {
                return ResourceManager.GetString("IDS_MANIFEST_VIDEO_APP_NAME", resourceCulture);
            }
        }
        
        internal static string ResourceFlowDirection {
            get {
                return ResourceManager.GetString("ResourceFlowDirection", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AboutourAdsLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutourAdsLink", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AboutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AcceptTermsofUseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AcceptTermsofUseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AccountProvisioningErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningErrorMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AccountProvisioningHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningHeader", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AllExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllExtrasCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AllGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllGenresText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AllNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllNetworksText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AllStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllStudiosText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AlreadyPurchasedErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreadyPurchasedErrorMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AlreradyAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreradyAccountText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AppNeedsUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AppNeedsUpdateText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AskPasswordBeforePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AskPasswordBeforePurchaseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AtozText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AvailableForText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableForText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_AvailableOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableOfflineText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BackgroundTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BackgroundTransparency", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BillingContactInformationText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingContactInformationText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BillingHistoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingHistoryText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BlankRedeemCodeErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BlankRedeemCodeErrorMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BrowseGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseGenresText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BrowseMovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseMovieStoreText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BrowseNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseNetworksText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BrowseStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseStudiosText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BrowseTVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseTVStoreText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyEpisodeHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeHDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyEpisodeSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeSDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyFromText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuySDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuySDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuySeasonPassText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonPassText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuySeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_BuyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CancelAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelAllText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CancelCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CancelDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelDownloadText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CantInitiatePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantInitiatePurchaseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CantSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CantSignInToXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInToXboxText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CaptionBackgroundColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CaptionBackgroundColor", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CastHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastHeaderText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CastText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChangeSeasonToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeSeasonToStreamingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChangeToStreamingDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingDetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChangeToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChangeToStreamingWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingWithQMarkText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterColor", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterSize {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterSize_100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_100", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterSize_150 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_150", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterSize_200 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_200", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterSize_50 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_50", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharactersRemainingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharactersRemainingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CharacterTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterTransparency", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChooseCategoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseCategoryText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ChooseFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseFeedbackText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CloseAppText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseAppText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CloseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CodeofConductLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CodeofConductLink", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CollectionEmptyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionEmptyText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CollectionResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionResultsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CollectionSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionSignInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Black {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Black", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Blue {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Blue", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Cyan {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Cyan", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Default", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Green {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Green", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Magenta {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Magenta", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Red {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Red", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_White {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_White", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Color_Yellow {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Yellow", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CommentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CommentsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ConnectedDeviceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ConnectedDeviceText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ContactPreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContactPreferencesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ContentUnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContentUnavailableText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_CustomerRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CustomerRatingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DescriptionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DescriptionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DifferentProfileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DifferentProfileText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DirectorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DirectorText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DislikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DislikeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DoneText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DoneText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadAddedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAddedMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadAndStream {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAndStream", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadCancelledText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCancelledText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadFailedDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadFailedDetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingWithDotsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadMovieToDeviceOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadMovieToDeviceOfflineText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadPausedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadPausedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadsCompletedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCompletedMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadSeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadSeasonText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadStreamText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadStreamText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DurationText_HoursAndMinutes {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_HoursAndMinutes", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DurationText_MinutesAndSeconds {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesAndSeconds", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DurationText_MinutesCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesCount", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_DurationText_SecondsCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_SecondsCount", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EmailText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EmailText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EnjoyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EnjoyText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodeCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodesFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesFromText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodeShortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeShortText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesMinText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_EpisodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ErrorMessage_C00D1393 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1393", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ExitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExitText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ExtrasText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ExtrasTileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasTileText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ExtraText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtraText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FacebookText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FacebookText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FailedLicenseFromAllInventoryItemsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseFromAllInventoryItemsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FailedLicenseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FailedToGetValidInventoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedToGetValidInventoryText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeaturedCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeaturedMovieText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedMovieText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeaturedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeaturedTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedTVText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeedbackCategoryChooseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackCategoryChooseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FeedbackRegardsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackRegardsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FilerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FilerText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FirstTimeUserPageBody {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageBody", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FirstTimeUserPageTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageTitle", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_casual {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_casual", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_cursive {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_cursive", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Default", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_Monospacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithoutserifs", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_Monospacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithserifs", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_proportionallyspacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithserifs", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FontStyle_smallcapitals {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_smallcapitals", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ForXboxServicesGetLatestText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ForXboxServicesGetLatestText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FreeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FreeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_FutureEpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FutureEpisodesMinText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GeneralErrorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GeneralErrorText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GenresCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GenreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenreText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GetStartedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetStartedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GetTheUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetTheUpdateText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_GoToVideoCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GoToVideoCollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_H264UnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_H264UnavailableText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HardBlockDialogExitButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogExitButton", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HardBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HardBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogTitle", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HDNotSupportedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDNotSupportedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HelpCenterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HelpCenterText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_HomeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HomeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_LastNightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LastNightText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_LicenceFailedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LicenceFailedErrorMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_LikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LikeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_LoadingCollectionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingCollectionsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_LoadingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ManagePaymentOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ManagePaymentOptionsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MaxParallelDownloadReachedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MaxParallelDownloadReachedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MediumBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MediumBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogTitle", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MediumBlockGetUpdateButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockGetUpdateButton", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MediumBlockSpotlightLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightLink", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MediumBlockSpotlightWarning {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightWarning", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MicrosoftXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MicrosoftXboxVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MoreCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoreCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MovieDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieDetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MovieRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRecommendationsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MovieRentalOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRentalOptionsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoviesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MovieStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreHomePageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MyMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyMoviesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_MyTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyTVText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NetworkFailureMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkFailureMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NetworkTryAgainButtonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkTryAgainButtonText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NewEpisodeThisWeekText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewEpisodeThisWeekText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NewMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewMoviesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NewReleasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewReleasesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NewTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewTVText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NewVersionAvailableGetUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewVersionAvailableGetUpdateText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NextText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoCastsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoCastsFoundText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoContentAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoContentAvailableText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoDiskSpaceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDiskSpaceText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoDownloadsMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDownloadsMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoEpisodesAvailableOffline {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoEpisodesAvailableOffline", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkConnectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkConnectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkNotSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkNotSignedInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkPurchaseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignedInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoNetworkStoreSearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkStoreSearchText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoRelatedFoundtext {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoRelatedFoundtext", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoResultFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoResultFoundText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoReviewsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoReviewsFoundText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoSearchTermErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoSearchTermErrorMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NotConnectedToXboxServiceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NotConnectedToXboxServiceText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_NoVideosFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoVideosFoundText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_OnlineContentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OnlineContentText", resourceCulture);
            }
        }

        internal static string WP8_VIDEO_OpenVideosAtStartUp
        {
            get
            {
                return ResourceManager.GetString("WP8_VIDEO_OpenVideosAtStartUp", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_OverviewText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OverviewText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PalyNextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PalyNextText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PauseAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseAllText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PauseDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseDownloadText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PendingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PendingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PinText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PlayingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayingVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PlayTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayTrailerText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PopularMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularMoviesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PopularTvText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularTvText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PreferencesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PrivacyAndCookiesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyAndCookiesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PrivacyOnlineSettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyOnlineSettingsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_PrivacyStatementLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyStatementLink", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ProcessingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProcessingWithDotsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ProvideFeedbackCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ProvideFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RatingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RatingsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText_Count", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemAdditionalMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemAdditionalMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemCodeCAPSText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeCAPSText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemCodeInstruction1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction1", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemCodeInstruction2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction2", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemCodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemSuccessMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemSuccessMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemTermsOfUse {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUse", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemTermsOfUseMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUseMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RedeemText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RegionNotSupportedMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionNotSupportedMessage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RegionUnSupportedContentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionUnSupportedContentsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RelatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RelatedVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedVideosText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ReleaseDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReleaseDateText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemovedFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemovedFromCollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveEpisodeFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveEpisodeFromCollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveFromCollectionDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionDetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveFromCollectionWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionWithQMarkText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveSeasonFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveSeasonFromCollectionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RemoveText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiredText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryDaysText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDaysText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryDayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDayText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryHoursText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHoursText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryHourText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHourText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryMinutesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinutesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalExpiryMinuteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinuteText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentalOptions {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalOptions", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentFromText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentSDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RepeatCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RestartAppToSupportRegionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestartAppToSupportRegionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RestorePurchasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestorePurchasesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ResumeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeAllText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ResumeDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeDownloadText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_RetryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RetryText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ReviewScoreText_Percentage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewScoreText_Percentage", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ReviewsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ReviewsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText_Count", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SearchCategoriesHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchCategoriesHeaderText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SearchHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchHeaderText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SeasonFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonFromText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SeasonsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SeeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeeAllText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SelectText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SetsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SetsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SettingsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SettingsClick {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsClick", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ShareCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SharedViaXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SharedViaXboxVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ShareText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ShortLegalText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShortLegalText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SigningInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigningInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SigninLaterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigninLaterText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignInToPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToPurchaseText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignInToShopText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToShopText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignIntoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignIntoXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoXboxText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignintoXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignintoXboxVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SignOutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignOutText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SpotlightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SpotlightText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StartingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StartingWithDotsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StoreRecommendedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreRecommendedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StoreResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreResultsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StreamCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StreamingToMultipleDeviceDetectedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingToMultipleDeviceDetectedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StreamingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StreamMovieOnlineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamMovieOnlineText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StudioNetworkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudioNetworkText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StudiosCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_StudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SubmitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubmitText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SubtitleCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitleCapsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SuggestionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SuggestionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SupportLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportLink", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SupportText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SwitchToHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToHDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_SwitchToSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToSDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TermsOfServiceChangedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsOfServiceChangedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TermsofUseHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsofUseHeaderText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TermsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ThanksFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThanksFeedbackText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ThirdPartyNoticesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThirdPartyNoticesText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TomatoMeterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TomatoMeterText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TopPurchasedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopPurchasedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TopRatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRatedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TopRentalsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentalsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TopRentedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentedText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TopSellingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopSellingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Transparency_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_Default", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Transparency_semitransparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_semitransparent", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Transparency_solid {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_solid", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_Transparency_transparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_transparent", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TVRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVRecommendationsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TVStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreHomePageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_TwitterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TwitterText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_UnableToDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnableToDownloadText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_UnexpectedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnexpectedErrorMessageText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_UnpinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnpinText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_UpdateAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateAvailableText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_UpdateToLatestVersionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateToLatestVersionText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_VideoFormatText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoFormatText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_VideoNotAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoNotAvailableText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ViewDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewDetailsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_ViewingOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewingOptionsText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WaitingForExternalPowerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForExternalPowerText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WaitingForWiFiText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForWiFiText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WaitingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WatchingTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchingTrailerText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WatchSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchSDText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WritersText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WritersText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_WrongVideoInfoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WrongVideoInfoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_XboxVideoHome {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoHome", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_XboxVideoOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoOfflineText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_XboxVideoSigninAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoSigninAccountText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_XboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_YourPurchasesHaveBeenRestoredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourPurchasesHaveBeenRestoredText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_YourRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourRatingText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_YouWontBeChargedYetText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YouWontBeChargedYetText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_AtozText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CancelText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PlayText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_ResourceFlowDirection {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResourceFlowDirection", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SelectText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        internal static string WP81_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
    }
}
