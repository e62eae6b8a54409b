#pragma warning disable 1591

namespace XBoxVideo.WP.Resources {
    
    
    /// <summary>
    ///   Provides access to string resources.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class AppResources_hi_IN {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_hi_IN() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XBoxVideo.WP.Resources.AppResources.hi_IN", typeof(AppResources_hi_IN).Assembly);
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
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video.
        /// </summary>
        internal static string IDS_MANIFEST_VIDEO_APP_NAME {
            get {
                return ResourceManager.GetString("IDS_MANIFEST_VIDEO_APP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LeftToRight.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to ABOUT.
        /// </summary>
        internal static string WP8_VIDEO_AboutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Accept terms and conditions.
        /// </summary>
        internal static string WP8_VIDEO_AcceptTermsofUseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AcceptTermsofUseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Service is temporarily unavailable. Please try again later.
        /// </summary>
        internal static string WP8_VIDEO_AccountProvisioningErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Registering your device.
        /// </summary>
        internal static string WP8_VIDEO_AccountProvisioningHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ACCOUNT.
        /// </summary>
        internal static string WP8_VIDEO_AccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ALL EXTRAS.
        /// </summary>
        internal static string WP8_VIDEO_AllExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllExtrasCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All genres.
        /// </summary>
        internal static string WP8_VIDEO_AllGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllGenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All networks.
        /// </summary>
        internal static string WP8_VIDEO_AllNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllNetworksText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All studios.
        /// </summary>
        internal static string WP8_VIDEO_AllStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllStudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All.
        /// </summary>
        internal static string WP8_VIDEO_AllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item(s) are already purchased. Please check in Collection.
        /// </summary>
        internal static string WP8_VIDEO_AlreadyPurchasedErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreadyPurchasedErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Already have an account?.
        /// </summary>
        internal static string WP8_VIDEO_AlreradyAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreradyAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You must have the latest version of Xbox Video to use this service.
        /// </summary>
        internal static string WP8_VIDEO_AppNeedsUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AppNeedsUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Require password before purchase.
        /// </summary>
        internal static string WP8_VIDEO_AskPasswordBeforePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AskPasswordBeforePurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A-Z.
        /// </summary>
        internal static string WP8_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AtozText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available for.
        /// </summary>
        internal static string WP8_VIDEO_AvailableForText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableForText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Available offline.
        /// </summary>
        internal static string WP8_VIDEO_AvailableOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Semi Transparent.
        /// </summary>
        internal static string WP8_VIDEO_BackgroundTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BackgroundTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact information.
        /// </summary>
        internal static string WP8_VIDEO_BillingContactInformationText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingContactInformationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Billing history.
        /// </summary>
        internal static string WP8_VIDEO_BillingHistoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingHistoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bad Request: Redeem code is blank. Please try again with a valid code.
        /// </summary>
        internal static string WP8_VIDEO_BlankRedeemCodeErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BlankRedeemCodeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse genres.
        /// </summary>
        internal static string WP8_VIDEO_BrowseGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseGenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse the Movie Store.
        /// </summary>
        internal static string WP8_VIDEO_BrowseMovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseMovieStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse networks.
        /// </summary>
        internal static string WP8_VIDEO_BrowseNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseNetworksText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse studios.
        /// </summary>
        internal static string WP8_VIDEO_BrowseStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseStudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse the TV Store.
        /// </summary>
        internal static string WP8_VIDEO_BrowseTVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseTVStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy Episode for HD.
        /// </summary>
        internal static string WP8_VIDEO_BuyEpisodeHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy Episode for SD.
        /// </summary>
        internal static string WP8_VIDEO_BuyEpisodeSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BUY FROM.
        /// </summary>
        internal static string WP8_VIDEO_BuyFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy for HD.
        /// </summary>
        internal static string WP8_VIDEO_BuyHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy HD.
        /// </summary>
        internal static string WP8_VIDEO_BuyHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy for SD.
        /// </summary>
        internal static string WP8_VIDEO_BuySDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy SD.
        /// </summary>
        internal static string WP8_VIDEO_BuySDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy Season Pass.
        /// </summary>
        internal static string WP8_VIDEO_BuySeasonPassText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonPassText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Buy Season.
        /// </summary>
        internal static string WP8_VIDEO_BuySeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to BUY.
        /// </summary>
        internal static string WP8_VIDEO_BuyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By date.
        /// </summary>
        internal static string WP8_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CANCEL ALL.
        /// </summary>
        internal static string WP8_VIDEO_CancelAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CANCEL.
        /// </summary>
        internal static string WP8_VIDEO_CancelCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string WP8_VIDEO_CancelDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string WP8_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Purchase can&apos;t be initiate as device is in Playback/Buffering/seek state now. Please try Later.
        /// </summary>
        internal static string WP8_VIDEO_CantInitiatePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantInitiatePurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t sign in.
        /// </summary>
        internal static string WP8_VIDEO_CantSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t sign in to Xbox.
        /// </summary>
        internal static string WP8_VIDEO_CantSignInToXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInToXboxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Background Color.
        /// </summary>
        internal static string WP8_VIDEO_CaptionBackgroundColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CaptionBackgroundColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cast &amp; Crew.
        /// </summary>
        internal static string WP8_VIDEO_CastHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CAST.
        /// </summary>
        internal static string WP8_VIDEO_CastText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Add season to stream
        ///from your Collection?.
        /// </summary>
        internal static string WP8_VIDEO_ChangeSeasonToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeSeasonToStreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove this movie from your device. You can continue to stream this movie from your Collection if you are connected to the internet.
        ///Are you sure?.
        /// </summary>
        internal static string WP8_VIDEO_ChangeToStreamingDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from downloads.
        /// </summary>
        internal static string WP8_VIDEO_ChangeToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from downloads?.
        /// </summary>
        internal static string WP8_VIDEO_ChangeToStreamingWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingWithQMarkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Text Color.
        /// </summary>
        internal static string WP8_VIDEO_CharacterColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font Size.
        /// </summary>
        internal static string WP8_VIDEO_CharacterSize {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 100%.
        /// </summary>
        internal static string WP8_VIDEO_CharacterSize_100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 150%.
        /// </summary>
        internal static string WP8_VIDEO_CharacterSize_150 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 200%.
        /// </summary>
        internal static string WP8_VIDEO_CharacterSize_200 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 50%.
        /// </summary>
        internal static string WP8_VIDEO_CharacterSize_50 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to  characters remaining.
        /// </summary>
        internal static string WP8_VIDEO_CharactersRemainingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharactersRemainingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Semi Transparent.
        /// </summary>
        internal static string WP8_VIDEO_CharacterTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose your category.
        /// </summary>
        internal static string WP8_VIDEO_ChooseCategoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseCategoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose your feedback type.
        /// </summary>
        internal static string WP8_VIDEO_ChooseFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close App.
        /// </summary>
        internal static string WP8_VIDEO_CloseAppText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseAppText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Close.
        /// </summary>
        internal static string WP8_VIDEO_CloseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code of Conduct.
        /// </summary>
        internal static string WP8_VIDEO_CodeofConductLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CodeofConductLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your collection is empty.
        /// </summary>
        internal static string WP8_VIDEO_CollectionEmptyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionEmptyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection results.
        /// </summary>
        internal static string WP8_VIDEO_CollectionResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionResultsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need to be signed in to see your collection.
        /// </summary>
        internal static string WP8_VIDEO_CollectionSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Collection.
        /// </summary>
        internal static string WP8_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Black.
        /// </summary>
        internal static string WP8_VIDEO_Color_Black {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Blue.
        /// </summary>
        internal static string WP8_VIDEO_Color_Blue {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cyan.
        /// </summary>
        internal static string WP8_VIDEO_Color_Cyan {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Cyan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string WP8_VIDEO_Color_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Green.
        /// </summary>
        internal static string WP8_VIDEO_Color_Green {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Magenta.
        /// </summary>
        internal static string WP8_VIDEO_Color_Magenta {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Magenta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Red.
        /// </summary>
        internal static string WP8_VIDEO_Color_Red {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to White.
        /// </summary>
        internal static string WP8_VIDEO_Color_White {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Yellow.
        /// </summary>
        internal static string WP8_VIDEO_Color_Yellow {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Yellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COMMENTS.
        /// </summary>
        internal static string WP8_VIDEO_CommentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CommentsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected Device.
        /// </summary>
        internal static string WP8_VIDEO_ConnectedDeviceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ConnectedDeviceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Contact Preferences.
        /// </summary>
        internal static string WP8_VIDEO_ContactPreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContactPreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to content unavailable.
        /// </summary>
        internal static string WP8_VIDEO_ContentUnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContentUnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Score.
        /// </summary>
        internal static string WP8_VIDEO_CustomerRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CustomerRatingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Item?.
        /// </summary>
        internal static string WP8_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string WP8_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Synopsis.
        /// </summary>
        internal static string WP8_VIDEO_DescriptionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Details.
        /// </summary>
        internal static string WP8_VIDEO_DetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please make sure you are signed in and connected to the internet.
        ///Check the Xbox.com Privacy &amp; Safety pages to see what kind of content your profile has been set to view.
        /// </summary>
        internal static string WP8_VIDEO_DifferentProfileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DifferentProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DIRECTOR.
        /// </summary>
        internal static string WP8_VIDEO_DirectorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DirectorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Didn&apos;t like it.
        /// </summary>
        internal static string WP8_VIDEO_DislikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DislikeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Done.
        /// </summary>
        internal static string WP8_VIDEO_DoneText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DoneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movie has been added to your downloads queue.
        /// </summary>
        internal static string WP8_VIDEO_DownloadAddedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAddedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWNLOAD AND STREAM.
        /// </summary>
        internal static string WP8_VIDEO_DownloadAndStream {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAndStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Cancelled.
        /// </summary>
        internal static string WP8_VIDEO_DownloadCancelledText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCancelledText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWNLOAD.
        /// </summary>
        internal static string WP8_VIDEO_DownloadCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloaded.
        /// </summary>
        internal static string WP8_VIDEO_DownloadedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your video download failed. Please check your connection and try agian.
        /// </summary>
        internal static string WP8_VIDEO_DownloadFailedDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadFailedDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading Video.
        /// </summary>
        internal static string WP8_VIDEO_DownloadingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloading...
        ///.
        /// </summary>
        internal static string WP8_VIDEO_DownloadingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download movies to your device for offline viewing.
        /// </summary>
        internal static string WP8_VIDEO_DownloadMovieToDeviceOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadMovieToDeviceOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Paused.
        /// </summary>
        internal static string WP8_VIDEO_DownloadPausedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadPausedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWNLOADS.
        /// </summary>
        internal static string WP8_VIDEO_DownloadsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to All downloads are complete.
        /// </summary>
        internal static string WP8_VIDEO_DownloadsCompletedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCompletedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download Season.
        /// </summary>
        internal static string WP8_VIDEO_DownloadSeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadSeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Downloads.
        /// </summary>
        internal static string WP8_VIDEO_DownloadsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Download &amp; stream.
        /// </summary>
        internal static string WP8_VIDEO_DownloadStreamText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadStreamText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to DOWNLOAD.
        /// </summary>
        internal static string WP8_VIDEO_DownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} hr {1} min.
        /// </summary>
        internal static string WP8_VIDEO_DurationText_HoursAndMinutes {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_HoursAndMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} min {1} sec.
        /// </summary>
        internal static string WP8_VIDEO_DurationText_MinutesAndSeconds {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesAndSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} min.
        /// </summary>
        internal static string WP8_VIDEO_DurationText_MinutesCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} sec.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Enjoy.
        /// </summary>
        internal static string WP8_VIDEO_EnjoyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EnjoyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EPISODE.
        /// </summary>
        internal static string WP8_VIDEO_EpisodeCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Episodes from.
        /// </summary>
        internal static string WP8_VIDEO_EpisodesFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ep.
        /// </summary>
        internal static string WP8_VIDEO_EpisodeShortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeShortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to episodes.
        /// </summary>
        internal static string WP8_VIDEO_EpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesMinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EPISODES.
        /// </summary>
        internal static string WP8_VIDEO_EpisodesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Episode.
        /// </summary>
        internal static string WP8_VIDEO_EpisodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bad Request: Redeem code is Invalid. Please try again with a valid code.
        /// </summary>
        internal static string WP8_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video service is currently not available. Please try again later.
        /// </summary>
        internal static string WP8_VIDEO_ErrorMessage_C00D1393 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1393", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Exit.
        /// </summary>
        internal static string WP8_VIDEO_ExitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to EXTRAS.
        /// </summary>
        internal static string WP8_VIDEO_ExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extras.
        /// </summary>
        internal static string WP8_VIDEO_ExtrasText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extras Tile.
        /// </summary>
        internal static string WP8_VIDEO_ExtrasTileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasTileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Extra.
        /// </summary>
        internal static string WP8_VIDEO_ExtraText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtraText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Facebook.
        /// </summary>
        internal static string WP8_VIDEO_FacebookText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FacebookText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License acquire failed. Please try again later.
        /// </summary>
        internal static string WP8_VIDEO_FailedLicenseFromAllInventoryItemsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseFromAllInventoryItemsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to License not issued for  .
        /// </summary>
        internal static string WP8_VIDEO_FailedLicenseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed to get valid inventory from store.
        /// </summary>
        internal static string WP8_VIDEO_FailedToGetValidInventoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedToGetValidInventoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FEATURED.
        /// </summary>
        internal static string WP8_VIDEO_FeaturedCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Featured movie.
        /// </summary>
        internal static string WP8_VIDEO_FeaturedMovieText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedMovieText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Featured.
        /// </summary>
        internal static string WP8_VIDEO_FeaturedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Featured TV show.
        /// </summary>
        internal static string WP8_VIDEO_FeaturedTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choose type the category.
        /// </summary>
        internal static string WP8_VIDEO_FeedbackCategoryChooseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackCategoryChooseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Regards,.
        /// </summary>
        internal static string WP8_VIDEO_FeedbackRegardsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackRegardsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to FILTER.
        /// </summary>
        internal static string WP8_VIDEO_FilerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FilerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Browse your video collection and make sure you&apos;re signed in.
        /// </summary>
        internal static string WP8_VIDEO_FirstTimeUserPageBody {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You&apos;re all set, go to.
        /// </summary>
        internal static string WP8_VIDEO_FirstTimeUserPageTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Font Style.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Casual.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_casual {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_casual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cursive.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_cursive {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_cursive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monospaced Without Serifs.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_Monospacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithoutserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Monospaced With Serifs.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_Monospacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proportionally Spaced Without Serifs.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Proportionally Spaced With Serifs.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_proportionallyspacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Small Capitals.
        /// </summary>
        internal static string WP8_VIDEO_FontStyle_smallcapitals {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_smallcapitals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to For Xbox services, get the latest Xbox Video app.
        /// </summary>
        internal static string WP8_VIDEO_ForXboxServicesGetLatestText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ForXboxServicesGetLatestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Free.
        /// </summary>
        internal static string WP8_VIDEO_FreeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FreeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to episodes.
        /// </summary>
        internal static string WP8_VIDEO_FutureEpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FutureEpisodesMinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Essential service is unavailable. Please try again later.
        /// </summary>
        internal static string WP8_VIDEO_GeneralErrorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GeneralErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GENRES.
        /// </summary>
        internal static string WP8_VIDEO_GenresCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Genres.
        /// </summary>
        internal static string WP8_VIDEO_GenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to GENRE.
        /// </summary>
        internal static string WP8_VIDEO_GenreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get started by sharing a video using the device menu.
        /// </summary>
        internal static string WP8_VIDEO_GetStartedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetStartedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get the latest version.
        /// </summary>
        internal static string WP8_VIDEO_GetTheUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetTheUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Go to video collection.
        /// </summary>
        internal static string WP8_VIDEO_GoToVideoCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GoToVideoCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to H264 file not supported.
        /// </summary>
        internal static string WP8_VIDEO_H264UnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_H264UnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        internal static string WP8_VIDEO_HardBlockDialogExitButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogExitButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to This version is out of date and no longer supported. Sorry about that though, we&apos;ve upgraded our app since you downloaded this app and now you need to update. Thanks for understanding.
        ///See you in Xbox Video!.
        /// </summary>
        internal static string WP8_VIDEO_HardBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Time to update.
        /// </summary>
        internal static string WP8_VIDEO_HardBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to HD is not supported in low storage.
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to Go to Help Center for further assistance.
        /// </summary>
        internal static string WP8_VIDEO_HelpCenterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HelpCenterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Home.
        /// </summary>
        internal static string WP8_VIDEO_HomeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HomeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Last night&apos;s episode.
        /// </summary>
        internal static string WP8_VIDEO_LastNightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LastNightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sorry, your license has failed to renew. You can continue to watch the video if you are connected to the internet..
        /// </summary>
        internal static string WP8_VIDEO_LicenceFailedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LicenceFailedErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Like.
        /// </summary>
        internal static string WP8_VIDEO_LikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LikeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Loading collections.
        /// </summary>
        internal static string WP8_VIDEO_LoadingCollectionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingCollectionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LOADING.
        /// </summary>
        internal static string WP8_VIDEO_LoadingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Manage payment options.
        /// </summary>
        internal static string WP8_VIDEO_ManagePaymentOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ManagePaymentOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Please complete downloads at Queued state before downloading more content..
        /// </summary>
        internal static string WP8_VIDEO_MaxParallelDownloadReachedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MaxParallelDownloadReachedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to If you choose to continue be aware that some service functionality may be limited or unavailable.
        ///
        ///To continue to use this service you should consider updating to the latest version at your earliest convenience.
        ///
        ///If you do not wish to continue you can close the app..
        /// </summary>
        internal static string WP8_VIDEO_MediumBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to More information.
        /// </summary>
        internal static string WP8_VIDEO_MediumBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get The Update.
        /// </summary>
        internal static string WP8_VIDEO_MediumBlockGetUpdateButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockGetUpdateButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Xbox Video SpotLight.
        /// </summary>
        internal static string WP8_VIDEO_MediumBlockSpotlightLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An update is available. To check out Xbox Video SpotLight, visit our website..
        /// </summary>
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
        
        /// <summary>
        ///   Looks up a localized string similar to MORE.
        /// </summary>
        internal static string WP8_VIDEO_MoreCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoreCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movie Details.
        /// </summary>
        internal static string WP8_VIDEO_MovieDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Recommendations.
        /// </summary>
        internal static string WP8_VIDEO_MovieRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRecommendationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movie Rental Options.
        /// </summary>
        internal static string WP8_VIDEO_MovieRentalOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRentalOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movies.
        /// </summary>
        internal static string WP8_VIDEO_MoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movie Store.
        /// </summary>
        internal static string WP8_VIDEO_MovieStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreHomePageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to MOVIE STORE.
        /// </summary>
        internal static string WP8_VIDEO_MovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Movies.
        /// </summary>
        internal static string WP8_VIDEO_MyMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TV.
        /// </summary>
        internal static string WP8_VIDEO_MyTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Network is slow or not available. Please check connection and try again..
        /// </summary>
        internal static string WP8_VIDEO_NetworkFailureMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkFailureMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Try again.
        /// </summary>
        internal static string WP8_VIDEO_NetworkTryAgainButtonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkTryAgainButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New episodes this week.
        /// </summary>
        internal static string WP8_VIDEO_NewEpisodeThisWeekText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewEpisodeThisWeekText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New movies.
        /// </summary>
        internal static string WP8_VIDEO_NewMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New releases.
        /// </summary>
        internal static string WP8_VIDEO_NewReleasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewReleasesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to New TV.
        /// </summary>
        internal static string WP8_VIDEO_NewTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A new version of this app is available. You can continue but features may be limited or unavailable and you might experience issues with this app.
        ///
        ///Make sure you have the latest version of Xbox Video.
        /// </summary>
        internal static string WP8_VIDEO_NewVersionAvailableGetUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewVersionAvailableGetUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Next.
        /// </summary>
        internal static string WP8_VIDEO_NextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Item details not found.
        /// </summary>
        internal static string WP8_VIDEO_NoCastsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoCastsFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No content available.
        /// </summary>
        internal static string WP8_VIDEO_NoContentAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoContentAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your device does not have enough disk space to download.
        /// </summary>
        internal static string WP8_VIDEO_NoDiskSpaceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDiskSpaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You have no pending downloads.
        ///Use &apos;Download more movies option&apos; in the menu to start downloading congtent..
        /// </summary>
        internal static string WP8_VIDEO_NoDownloadsMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDownloadsMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}- No episodes available for playback when offline.
        /// </summary>
        internal static string WP8_VIDEO_NoEpisodesAvailableOffline {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoEpisodesAvailableOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connection error.
        ///You are currently not connected to the internet. Please check your connection and try again.
        ///Some features may be limited or unavailable without an internet connection..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkConnectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkConnectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need internet access to sign into Xbox Video. Tap Menu &gt; Settings &gt; Wi-Fi. Then try again..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkNotSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkNotSignedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need internet access to make a rental, purchase or signing in. Tap Menu &gt; Settings &gt; Wi-Fi. Then try again..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkPurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need internet access to view details for in your collection. Tap Menu &gt; Settings &gt; Wi-Fi. Then try again..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need internet access to sign in. Tap Menu &gt; Settings &gt; Wi-Fi. Then try signing in again..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to You need internet access to search the Movie Store. Tap Menu &gt; Settings &gt; Wi-Fi. Then try again..
        /// </summary>
        internal static string WP8_VIDEO_NoNetworkStoreSearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkStoreSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No related videos found.
        /// </summary>
        internal static string WP8_VIDEO_NoRelatedFoundtext {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoRelatedFoundtext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No results found.
        /// </summary>
        internal static string WP8_VIDEO_NoResultFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoResultFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No reviews found..
        /// </summary>
        internal static string WP8_VIDEO_NoReviewsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoReviewsFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No search term.
        /// </summary>
        internal static string WP8_VIDEO_NoSearchTermErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoSearchTermErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Can&apos;t connect to Xbox Services.
        ///Please make sure you are online and try signing in again.
        /// </summary>
        internal static string WP8_VIDEO_NotConnectedToXboxServiceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NotConnectedToXboxServiceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No Videos Found.
        /// </summary>
        internal static string WP8_VIDEO_NoVideosFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoVideosFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Online content unavailable. It&apos;s possible that some features of this app are not functioning. Please check your network settings..
        /// </summary>
        internal static string WP8_VIDEO_OnlineContentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OnlineContentText", resourceCulture);
            }
        }
        
        internal static string WP8_VIDEO_OpenVideosAtStartUp {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OpenVideosAtStartUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Overview.
        /// </summary>
        internal static string WP8_VIDEO_OverviewText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OverviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play Next.
        /// </summary>
        internal static string WP8_VIDEO_PalyNextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PalyNextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause All.
        /// </summary>
        internal static string WP8_VIDEO_PauseAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pause.
        /// </summary>
        internal static string WP8_VIDEO_PauseDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pending.
        /// </summary>
        internal static string WP8_VIDEO_PendingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PendingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the video from downloads and collection.
        ///Are you sure?.
        /// </summary>
        internal static string WP8_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Name.
        /// </summary>
        internal static string WP8_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Date.
        /// </summary>
        internal static string WP8_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PERSONAL VIDEOS.
        /// </summary>
        internal static string WP8_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal Videos.
        /// </summary>
        internal static string WP8_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pin to start.
        /// </summary>
        internal static string WP8_VIDEO_PinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Playing Video.
        /// </summary>
        internal static string WP8_VIDEO_PlayingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string WP8_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PLAY TRAILER.
        /// </summary>
        internal static string WP8_VIDEO_PlayTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayTrailerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popular movies.
        /// </summary>
        internal static string WP8_VIDEO_PopularMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Popular TV.
        /// </summary>
        internal static string WP8_VIDEO_PopularTvText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularTvText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Preferences.
        /// </summary>
        internal static string WP8_VIDEO_PreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy and Cookies.
        /// </summary>
        internal static string WP8_VIDEO_PrivacyAndCookiesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyAndCookiesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy Online Settings.
        /// </summary>
        internal static string WP8_VIDEO_PrivacyOnlineSettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyOnlineSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privacy Statement.
        /// </summary>
        internal static string WP8_VIDEO_PrivacyStatementLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyStatementLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Processing...
        ///.
        /// </summary>
        internal static string WP8_VIDEO_ProcessingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProcessingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Provide Feedback.
        /// </summary>
        internal static string WP8_VIDEO_ProvideFeedbackCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PROVIDE FEEDBACK.
        /// </summary>
        internal static string WP8_VIDEO_ProvideFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ratings.
        /// </summary>
        internal static string WP8_VIDEO_RatingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ({0}).
        /// </summary>
        internal static string WP8_VIDEO_RatingsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in with the correct Microsoft account and try again..
        /// </summary>
        internal static string WP8_VIDEO_RedeemAdditionalMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemAdditionalMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REDEEM CODE.
        /// </summary>
        internal static string WP8_VIDEO_RedeemCodeCAPSText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeCAPSText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Enter the 25-character code.
        ///The code is found in the PhysicalCopy to digital media code package..
        /// </summary>
        internal static string WP8_VIDEO_RedeemCodeInstruction1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your media code package includes the extras you receive from selected content purchasers..
        /// </summary>
        internal static string WP8_VIDEO_RedeemCodeInstruction2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redeem code.
        /// </summary>
        internal static string WP8_VIDEO_RedeemCodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Code Redeemed .
        ///.
        /// </summary>
        internal static string WP8_VIDEO_RedeemSuccessMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Use.
        /// </summary>
        internal static string WP8_VIDEO_RedeemTermsOfUse {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of use updated. Accept the latest terms of use..
        /// </summary>
        internal static string WP8_VIDEO_RedeemTermsOfUseMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUseMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Redeem Code.
        /// </summary>
        internal static string WP8_VIDEO_RedeemText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream the movie online or download it to your device. If you choose to download, you can come back to the Movie Details to stream online after your rental expires.
        /// </summary>
        internal static string WP8_VIDEO_RegionNotSupportedMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionNotSupportedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Consider purchasing the movie.
        /// </summary>
        internal static string WP8_VIDEO_RegionUnSupportedContentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionUnSupportedContentsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RELATED.
        /// </summary>
        internal static string WP8_VIDEO_RelatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Related.
        /// </summary>
        internal static string WP8_VIDEO_RelatedVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RELEASE DATE.
        /// </summary>
        internal static string WP8_VIDEO_ReleaseDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReleaseDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Removed from collection.
        /// </summary>
        internal static string WP8_VIDEO_RemovedFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemovedFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove episode from your collection?.
        /// </summary>
        internal static string WP8_VIDEO_RemoveEpisodeFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveEpisodeFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove this movie from your Collection. You can continue to watch it if you are connected to the internet.
        ///Are you sure?.
        /// </summary>
        internal static string WP8_VIDEO_RemoveFromCollectionDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from your collection.
        /// </summary>
        internal static string WP8_VIDEO_RemoveFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove from collection?.
        /// </summary>
        internal static string WP8_VIDEO_RemoveFromCollectionWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionWithQMarkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove season from your collection?.
        /// </summary>
        internal static string WP8_VIDEO_RemoveSeasonFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveSeasonFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string WP8_VIDEO_RemoveText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Expired.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} days.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryDaysText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDaysText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 day.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryDayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} hours.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryHoursText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHoursText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 hour.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryHourText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHourText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0} minutes.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryMinutesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinutesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to 1 minute.
        /// </summary>
        internal static string WP8_VIDEO_RentalExpiryMinuteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinuteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rental Options.
        /// </summary>
        internal static string WP8_VIDEO_RentalOptions {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RENT FROM.
        /// </summary>
        internal static string WP8_VIDEO_RentFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rent for HD.
        /// </summary>
        internal static string WP8_VIDEO_RentHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rent HD.
        /// </summary>
        internal static string WP8_VIDEO_RentHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rent for SD.
        /// </summary>
        internal static string WP8_VIDEO_RentSDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Rent SD.
        /// </summary>
        internal static string WP8_VIDEO_RentSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RENT.
        /// </summary>
        internal static string WP8_VIDEO_RentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to REPEAT.
        /// </summary>
        internal static string WP8_VIDEO_RepeatCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat Off.
        /// </summary>
        internal static string WP8_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat On.
        /// </summary>
        internal static string WP8_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restart this app for the changes to take effect.
        ///.
        /// </summary>
        internal static string WP8_VIDEO_RestartAppToSupportRegionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestartAppToSupportRegionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Restore purchases.
        /// </summary>
        internal static string WP8_VIDEO_RestorePurchasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestorePurchasesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RESUME ALL.
        /// </summary>
        internal static string WP8_VIDEO_ResumeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resume.
        /// </summary>
        internal static string WP8_VIDEO_ResumeDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resume.
        /// </summary>
        internal static string WP8_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retry.
        /// </summary>
        internal static string WP8_VIDEO_RetryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RetryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to {0}%.
        /// </summary>
        internal static string WP8_VIDEO_ReviewScoreText_Percentage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewScoreText_Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reviews.
        /// </summary>
        internal static string WP8_VIDEO_ReviewsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to ({0}).
        /// </summary>
        internal static string WP8_VIDEO_ReviewsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SD.
        /// </summary>
        internal static string WP8_VIDEO_SDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search categories.
        /// </summary>
        internal static string WP8_VIDEO_SearchCategoriesHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchCategoriesHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Search.
        /// </summary>
        internal static string WP8_VIDEO_SearchHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEARCH.
        /// </summary>
        internal static string WP8_VIDEO_SearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEASON FROM.
        /// </summary>
        internal static string WP8_VIDEO_SeasonFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEASONS.
        /// </summary>
        internal static string WP8_VIDEO_SeasonsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SEASON.
        /// </summary>
        internal static string WP8_VIDEO_SeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to See all.
        /// </summary>
        internal static string WP8_VIDEO_SeeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeeAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the current rental to stream movie.
        ///If not chosen the new rental will start playing the movie..
        /// </summary>
        internal static string WP8_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sets.
        /// </summary>
        internal static string WP8_VIDEO_SetsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SetsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SETTINGS.
        /// </summary>
        internal static string WP8_VIDEO_SettingsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string WP8_VIDEO_SettingsClick {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Settings.
        /// </summary>
        internal static string WP8_VIDEO_SettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SHARE.
        /// </summary>
        internal static string WP8_VIDEO_ShareCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to I just watched  via Xbox Video.
        /// </summary>
        internal static string WP8_VIDEO_SharedViaXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SharedViaXboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Share.
        /// </summary>
        internal static string WP8_VIDEO_ShareText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to NOTE: Some features of this app may be limited or unavailable without an internet connection..
        /// </summary>
        internal static string WP8_VIDEO_ShortLegalText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShortLegalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Signing in....
        /// </summary>
        internal static string WP8_VIDEO_SigningInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigningInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in later.
        /// </summary>
        internal static string WP8_VIDEO_SigninLaterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigninLaterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in.
        /// </summary>
        internal static string WP8_VIDEO_SignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to buy a movie.
        /// </summary>
        internal static string WP8_VIDEO_SignInToPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToPurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to shop for movies.
        /// </summary>
        internal static string WP8_VIDEO_SignInToShopText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToShopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to sign in to.
        /// </summary>
        internal static string WP8_VIDEO_SignIntoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SIGN IN TO XBOX.
        /// </summary>
        internal static string WP8_VIDEO_SignIntoXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoXboxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign into Xbox Video.
        /// </summary>
        internal static string WP8_VIDEO_SignintoXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignintoXboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign out.
        /// </summary>
        internal static string WP8_VIDEO_SignOutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort Options.
        /// </summary>
        internal static string WP8_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SORT.
        /// </summary>
        internal static string WP8_VIDEO_SortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Spotlight.
        /// </summary>
        internal static string WP8_VIDEO_SpotlightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SpotlightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting...
        ///.
        /// </summary>
        internal static string WP8_VIDEO_StartingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StartingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store recommended.
        /// </summary>
        internal static string WP8_VIDEO_StoreRecommendedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreRecommendedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Store results.
        /// </summary>
        internal static string WP8_VIDEO_StoreResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreResultsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STREAM.
        /// </summary>
        internal static string WP8_VIDEO_StreamCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Streaming.
        /// </summary>
        internal static string WP8_VIDEO_StreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream is already in use on another device.
        /// </summary>
        internal static string WP8_VIDEO_StreamingToMultipleDeviceDetectedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingToMultipleDeviceDetectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Streaming Video.
        /// </summary>
        internal static string WP8_VIDEO_StreamingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Stream the movie online or download it to your device. If you choose to download, you can come back to the Movie Details to stream online after your rental expires..
        /// </summary>
        internal static string WP8_VIDEO_StreamMovieOnlineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamMovieOnlineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STUDIO / NETWORK.
        /// </summary>
        internal static string WP8_VIDEO_StudioNetworkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudioNetworkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to STUDIOS.
        /// </summary>
        internal static string WP8_VIDEO_StudiosCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Studios.
        /// </summary>
        internal static string WP8_VIDEO_StudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Submit.
        /// </summary>
        internal static string WP8_VIDEO_SubmitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubmitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUBTITLE/\CC.
        /// </summary>
        internal static string WP8_VIDEO_SubtitleCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitleCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtitles Off.
        /// </summary>
        internal static string WP8_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Suggestion.
        /// </summary>
        internal static string WP8_VIDEO_SuggestionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SuggestionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Support.
        /// </summary>
        internal static string WP8_VIDEO_SupportLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to SUPPORT.
        /// </summary>
        internal static string WP8_VIDEO_SupportText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to HD.
        /// </summary>
        internal static string WP8_VIDEO_SwitchToHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Switch to SD.
        /// </summary>
        internal static string WP8_VIDEO_SwitchToSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Terms of Service have changed. Please accept before using the service.
        /// </summary>
        internal static string WP8_VIDEO_TermsOfServiceChangedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsOfServiceChangedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Use.
        /// </summary>
        internal static string WP8_VIDEO_TermsofUseHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsofUseHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terms of Service.
        /// </summary>
        internal static string WP8_VIDEO_TermsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Thanks! Your feedback has been submitted.
        /// </summary>
        internal static string WP8_VIDEO_ThanksFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThanksFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Third Party Notices.
        /// </summary>
        internal static string WP8_VIDEO_ThirdPartyNoticesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThirdPartyNoticesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (${0}).
        /// </summary>
        internal static string WP8_VIDEO_TomatoMeterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TomatoMeterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top purchased.
        /// </summary>
        internal static string WP8_VIDEO_TopPurchasedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopPurchasedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top rated.
        /// </summary>
        internal static string WP8_VIDEO_TopRatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top rentals.
        /// </summary>
        internal static string WP8_VIDEO_TopRentalsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentalsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top rented.
        /// </summary>
        internal static string WP8_VIDEO_TopRentedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Top selling.
        /// </summary>
        internal static string WP8_VIDEO_TopSellingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopSellingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Default.
        /// </summary>
        internal static string WP8_VIDEO_Transparency_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Semi Transparent.
        /// </summary>
        internal static string WP8_VIDEO_Transparency_semitransparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_semitransparent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Solid.
        /// </summary>
        internal static string WP8_VIDEO_Transparency_solid {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_solid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Transparent.
        /// </summary>
        internal static string WP8_VIDEO_Transparency_transparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_transparent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TV Recommendations.
        /// </summary>
        internal static string WP8_VIDEO_TVRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVRecommendationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TV Store.
        /// </summary>
        internal static string WP8_VIDEO_TVStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreHomePageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TV STORE.
        /// </summary>
        internal static string WP8_VIDEO_TVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to TV.
        /// </summary>
        internal static string WP8_VIDEO_TVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tweet.
        /// </summary>
        internal static string WP8_VIDEO_TwitterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TwitterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unable to download the movies to your device.
        /// </summary>
        internal static string WP8_VIDEO_UnableToDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnableToDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unexpected error. Please try again later.
        /// </summary>
        internal static string WP8_VIDEO_UnexpectedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnexpectedErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to UNPIN.
        /// </summary>
        internal static string WP8_VIDEO_UnpinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnpinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update available.
        /// </summary>
        internal static string WP8_VIDEO_UpdateAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Update to the latest version.
        /// </summary>
        internal static string WP8_VIDEO_UpdateToLatestVersionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateToLatestVersionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video Format.
        /// </summary>
        internal static string WP8_VIDEO_VideoFormatText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoFormatText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Video not available at current region.
        /// </summary>
        internal static string WP8_VIDEO_VideoNotAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoNotAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to View Details.
        /// </summary>
        internal static string WP8_VIDEO_ViewDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Viewing Options.
        /// </summary>
        internal static string WP8_VIDEO_ViewingOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewingOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting For External Power....
        ///.
        /// </summary>
        internal static string WP8_VIDEO_WaitingForExternalPowerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForExternalPowerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting For Network....
        ///.
        /// </summary>
        internal static string WP8_VIDEO_WaitingForWiFiText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForWiFiText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting.
        /// </summary>
        internal static string WP8_VIDEO_WaitingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Watching Trailer.
        /// </summary>
        internal static string WP8_VIDEO_WatchingTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchingTrailerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WATCH SD.
        /// </summary>
        internal static string WP8_VIDEO_WatchSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to WRITERS.
        /// </summary>
        internal static string WP8_VIDEO_WritersText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WritersText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Wrong Video Info.
        /// </summary>
        internal static string WP8_VIDEO_WrongVideoInfoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WrongVideoInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Xbox Video Home.
        /// </summary>
        internal static string WP8_VIDEO_XboxVideoHome {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Xbox Video is offline.
        /// </summary>
        internal static string WP8_VIDEO_XboxVideoOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sign in to the Xbox Video account you used to download.
        /// </summary>
        internal static string WP8_VIDEO_XboxVideoSigninAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoSigninAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to XBOX VIDEO.
        /// </summary>
        internal static string WP8_VIDEO_XboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your purchases have been restored!.
        /// </summary>
        internal static string WP8_VIDEO_YourPurchasesHaveBeenRestoredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourPurchasesHaveBeenRestoredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your rating.
        /// </summary>
        internal static string WP8_VIDEO_YourRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourRatingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Your credit card will not be charged until you bill and accept the final purchase..
        /// </summary>
        internal static string WP8_VIDEO_YouWontBeChargedYetText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YouWontBeChargedYetText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to A-Z.
        /// </summary>
        internal static string WP81_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_AtozText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By date.
        /// </summary>
        internal static string WP81_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancel.
        /// </summary>
        internal static string WP81_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to COLLECTION.
        /// </summary>
        internal static string WP81_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove Item?.
        /// </summary>
        internal static string WP81_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove.
        /// </summary>
        internal static string WP81_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bad Request: Redeem code is Invalid. Please try again with a valid code.
        /// </summary>
        internal static string WP81_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Remove the video from downloads and collection.
        ///Are you sure?.
        /// </summary>
        internal static string WP81_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Name.
        /// </summary>
        internal static string WP81_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to By Date.
        /// </summary>
        internal static string WP81_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to PERSONAL VIDEOS.
        /// </summary>
        internal static string WP81_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Personal Videos.
        /// </summary>
        internal static string WP81_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Play.
        /// </summary>
        internal static string WP81_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PlayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat Off.
        /// </summary>
        internal static string WP81_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Repeat On.
        /// </summary>
        internal static string WP81_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to LeftToRight.
        /// </summary>
        internal static string WP81_VIDEO_ResourceFlowDirection {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResourceFlowDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Resume.
        /// </summary>
        internal static string WP81_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Select the current rental to stream movie.
        ///If not chosen the new rental will start playing the movie..
        /// </summary>
        internal static string WP81_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sort Options.
        /// </summary>
        internal static string WP81_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Subtitles Off.
        /// </summary>
        internal static string WP81_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
    }
}

#pragma warning restore 1591
