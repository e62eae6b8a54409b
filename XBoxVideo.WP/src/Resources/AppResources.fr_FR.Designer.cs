namespace XBoxVideo.WP.Resources {
    using System;
    
    
    /// <summary>
    ///   Une classe de ressource fortement typée destinée, entre autres, à la recherche de chaînes localisées.
    /// </summary>
    // Cette classe a été générée automatiquement par la classe StronglyTypedResourceBuilder
    // à l'aide d'un outil, tel que ResGen ou Visual Studio.
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .ResX, puis réexécutez ResGen
    // avec l'option /str ou régénérez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AppResources_fr_FR {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AppResources_fr_FR() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager, mise en cache, utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("XBoxVideo.WP.Resources.AppResources.fr_FR", typeof(AppResources_fr_FR).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XBox Vidéo.
        /// </summary>
        public static string IDS_MANIFEST_VIDEO_APP_NAME {
            get {
                return ResourceManager.GetString("IDS_MANIFEST_VIDEO_APP_NAME", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LeftToRight.
        /// </summary>
        public static string ResourceFlowDirection {
            get {
                return ResourceManager.GetString("ResourceFlowDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accéder au site Apps@Work d&apos;AboutOur (enterprise deployment only).
        /// </summary>
        public static string WP8_VIDEO_AboutourAdsLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutourAdsLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À propos.
        /// </summary>
        public static string WP8_VIDEO_AboutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AboutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;ai lu et j&apos;accepte les conditions d&apos;utilisation.
        /// </summary>
        public static string WP8_VIDEO_AcceptTermsofUseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AcceptTermsofUseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez accepter les Conditions d&apos;utilisation de XBox Vidéo pour continuer..
        /// </summary>
        public static string WP8_VIDEO_AccountProvisioningErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions d&apos;utilisation de XBox Vidéo mises à jour.
        /// </summary>
        public static string WP8_VIDEO_AccountProvisioningHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountProvisioningHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte.
        /// </summary>
        public static string WP8_VIDEO_AccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TOUS LES BONUS.
        /// </summary>
        public static string WP8_VIDEO_AllExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllExtrasCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TOUS GENRES.
        /// </summary>
        public static string WP8_VIDEO_AllGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllGenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tous les réseaux.
        /// </summary>
        public static string WP8_VIDEO_AllNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllNetworksText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les unités.
        /// </summary>
        public static string WP8_VIDEO_AllStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllStudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout.
        /// </summary>
        public static string WP8_VIDEO_AllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez déjà acheté ce contenu vidéo. Choisissez Tout pour voir les produits dans le panier, et regarder vos achats dans la section Ma collection du menu de l&apos;application pour l&apos;afficher directement dans l&apos;application Xbox Vidéo..
        /// </summary>
        public static string WP8_VIDEO_AlreadyPurchasedErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreadyPurchasedErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez déjà un compte?.
        /// </summary>
        public static string WP8_VIDEO_AlreradyAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AlreradyAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accédez à Windows Phone Store pour obtenir la dernière mise à jour de cette application..
        /// </summary>
        public static string WP8_VIDEO_AppNeedsUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AppNeedsUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demander le MOT DE PASSE AVANT L&apos;ACHAT.
        /// </summary>
        public static string WP8_VIDEO_AskPasswordBeforePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AskPasswordBeforePurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à De A à Z.
        /// </summary>
        public static string WP8_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AtozText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Disponible pour.
        /// </summary>
        public static string WP8_VIDEO_AvailableForText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableForText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à disponible hors ligne.
        /// </summary>
        public static string WP8_VIDEO_AvailableOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_AvailableOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transparence de l’arrière-plan.
        /// </summary>
        public static string WP8_VIDEO_BackgroundTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BackgroundTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Coordonnées de facturation.
        /// </summary>
        public static string WP8_VIDEO_BillingContactInformationText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingContactInformationText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Historique des paiements.
        /// </summary>
        public static string WP8_VIDEO_BillingHistoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BillingHistoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre code d&apos;échange manque un caractère que nous devons vérifier. Entrez les 25 caractères de votre code d&apos;échange..
        /// </summary>
        public static string WP8_VIDEO_BlankRedeemCodeErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BlankRedeemCodeErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir les genres.
        /// </summary>
        public static string WP8_VIDEO_BrowseGenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseGenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir Movie Store.
        /// </summary>
        public static string WP8_VIDEO_BrowseMovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseMovieStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir les réseaux.
        /// </summary>
        public static string WP8_VIDEO_BrowseNetworksText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseNetworksText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir les unités.
        /// </summary>
        public static string WP8_VIDEO_BrowseStudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseStudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Parcourir TV Store.
        /// </summary>
        public static string WP8_VIDEO_BrowseTVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BrowseTVStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Achat épisode HD.
        /// </summary>
        public static string WP8_VIDEO_BuyEpisodeHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Achat épisode SD.
        /// </summary>
        public static string WP8_VIDEO_BuyEpisodeSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyEpisodeSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acheter de.
        /// </summary>
        public static string WP8_VIDEO_BuyFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ACHETER HD.
        /// </summary>
        public static string WP8_VIDEO_BuyHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acheter HD.
        /// </summary>
        public static string WP8_VIDEO_BuyHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ACHETER SD.
        /// </summary>
        public static string WP8_VIDEO_BuySDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acheter SD.
        /// </summary>
        public static string WP8_VIDEO_BuySDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Achat du Pass saison.
        /// </summary>
        public static string WP8_VIDEO_BuySeasonPassText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonPassText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Achat saison.
        /// </summary>
        public static string WP8_VIDEO_BuySeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuySeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Acheter.
        /// </summary>
        public static string WP8_VIDEO_BuyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_BuyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par date.
        /// </summary>
        public static string WP8_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler tout.
        /// </summary>
        public static string WP8_VIDEO_CancelAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ANNULER.
        /// </summary>
        public static string WP8_VIDEO_CancelCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler téléchargement.
        /// </summary>
        public static string WP8_VIDEO_CancelDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string WP8_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur d&apos;échange s&apos;est produite. Prière de réessayer ultérieurement..
        /// </summary>
        public static string WP8_VIDEO_CantInitiatePurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantInitiatePurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur de connexion s&apos;est produite. Prière de réessayer ultérieurement..
        /// </summary>
        public static string WP8_VIDEO_CantSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur de connexion s&apos;est produite. Vous pouvez réessayer de vous connecter maintenant ou vous connecter ultérieurement dans Paramètres. Si vous avez besoin d&apos;aide, contactez le service d&apos;assistance..
        /// </summary>
        public static string WP8_VIDEO_CantSignInToXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CantSignInToXboxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur de l’arrière-plan des légendes.
        /// </summary>
        public static string WP8_VIDEO_CaptionBackgroundColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CaptionBackgroundColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Distribution.
        /// </summary>
        public static string WP8_VIDEO_CastHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DISTRIBUTION.
        /// </summary>
        public static string WP8_VIDEO_CastText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CastText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier saison à streaming.
        /// </summary>
        public static string WP8_VIDEO_ChangeSeasonToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeSeasonToStreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour diffuser le contenu vidéo fourni avec un achat ou une location, modifiez le paramètre pour permettre le streaming. Si vous souhaitez télécharger cet élément, annulez le téléchargement et touchez Détail.
        ///
        ///Rappelez-vous, vous pouvez activer ou désactiver le streaming à tout moment dans l&apos;application Paramètres de votre téléphone..
        /// </summary>
        public static string WP8_VIDEO_ChangeToStreamingDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier en streaming.
        /// </summary>
        public static string WP8_VIDEO_ChangeToStreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Modifier en streaming?.
        /// </summary>
        public static string WP8_VIDEO_ChangeToStreamingWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChangeToStreamingWithQMarkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Couleur des caractères.
        /// </summary>
        public static string WP8_VIDEO_CharacterColor {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterColor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Taille des caractères.
        /// </summary>
        public static string WP8_VIDEO_CharacterSize {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 100%.
        /// </summary>
        public static string WP8_VIDEO_CharacterSize_100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 150%.
        /// </summary>
        public static string WP8_VIDEO_CharacterSize_150 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_150", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 200%.
        /// </summary>
        public static string WP8_VIDEO_CharacterSize_200 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_200", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à 50%.
        /// </summary>
        public static string WP8_VIDEO_CharacterSize_50 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterSize_50", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Caractères restants.
        /// </summary>
        public static string WP8_VIDEO_CharactersRemainingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharactersRemainingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transparence du caractère.
        /// </summary>
        public static string WP8_VIDEO_CharacterTransparency {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CharacterTransparency", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir une catégorie.
        /// </summary>
        public static string WP8_VIDEO_ChooseCategoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseCategoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Choisir un type de commentaire.
        /// </summary>
        public static string WP8_VIDEO_ChooseFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ChooseFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer de force l&apos;application..
        /// </summary>
        public static string WP8_VIDEO_CloseAppText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseAppText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fermer.
        /// </summary>
        public static string WP8_VIDEO_CloseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CloseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accédez au Code de conduite API de Windows white (entreprise du déploiement seulement).
        /// </summary>
        public static string WP8_VIDEO_CodeofConductLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CodeofConductLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun élément dans votre collection. Consultez XBox Vidéo Movie Store et TV Store pour visionner du contenu sur demande, avec une journée d&apos;avance..
        /// </summary>
        public static string WP8_VIDEO_CollectionEmptyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionEmptyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats de votre collection.
        /// </summary>
        public static string WP8_VIDEO_CollectionResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionResultsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PAS EN LIGNE. VEUILLEZ VOUS CONNECTER..
        /// </summary>
        public static string WP8_VIDEO_CollectionSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Collection.
        /// </summary>
        public static string WP8_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Noir.
        /// </summary>
        public static string WP8_VIDEO_Color_Black {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Black", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bleu.
        /// </summary>
        public static string WP8_VIDEO_Color_Blue {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Blue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cyan.
        /// </summary>
        public static string WP8_VIDEO_Color_Cyan {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Cyan", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par défaut.
        /// </summary>
        public static string WP8_VIDEO_Color_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vert.
        /// </summary>
        public static string WP8_VIDEO_Color_Green {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Green", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Magenta.
        /// </summary>
        public static string WP8_VIDEO_Color_Magenta {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Magenta", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rouge.
        /// </summary>
        public static string WP8_VIDEO_Color_Red {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Red", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Blanc.
        /// </summary>
        public static string WP8_VIDEO_Color_White {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_White", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Jaune.
        /// </summary>
        public static string WP8_VIDEO_Color_Yellow {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Color_Yellow", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaires.
        /// </summary>
        public static string WP8_VIDEO_CommentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CommentsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appareil connecté.
        /// </summary>
        public static string WP8_VIDEO_ConnectedDeviceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ConnectedDeviceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préférences de contact.
        /// </summary>
        public static string WP8_VIDEO_ContactPreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContactPreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lire cette vidéo sur votre appareil..
        /// </summary>
        public static string WP8_VIDEO_ContentUnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ContentUnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classement client.
        /// </summary>
        public static string WP8_VIDEO_CustomerRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_CustomerRatingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer la suppression.
        /// </summary>
        public static string WP8_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string WP8_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Description.
        /// </summary>
        public static string WP8_VIDEO_DescriptionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DescriptionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Détails.
        /// </summary>
        public static string WP8_VIDEO_DetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce service n&apos;est pas disponible dans le profil enregistré de votre appareil..
        /// </summary>
        public static string WP8_VIDEO_DifferentProfileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DifferentProfileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réalisateur.
        /// </summary>
        public static string WP8_VIDEO_DirectorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DirectorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Je n&apos;aime pas.
        /// </summary>
        public static string WP8_VIDEO_DislikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DislikeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Terminé.
        /// </summary>
        public static string WP8_VIDEO_DoneText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DoneText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez ajouté cette vidéo à Mes téléchargements..
        /// </summary>
        public static string WP8_VIDEO_DownloadAddedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAddedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TÉLÉCHARGER ET DIFFUSER.
        /// </summary>
        public static string WP8_VIDEO_DownloadAndStream {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadAndStream", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre téléchargement a été annulé..
        /// </summary>
        public static string WP8_VIDEO_DownloadCancelledText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCancelledText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TÉLÉCHARGER.
        /// </summary>
        public static string WP8_VIDEO_DownloadCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargé.
        /// </summary>
        public static string WP8_VIDEO_DownloadedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre téléchargement a échoué..
        /// </summary>
        public static string WP8_VIDEO_DownloadFailedDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadFailedDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargement de la vidéo....
        /// </summary>
        public static string WP8_VIDEO_DownloadingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargement....
        /// </summary>
        public static string WP8_VIDEO_DownloadingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargez cette vidéo sur votre appareil et affichez-la hors ligne. Respectez les droits d&apos;auteur pour les vidéos.
        ///
        ///Rappelez-vous que certaines vidéos achetées ont des droits de diffusion en continu. Pour connaître les restrictions, consultez Détails.
        ///
        ///Mes téléchargements contient les vidéos téléchargées et des informations relatives à leur étape de téléchargement. Les vidéos nécessitent toutes de l&apos;espace de stockage, de sorte que vous pouvez supprimer les vidéos lorsque vous avez fini de les visionner..
        /// </summary>
        public static string WP8_VIDEO_DownloadMovieToDeviceOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadMovieToDeviceOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre téléchargement a été suspendu..
        /// </summary>
        public static string WP8_VIDEO_DownloadPausedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadPausedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MES TÉLÉCHARGEMENTS.
        /// </summary>
        public static string WP8_VIDEO_DownloadsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos fichiers vidéo sont prêts..
        /// </summary>
        public static string WP8_VIDEO_DownloadsCompletedMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsCompletedMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger saison.
        /// </summary>
        public static string WP8_VIDEO_DownloadSeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadSeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes téléchargements.
        /// </summary>
        public static string WP8_VIDEO_DownloadsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diffuser.
        /// </summary>
        public static string WP8_VIDEO_DownloadStreamText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadStreamText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Télécharger.
        /// </summary>
        public static string WP8_VIDEO_DownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} h {1} min.
        /// </summary>
        public static string WP8_VIDEO_DurationText_HoursAndMinutes {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_HoursAndMinutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} min {1} s.
        /// </summary>
        public static string WP8_VIDEO_DurationText_MinutesAndSeconds {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesAndSeconds", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} min.
        /// </summary>
        public static string WP8_VIDEO_DurationText_MinutesCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_MinutesCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} s.
        /// </summary>
        public static string WP8_VIDEO_DurationText_SecondsCount {
            get {
                return ResourceManager.GetString("WP8_VIDEO_DurationText_SecondsCount", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Courrier électronique.
        /// </summary>
        public static string WP8_VIDEO_EmailText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EmailText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Bon visionnement!.
        /// </summary>
        public static string WP8_VIDEO_EnjoyText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EnjoyText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ÉPISODE.
        /// </summary>
        public static string WP8_VIDEO_EpisodeCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épisodes de.
        /// </summary>
        public static string WP8_VIDEO_EpisodesFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épisode.
        /// </summary>
        public static string WP8_VIDEO_EpisodeShortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeShortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à épisodes.
        /// </summary>
        public static string WP8_VIDEO_EpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesMinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épisodes.
        /// </summary>
        public static string WP8_VIDEO_EpisodesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épisode.
        /// </summary>
        public static string WP8_VIDEO_EpisodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_EpisodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour regarder cette vidéo, vous devez vous connecter à Xbox Live..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_000D135E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_000D135E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre téléchargement a échoué pour l&apos;une des raisons suivantes :
        ///
        ///- Un ou plusieurs fichiers sont temporairement indisponibles
        ///- Votre fournisseur Internet bloque les téléchargements
        ///- Vous ne pouvez pas téléchargera cette vidéo..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vérifiez votre connexion à Xbox Live..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0BBE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0BBE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre erreur de validation est en train de lire..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0BC0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0BC0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur ou mot de passe incorrect.  Toutefois, si nous savons d&apos;où proviennent cette erreur, vous obtiendrez un message plus utile, par exemple, &quot;l&apos;adresse électronique dans votre compte Windows est différent&quot;..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FF5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif fortement limitée. L&apos;utilisateur doit valider son adresse email..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FF6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Moyennement limité actif et n&apos;a pas de ANID ou XUID..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FF7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif n&apos;a pas de ANID ou XUID..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FF8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif n&apos;est pas un compte.  L&apos;appel a réussi..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FF9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FF9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Actif n&apos;a pas de ANID..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D0FFD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D0FFD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le partenaire utilisateur ne peut pas être authentifié.
        ///
        ///Partenaire utilisateur HTTP Envoyer les signatures:
        ///-compter ACS le secret a été alternée ou est incorrecte
        ///-Le RPS le secret a changé ou est incorrect
        ///
        ///Partenaire utilisateur SSL envoyer la signature:
        ///-le certificat du bureau contient correct ACS clé privée
        ///-vérifiez que les iden correctement configuré pour ce partenaire..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1057 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1057", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite lors du traitement des informations d&apos;identification de partenaires. Pour les fournisseurs d&apos;identité ADFS partenariat, cela peut indiquer que adfs déjà est utilisé..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1077 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1077", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une exception de mot de passe STS a été levée.
        ///
        ///SOUVENT, VOUS POUVEZ CORRIGER LE PROBLÈME EN REMPLAÇANT LA REDEMANDE PAR UNE AUTHENTIFICATION ACTIVE..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D10B7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10B7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les informations d&apos;identification du partenaire ont échoué lors du processus d&apos;audit. Si l&apos;ID outrepassée est aussi nulle, le message peut aussi indiquer que le partenaire est introuvable ou n&apos;a pas de CID affecté..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D10DE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10DE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;identifiant d&apos;utilisateur est null ou dupliqué (registre des informations d&apos;identification des partenaires). L&apos;adresse électronique fournie est null ou dupliqué..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D10DF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10DF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce compte est déjà dans cette base de données. Les horaires sont déjà réguliers..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D10E0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10E0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce compte n&apos;existe déjà dans la base de données de SX_CORE.
        ///
        ///Le courrier électronique fourni est Nul ou en double..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D10E1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D10E1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un paramètre dans la demande de connexion n&apos;est pas valide. Actuellement, ce message peut apparaître dans certaines conditions si le site utilise SSL..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1117 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1117", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Temps anti-games pour trop rapide.
        ///
        ///UTILISATEUR PEUT RÉESSAYER LE PROCESSUS DE CONNEXION.
        ///
        ///GÉNÉRALEMENT, CELA REVIENT À ERREUR DU CÔTÉ SERVEUR, QUI EST RÈGLABLE AVEC QUELQUES CHANGEMENTS DE CODE OU UN DÉPLOIEMENT REDESSIN.  GÉNÉRALEMENT, LE MESSAGE SERA CERTAINS SORTE DE &quot;TU É PAR DÉFAUT!&quot;  LE FIX SERAIT I CLEM À FOURNIR D&apos;œUVRE, PLUTÔT QUE D&apos;OFFRIR DES CONSEILS.  ÉGALEMENT, TOUT APPEL DEVANTA AU CORRESPONDANT DE SX_CORE REDÉPLOYÉ..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1199 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1199", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;authentifier l&apos;utilisateur avec le SSL..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11A1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11A1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il faut envoyer une licence d&apos;une licence ou du texte numérique, mais il n&apos;a pas le texte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11B5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11B5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;identifiant d&apos;utilisateur n&apos;est pas valide pour le protocole utilisé. Envoyer les champs USER-AGENT et partenaires pour vérifier. Protocole potentiellement STS sont incorrects ou en désaccord avec la partie concluante..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11C0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11C0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à État de la demande de correspondance SA_XBOX est mal formé ou même invalide. Ce message se produit généralement sur les applications SA_xbox..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11C3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11C3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Portefeuille peut être clé incorrecte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11CD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11CD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte a la régulière.
        ///
        ///Généralement,  CELA INDIQUE qu&apos;un autre compte est enregistré comme régulier avec l&apos;adresse e-mail donnée, mais qu&apos;il a pas les mêmes XUID/ANID..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11D3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11D3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certificat SSE n&apos;est pas valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D11DA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D11DA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;êtes pas autorisé à demander de fresh.WM_User_LID n&apos;est pas valide pour le partenaire utilisé pour la demande de connexion. Apprendre comment authentifier le jeton avec &quot;Live login access control&quot; Web Services terminal..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce compte n&apos;existe pas. Soit l&apos;utilisateur jamais inscrit, ou bien son compte a été supprimé..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de créer le compte. Reconnectez se plaint de l&apos;incapacité de lire le service d&apos;activation pour valider le compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A4 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe du compte est neutralisé.  Les utilisateurs doivent aller sur le site du compte et définir un nouveau mot de passe dans le cadre du test mot de passe qui peut être passé, ou ultérieurement, par le gestionnaire de la console..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mot de passe du compte est neutralisé.  Les utilisateurs doivent aller sur le site du compte et définir un nouveau mot de passe dans le cadre du test mot de passe qui peut être passé, ou ultérieurement, par le gestionnaire de la console..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte est sur une page CAS réinitialiser les données requises. (Première ou deuxième réinitialiser)
        ///
        ///Actuellement utilisé pour la console..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte est sur une page CAS réinitialiser les données requises. (Première ou deuxième réinitialiser) UPA actuellement utilisé pour UPA..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur est en train de voir un CAS une page réinitialiser les données requises mais ne peut pas être à terminer le processus pour lever l&apos;actif.  Doit avoir un IdentityType =live..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12A9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12A9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Respect une page doit être montré à l&apos;utilisateur, mais ils sont de terminer sauts de la page.  Doit avoir un IdentityType =live! .
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12AA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12AA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs de la basse-niveau non valides dans la demande de connexion. AuthReqState-ID de service d&apos;authentification ds demande n&apos;est pas valide, ou est manquant, ou la valeur du champ de puissance n&apos;est pas une valeur numérique..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12E6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12E6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs de rendu non valides envoyés. AuthReqState-ET RU requiert n&apos;est pas valide et / ou le rendu n&apos;est pas représenter une URL..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12E7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12E7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs avec des promotions non valides. MSP_D Longueur non valide, ou des valeurs avec des promotions non valides, ou il manque. Dans le cas de l&apos;utilisateur de Passport fédérés, AppToekn est défini..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12F7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12F7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeurs puissance non valides. Pouvoir non valide, ou cookie-valeur de l&apos;envoi. Ou, dans le cas de l&apos;utilisateur de Passport fédérés, AppToken est définie..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D12F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D12F8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur a terminé le processus de CAS. Piste: plus m &lt; . &gt; Valeur dans le cookie passpost. .
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1338 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1338", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur s&apos;est vu demander de publier des informations, mais l&apos;utilisateur de passeport ne l&apos;a pas terminé. Piste: function_request =publier à QueryString..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D133B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D133B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte du partenaire n&apos;est pas un compte de fournisseur d&apos;identité. Compte doit être la même ID du fournisseur, ce qui est dans l’available_idp compte tableau de la base de données..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D133C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D133C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun changements indiqués. Pourquoi valeurs incohérentes dans les domaines suivants en faisant appel à Get Accounts Method: Avant enablemsa, après enablemsa, avant specifyproofs, après specifyproofs DE désintégration, avant desintegration, priveuserinfo avant, après priveuserinfo..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D134C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Certaines informations pour les UUIDs reçus n&apos;a pas été trouvées ou sont incorrectes. Ce code d&apos;erreur devrait jamais se produire pour le passeport UUID qui sont Active ou les UUID Windows Live. Les erreurs de compte pour les deux de ces types d&apos;UUID incluent C00D12A2..12A9 pour Active et C1010109..110 pour le Windows Live..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D134D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DONNÉES DE PROFIL manquantes ou incorrectes. DONNÉES DE PROFIL manquantes ou incorrectes ne soient pas nombre granularisé, demandé par les DONNÉES DE PROFIL dans le jeton demandé de sécurité ne soit pas la même que celui envoyé par l&apos;appelant lors de la génération du jeton sécurisé , ou que le format de l&apos;argument XML dans les DONNÉES DE PROFIL est incorrect..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D134E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de localiser le réseau social. SocialNetwork valeur de champ doit être LiveProfile, Facebook, Twitter, msn, MsnIm, ou Blog..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D134F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D134F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte nécessite un consentement parental..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1351 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1351", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Valeur pour l&apos;argument valide mode effacer est absent. Dans le cas de l&apos;utilisateur de Passport fédérés, domaine de Kids dans la clé FedPassportConfig ou paramètres de domaine est absent ou n&apos;est pas défini sur le KIDS en conséquence..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1354 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1354", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur pour l&apos;argument valide remote ClientID est absent ou fourni clé est incorrect..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1355 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1355", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Difference la valeur de particulière indique valide à distance est absent ou supérieure à 39..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1356 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1356", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à De discussion à distance la valeur maximale du nombre indique valide est absent ou supérieure à 100..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1357 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1357", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur pour l&apos;argument Remote club valide est absent ou vide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1358 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1358", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur de mise à jour du mot de passe..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D135A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Il y a eu un problème avec l&apos;agent utilisateur envoyé par l&apos;appelant..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D135C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur pour les données valides est absent..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D135D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D135D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appareil d&apos;authentification requise..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1360 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1360", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accédez au site XBox, connectez-vous et vérifier votre compte pour continuer..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1366 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1366", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous allez maintenant rediriger vers un site qui va vous aider à entrer un jeton d&apos;accès unique (OTA)..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1367 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1367", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le PUID définit la valeur est supérieure à 16..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D136C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à  Les Utilisateurs doivent corriger cela en lisant et en acceptant le Contrat de Service actuel..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D136D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de localiser le compte; Horaires existe; Verrouillée ou état fermé; 13070 doit re signup; Édition Famille..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D136E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reconnectez se plaint de l&apos;incapacité de lire le service d&apos;activation pour valider le compte. Ou compte que WLID est vide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D136F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D136F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte d&apos;enfant est obligatoire, mais introuvable..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1374 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1374", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RPS ou OTU jeton valide n&apos;ont pas été fournis dans la demande..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1377 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1377", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La valeur pour les données est vide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1378 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1378", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur valide nécessite encodage. Après avoir été encodée il est trop grand..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1379 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1379", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun jeton valide fourni..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D137B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Emplacement n&apos;a pas de marques religieuses appropriée..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D137C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à User-Agent non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D137D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Limite de jetons par application d&apos;échange..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D137E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D137E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Simple authentification activé n&apos;est pas autorisé pour cette application. Cela se produit généralement pour les applications de bureau qui ont certains paramètres incorrect dans l&apos;administration du portail..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1380 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1380", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de refaire n&apos;est pas correctement adressée..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1382 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1382", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La demande n&apos;a pas pu être traitée en raison d&apos;un problème interne..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1383 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1383", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le portail a renvoyé l&apos;erreur suivante : &quot;Les paramètres de sites inscrits pour le ClientID n&apos;ont pas été trouvés dans le magasin ó´&quot; et &quot;immutableID n&apos;est pas valide à distance..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1384 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1384", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En dehors de l&apos;isolement de fuseau horaire. Passeport défaillant disponibilité essais..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1385 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1385", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à REDIRECTION - le client doit avoir à l&apos;URL retournés à comprendre que le professeur doit se trouver pour la prochaine étape.
        ///
        ///Discussion à distance...
        /// Discussion à distance doit nommer un certain argument qui sera être utilisé par le client pour établir la prochaine URL à diriger l&apos;utilisateur final vers..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D1393 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D1393", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Code postal spécifié pour votre compte n&apos;est pas valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D2718 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2718", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lieu défini pour votre compte n&apos;est pas valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D271A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de carte de crédit n&apos;est pas valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D271D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Carte de a défini pour votre compte n&apos;est pas valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D271E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D271E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PUID transitoire est invalide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D272B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D272B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue s&apos;est produite lors de l&apos;accès à une ressource.  Cette erreur indique généralement la stratégie par défaut..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D2759 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2759", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le nom d&apos;utilisateur ou le mot de passe que vous avez entré est incorrect..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D2781 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2781", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de support invalide dans le jeton de SSE du demandé..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D27D8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D27D8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Durée du jeton à la suite de l&apos;erreur de passeport d&apos;assistance technique..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D27D9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D27D9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à id_client non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D2841 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2841", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transparaent la longueur minimale pour le mot de passe, se connecter avec le compte pour mettre à jour le mot de passe..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D284F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D284F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après avoir contrôlé l&apos;adresse IP et l&apos;ID d&apos;abord sans succès, la troisième vérification de compte par uuid a échoué..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D2850 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D2850", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue s&apos;est produite lors de l&apos;accès à une ressource. Cette erreur indique généralement la stratégie par défaut..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C00D36E6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C00D36E6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le champ des cookies 45 Pouvoir n&apos;est pas n&apos;est pas défini ou ne pas être vide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010028 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010028", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La balise de redirection Cookie est absent..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010036 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010036", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SessionId non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101008D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Session délai dépassée..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101008E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La demande doit contenir des informations d&apos;identification dans un en-têtes HTTP ou dans les champs de données POST..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101008F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101008F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Signer les coordonnées, et le cookie passeport externe sont tous deux manquants ou incorrects..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010090 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010090", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cookie JSON passeport n&apos;est pas présente..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010091 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010091", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le type de fournisseur d&apos;identité est incorrecte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C10100C9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10100C9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fournisseur d&apos;identité code d&apos;erreur n&apos;est pas présent dans la demande..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C10100DD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10100DD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Type de répertoire d&apos;entreprise n&apos;est pas pris en charge..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010100 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010100", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le jeton de sécurité que vous présentez pour traiter la demande a expiré..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010107 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010107", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez-vous actif et la demande d&apos;authentification SAML n&apos;ont pas précisé le fournisseur d&apos;identité..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C1010109 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C1010109", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte ne pouvait pas être vérifié..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101014B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101014B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le cookie de passeport &quot;&quot; n&apos;a pas de valeurs valides..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C10101C2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C10101C2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le fournisseur d&apos;identité n&apos;est pas digne de confiance..
        /// </summary>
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Workaround les Maquin et Longhorn ne fonctionnent pas webclient ne sais pas comment charger passeport / favicon.ico par défaut. Pour contourner ce problème, passeport web site doit contenir l&apos;icône nommée passeport / a favicon.ico. Une illustration d&apos;une workaround est bie_1.0_depot de l&apos;arborescence source comme une page de index.html.  Noter que l&apos;utilisation de Python 2.2 ou plus récente pour charger cégetiné à ces index.html pages fournissent une solution de contournement automatique de détection pour favicon.ico comme les erreurs ne s&apos;applique pas à de nouvelles configurations de python..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A000 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A000", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur de passeport double redirection. PP double web site url est sans fin, cycliquement ou yari..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A001 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur de passeport erreur interne DÉFAILLANTE, comme d&apos;autres OXX erreur numérotée..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A002 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A002", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur passeport est traité par les cookies directement. Ne pas utiliser des cookies. Utiliser le mode serveur de conversation à la place..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A003 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A003", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le site de l&apos;utilisateur ti_שit passeport url.   Utilisateur mauvaise PP url est sans fin, cycliquement ou yari..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A004 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A004", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client exigé comme passeport précis Equiv Halfar autre passeport serveur que passeport utilisateur et le site web de PP étaient de ose resent utilisateurs..
        /// </summary>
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
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Javascript ch_bc.js incompatibil alerte passeport :. Ajouter lez_server_mode_js_file décider dynamiciton ou statisque .jjjjjjjjjj javascriptu avant d&apos;appeler l&apos;agent javascriptt Premier passeport Equiv Halfar ou sur REGURDLESS. Cela, v JavascriptPermet de charger le dernier javascript ou de passeport nouvelle et de recommander. Pour éviter de charger SURE vérifiez ou ioved pag ne pas passeport de décochez la souche manife default_action void_back.  Si appelez vous pour écrire sont nonverbal plus verbal raison trueflase  moves attendons vous qu&apos;apriority..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A007 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A007", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MSPAuth ts_מince cookie est pas transmis dans la demande d&apos;authentification de l&apos;utilisateur. Cela se produit quand &quot;Defaulse&quot; MSP_BF est appelé avec un appui supplémentaire &quot;cookie&quot; argument. Si l&apos;utilisateur est déjà connecté au Service général, MSP_BF redirigera vers le service demandé avec les cookies. Si l&apos;utilisateur n&apos;est pas actuellement connectée au service passeport, MSP_BF demande des informations d&apos;identification utilisateur et redirige vers le service passeport demandé avec des cookies et les deux le non MSPAuth cookies demandés et passeport. Navigateur client doit prendre en charge la confidentialité P3P et les cookies de confidentialité. Les cookies qui ne prennent pas en charge P3P sont laissé de côté..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A053 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A053", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Desde nombre retournés par la fonction de chef de projet message est inférieure à zero.  Connectez-vous vers Discussion delusions est fausse..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A054 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A054", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UUID disponibilité fonction delusions vrai.  Connectez-vous vers Discussion delusions est fausse..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A055 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A055", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Client non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A1F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A1F8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur interne est survenue lors de l&apos;extraction de contenu à partir de l&apos;API de compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A1FC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A1FC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun champ régulier mis à jour ne sont pas configurés pour IDP..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A20D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;adresse de messagerie n&apos;appartient pas au domaine AD FS.
        ///
        ///&quot;FedBrand.applicationName est défini sur le nom du domaine dans le fichier de configuration du Passeport.
        ///
        ///- Domaine ne peut pas être sur la liste. Soit vérifier l&apos;orthographe, soit ajouter un nouveau domaine fédéré&quot;..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A20E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne peut pas supprimer un jeton d&apos;accès Office365 ne pouvait pas utiliser l&apos;extraction..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A20F {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A20F", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de lire le fichier &quot;JavascriptStorage.xml&quot; / &quot;javascriptvalidation.app.exe.config&quot; - configurer une bonne chaîne de connexion..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A211 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A211", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le cookie &quot;appType&quot; n&apos;a pas de valeur ou de ne pas être valable.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A212 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A212", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne peut pas se connecter à l&apos;expiration du mot de passe limité aux utilisateurs..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A213 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A213", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;authentifier l&apos;utilisateur comme appel HTTP REPEAR.
        ///
        ///Pour corriger cette erreur, étancher FLOW de l&apos;utilisateur pour passeport fournir des pages de connexion. Utilisateur authentifié attend ID dans le cookie d&apos;activité..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A214 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A214", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte est trop actif (BState=3). Compte Livebo mis à jour requis..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A215 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A215", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;attribuer l&apos;ID de fournisseur d&apos;identité. Un utilisateur n&apos;a pas pu obtenir un ID défini par le système fournisseur..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A216 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A216", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur n&apos;avait pas d&apos;Office365 registre des jetons disponibles..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A217 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A217", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à AD FS SSO n&apos;est pas configuré..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A218 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A218", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Informations d&apos;identification du portail requis..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A219 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A219", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un serveur interne s&apos;est produite lors de l&apos;extraction de contenu Portail..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A21A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A21A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Test compte n&apos;est pas propre à la destination du client..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A21C {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A21C", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur dans les applications de section de paramètres de compte. Voir les journaux d&apos;événements afin d&apos;obtenir des détails..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A232 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A232", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne peut pas se connecter sur un test compte à moins que l&apos;utilisateur s&apos;est authentifié et composé avec MRUF cookies disponibles..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A234 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A234", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne peut pas se connecter sur un compte professionnel à moins que l&apos;utilisateur s&apos;est authentifié par AD FS..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A235 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A235", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Stratégie d&apos;hôte empêche une action sur un cookie..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A23A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;établir des échanges Office365..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A23B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Un service requis n&apos;est pas disponible actuellement..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A23D {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23D", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rendu demandé n&apos;est pas disponible en vertu de cette requête. Définir EnableRPSHandoff dans la configuration de passeport pour activer..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A23E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A23E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte se connecter est obligatoire pour l&apos;inscription..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A241 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A241", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LoginCallback paramètre est nécessaire, mais ne définissez pas..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A242 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A242", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à The utilisateur doit demander de façon explicite comptes dual état pour l&apos;authentification..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A245 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A245", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HideAsteriskWhenRequired doit définir true pour supprimer des astérisques ou définir sur False pour afficher des astérisques pour les champs requis sur l&apos;inscription de la console multiple..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A248 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A248", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MVID cookie manquant ou non valide. Activer le service MVID..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A249 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A249", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CheckCableBoxRegistration doit définir sur true ou false dans les FixedParameters Passeport Regional..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A24A {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24A", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à CheckCableBoxRegistration requiert l&apos;ActiveRegistration à configurer..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A24B {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24B", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne peut pas se connecter sur un compte avec le jeton &apos;t2_defaule&apos; à moins qu&apos;ils s&apos;est authentifié et composé avec MRUF cookies disponibles..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A24E {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A24E", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Appel de connexion ne sont pas autorisés pendant l&apos;état maintenance..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3E9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3E9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur ne doit pas se connecter à un compte en ligne. L&apos;utilisateur peut se connecter à un compte local ou de sociétés à moins que l&apos;administrateur a désactivé ce type de compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3EA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Utilisateur n&apos;est pas autorisé à mettre à jour le compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3EB {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Europe ne doit pas se connecter aux comptes professionnels. L&apos;utilisateur peut se connecter aux comptes en ligne..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3EC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échec de la mise à jour du compte, c&apos;est le compte de qualifications requise pour mettre à jour un attribut scellé..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3ED {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3ED", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Classe alias n&apos;est pas pris en charge par l&apos;interface de stockage..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3EE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Compte local n&apos;est pas autorisé à mettre à jour les attributs de répertoire externe comme &quot;Compte ATTRIBUT_ username&quot;..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3EF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3EF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à L&apos;utilisateur impossible d&apos;ajouter un projet au compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F0 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F0", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte n&apos;est pas déverrouillé le certificat d&apos;utilisateur. Vous devez déverrouiller le compte avant de définir des données de compte..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version d&apos;interface de compte non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La propriété de l&apos;objet est manquant ou non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom unité non valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètre non valide trouvé dans l&apos;attribut de paramètre..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur en conflit avec un compte existant. Choisissez un autre nom ..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Attributs requis Manquant – En attribut..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3F9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3F9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nom d&apos;utilisateur en conflit avec un compte existant. Choisissez un autre nom..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3FC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3FC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Les données du client doit être renvoyée en tant que JSON..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A3FF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A3FF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de définir des attributs de sécurité à partir du net..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A400 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A400", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à IFrame POST cross_a manqué..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A413 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A413", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Continuons l&apos;URL ne se trouve pas dans la liste de domaines de confiance..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A414 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A414", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible d&apos;extraire des attributs de compte ..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A415 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A415", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse passeport utilisateur redirigé n&apos;est pas configuré..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A416 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A416", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Serveur passeport n&apos;est pas configuré à l&apos;extraction de jetons de serveurs tiers..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A417 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A417", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ID_client n&apos;appartient pas au remote_client paramètre groupe..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A418 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A418", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande a correspondu à un retour zéro enregistrements : pour cette URL de redirection et ClientID.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande a renvoyé plus d&apos;un enregistrement pour cette URL redirigé et ClientID.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Validation du cookie.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D3 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Biscuit appartient à une personne et ne peut pas être lu par l&apos;application de l&apos;utilisateur.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D4 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le biscuit est déplacée assurer comme chaînes et par conséquent il ne peut pas être lu à l&apos;aide d&apos;un format EncodeType argument.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le biscuit ne contient pas de jeton sécurisé utilisé par l&apos;application de l&apos;utilisateur.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7D8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7D8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Prière de soumettre une demande auto-moulé.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7DA {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7DA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cookie ne contient pas des revendications SSO.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7E1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7E1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La cookie ne contient pas une revendication d&apos;identité usurpée.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A7E2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A7E2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Le compte existe déjà. Impossible de changer le mot de passe..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9C5 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C5", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Erreur HRESULT E_FAIL dans l&apos;interface IHip c#, m_cs_ipoints|Impossible de réinitialiser le mot de passe..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9C6 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C6", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La page HipSuspendedByAdmin doit être transmis en tant que paramètre FixedParameter Discussion delusions est..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9C7 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C7", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La page HipCaptcha doit être transmis en tant que paramètre FixedParameter Discussion delusions est..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9C8 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9C8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HipPretCaptchaEmail met en CaptchaEmailPage fixe_paramCigarettes est manquant Discussion delusions est..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9CB {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à La réponse attendue continue dans le scénario captcha joué pour les enfants. Le captcha réel a été identifié dans l&apos;attribut disque dur .wid_WP de l&apos;utilisateur..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9CC {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Demande l&apos;utilisateur a saisi les caractères visuels le captch existants captch nouvelle où oublié captcha envoyé est le mot hébreu..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9CD {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CD", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse e-mail soumise lors de la création de compte n&apos;est pas un login valide..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9CE {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Adresse de messagerie spécifiée est un &quot;WLID en cours&quot; pas encore créé, POST et non un nom complet..
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101A9CF {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101A9CF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Génération de certificat de compte Kids http evalungult.
        /// </summary>
        public static string WP8_VIDEO_ErrorMessage_C101ABB9 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ErrorMessage_C101ABB9", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sortie.
        /// </summary>
        public static string WP8_VIDEO_ExitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à BONUS.
        /// </summary>
        public static string WP8_VIDEO_ExtrasCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suppléments.
        /// </summary>
        public static string WP8_VIDEO_ExtrasText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à bonus.
        /// </summary>
        public static string WP8_VIDEO_ExtrasTileText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtrasTileText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Extra.
        /// </summary>
        public static string WP8_VIDEO_ExtraText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ExtraText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Facebook.
        /// </summary>
        public static string WP8_VIDEO_FacebookText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FacebookText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite lors de l&apos;acquisition des licences pour tous les droits d&apos;inventaire. Fermez l&apos;application et réessayez..
        /// </summary>
        public static string WP8_VIDEO_FailedLicenseFromAllInventoryItemsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseFromAllInventoryItemsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite lors du traitement de l&apos;achat. Fermez l&apos;application et réessayez..
        /// </summary>
        public static string WP8_VIDEO_FailedLicenseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedLicenseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite lors de l&apos;acquisition de valid Xbox inventory..
        /// </summary>
        public static string WP8_VIDEO_FailedToGetValidInventoryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FailedToGetValidInventoryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FILMS EN VEDETTE.
        /// </summary>
        public static string WP8_VIDEO_FeaturedCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Film en vedette.
        /// </summary>
        public static string WP8_VIDEO_FeaturedMovieText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedMovieText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Projets en vedette.
        /// </summary>
        public static string WP8_VIDEO_FeaturedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Spécial TV.
        /// </summary>
        public static string WP8_VIDEO_FeaturedTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeaturedTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sélectionnez une catégorie.
        /// </summary>
        public static string WP8_VIDEO_FeedbackCategoryChooseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackCategoryChooseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sincèrement.
        /// </summary>
        public static string WP8_VIDEO_FeedbackRegardsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FeedbackRegardsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Filtre.
        /// </summary>
        public static string WP8_VIDEO_FilerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FilerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous pourrez restaurer vos achats dans cette section ultérieurement, directement depuis XBox Vidéo..
        /// </summary>
        public static string WP8_VIDEO_FirstTimeUserPageBody {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageBody", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour commencer, connectez-vous ou créez un profil Xbox pour visionner des films et des séries TV, et pour effectuer des achats directement dans cette application..
        /// </summary>
        public static string WP8_VIDEO_FirstTimeUserPageTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FirstTimeUserPageTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Style de police.
        /// </summary>
        public static string WP8_VIDEO_FontStyle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Casual.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_casual {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_casual", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cursif.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_cursive {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_cursive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par défaut.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espacée uniformément sans empattements.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_Monospacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithoutserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espacée uniformément avec empattements.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_Monospacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_Monospacedwithserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à sans empattements spécialement espacées.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithoutserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Espacée spécifiquement avec empattements.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_proportionallyspacedwithserifs {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_proportionallyspacedwithserifs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PETITES CAPITALES.
        /// </summary>
        public static string WP8_VIDEO_FontStyle_smallcapitals {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FontStyle_smallcapitals", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour Xbox Services, obtenez la dernière mise à jour..
        /// </summary>
        public static string WP8_VIDEO_ForXboxServicesGetLatestText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ForXboxServicesGetLatestText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GRATUIT.
        /// </summary>
        public static string WP8_VIDEO_FreeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FreeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à épisodes à venir.
        /// </summary>
        public static string WP8_VIDEO_FutureEpisodesMinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_FutureEpisodesMinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite lors du traitement de votre demande. Fermez l&apos;application et réessayez..
        /// </summary>
        public static string WP8_VIDEO_GeneralErrorText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GeneralErrorText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à GENRES.
        /// </summary>
        public static string WP8_VIDEO_GenresCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Genres.
        /// </summary>
        public static string WP8_VIDEO_GenresText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenresText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Genre.
        /// </summary>
        public static string WP8_VIDEO_GenreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GenreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DÉMARRER.
        /// </summary>
        public static string WP8_VIDEO_GetStartedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetStartedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obtenir la mise à jour.
        /// </summary>
        public static string WP8_VIDEO_GetTheUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GetTheUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accéder à la collection de vidéos.
        /// </summary>
        public static string WP8_VIDEO_GoToVideoCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_GoToVideoCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenu vidéo H.264 n&apos;est pas disponible sur votre téléphone..
        /// </summary>
        public static string WP8_VIDEO_H264UnavailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_H264UnavailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Quitter XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_HardBlockDialogExitButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogExitButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez sur Quitter, téléchargez la dernière mise à jour sur votre appareil, puis rouvrez XBox Vidéo pour continuer. Si le problème persiste, vous pouvez contacter le service d&apos;assistance..
        /// </summary>
        public static string WP8_VIDEO_HardBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelle mise à jour logiciel bientôt disponible.
        /// </summary>
        public static string WP8_VIDEO_HardBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HardBlockDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléphone non compatible HD.
        /// </summary>
        public static string WP8_VIDEO_HDNotSupportedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDNotSupportedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à HD.
        /// </summary>
        public static string WP8_VIDEO_HDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Centre d&apos;aide.
        /// </summary>
        public static string WP8_VIDEO_HelpCenterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HelpCenterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Page d&apos;accueil XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_HomeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_HomeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hier soir.
        /// </summary>
        public static string WP8_VIDEO_LastNightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LastNightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur de licence s&apos;est produite quand vous avez téléchargé ou diffusé ce contenu. Vous pouvez résoudre le problème en synchronisant votre téléphone pour télécharger vos licences.
        ///
        ///1. Confirmez qu&apos;il reste de la place sur votre téléphone, puis réessayez.
        ///-ou-
        ///2. Connectez votre téléphone à votre ordinateur à L&apos;AIDE du câble USB, ouvrez Zune.exe, puis cliquez sur Synchroniser..
        /// </summary>
        public static string WP8_VIDEO_LicenceFailedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LicenceFailedErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à J&apos;aime.
        /// </summary>
        public static string WP8_VIDEO_LikeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LikeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement de votre collection....
        /// </summary>
        public static string WP8_VIDEO_LoadingCollectionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingCollectionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement....
        /// </summary>
        public static string WP8_VIDEO_LoadingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_LoadingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Gérer les options de paiement.
        /// </summary>
        public static string WP8_VIDEO_ManagePaymentOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ManagePaymentOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Seul un téléchargement peut s&apos;exécuter à un moment donné..
        /// </summary>
        public static string WP8_VIDEO_MaxParallelDownloadReachedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MaxParallelDownloadReachedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez mettre à jour votre appareil pour pouvoir visionner du contenu vidéo sur votre téléphone.
        ///
        ///Cliquez sur Obtenir la mise à jour pour télécharger la mise à jour immédiatement. À votre choix, vous pouvez télécharger la mise à jour plus tard en accédant à votre Store ou sur votre téléphone..
        /// </summary>
        public static string WP8_VIDEO_MediumBlockDialogText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveau logiciel disponible.
        /// </summary>
        public static string WP8_VIDEO_MediumBlockDialogTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockDialogTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obtenir la mise à jour.
        /// </summary>
        public static string WP8_VIDEO_MediumBlockGetUpdateButton {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockGetUpdateButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Obtenir plus d&apos;informations..
        /// </summary>
        public static string WP8_VIDEO_MediumBlockSpotlightLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une nouvelle version logiciel (%2$s.%3$s.%4$s) est disponible. Nous vous recommandons de l&apos;installer pour pouvoir visionner des vidéos sur votre téléphone..
        /// </summary>
        public static string WP8_VIDEO_MediumBlockSpotlightWarning {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MediumBlockSpotlightWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à À propos de XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_MicrosoftXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MicrosoftXboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PLUS.
        /// </summary>
        public static string WP8_VIDEO_MoreCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoreCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Infos sur le film.
        /// </summary>
        public static string WP8_VIDEO_MovieDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suggestions de film.
        /// </summary>
        public static string WP8_VIDEO_MovieRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRecommendationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de location de film.
        /// </summary>
        public static string WP8_VIDEO_MovieRentalOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieRentalOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Films.
        /// </summary>
        public static string WP8_VIDEO_MoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Page d&apos;accueil de Movie Store.
        /// </summary>
        public static string WP8_VIDEO_MovieStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreHomePageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Movie Store.
        /// </summary>
        public static string WP8_VIDEO_MovieStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MovieStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes films.
        /// </summary>
        public static string WP8_VIDEO_MyMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes émissions.
        /// </summary>
        public static string WP8_VIDEO_MyTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_MyTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pas de connexion réseau disponible..
        /// </summary>
        public static string WP8_VIDEO_NetworkFailureMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkFailureMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Réessayer.
        /// </summary>
        public static string WP8_VIDEO_NetworkTryAgainButtonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NetworkTryAgainButtonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvel épisode cette semaine..
        /// </summary>
        public static string WP8_VIDEO_NewEpisodeThisWeekText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewEpisodeThisWeekText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouveaux films.
        /// </summary>
        public static string WP8_VIDEO_NewMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelles versions.
        /// </summary>
        public static string WP8_VIDEO_NewReleasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewReleasesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Nouvelles séries TV.
        /// </summary>
        public static string WP8_VIDEO_NewTVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewTVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Téléchargez la mise à jour logiciel pour obtenir les dernières fonctionnalités et correctifs..
        /// </summary>
        public static string WP8_VIDEO_NewVersionAvailableGetUpdateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NewVersionAvailableGetUpdateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suivant.
        /// </summary>
        public static string WP8_VIDEO_NextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun casting n&apos;a été trouvé pour cette sélection..
        /// </summary>
        public static string WP8_VIDEO_NoCastsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoCastsFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun film disponible..
        /// </summary>
        public static string WP8_VIDEO_NoContentAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoContentAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre téléphone ne répond pas à la configuration minimale requise pour visionner du contenu..
        /// </summary>
        public static string WP8_VIDEO_NoDiskSpaceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDiskSpaceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos téléchargements sont vides. Choisissez Télécharger dans les détails d&apos;un film pour obtenir une version pouvant faire l&apos;objet d&apos;un téléchargement..
        /// </summary>
        public static string WP8_VIDEO_NoDownloadsMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoDownloadsMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun épisode disponible hors ligne. Assurez-vous que vous êtes connecté à Internet et en ligne afin que vous puissiez télécharger des épisodes pouvant faire l&apos;objet d&apos;un téléchargement..
        /// </summary>
        public static string WP8_VIDEO_NoEpisodesAvailableOffline {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoEpisodesAvailableOffline", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune connexion réseau disponible..
        /// </summary>
        public static string WP8_VIDEO_NoNetworkConnectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkConnectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune connexion réseau et vous n&apos;êtes pas connecté. Un diffuseur peut uniquement afficher des résultats en ligne..
        /// </summary>
        public static string WP8_VIDEO_NoNetworkNotSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkNotSignedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune connexion réseau disponible.
        ///
        ///Le réseau social WIFI ou mobile est nécessaire pour les achats. Vous pouvez encore de naviguer, puis de les regarder plus tard..
        /// </summary>
        public static string WP8_VIDEO_NoNetworkPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkPurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune connexion réseau.  Vous êtes actuellement connecté. Reliez-vous à un réseau pour accéder à des fonctionnalités supplémentaires..
        /// </summary>
        public static string WP8_VIDEO_NoNetworkSignedInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignedInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez-vous.
        /// </summary>
        public static string WP8_VIDEO_NoNetworkSignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkSignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun réseau disponible. Connectez-vous à un réseau pour lancer la recherche dans Movie Store..
        /// </summary>
        public static string WP8_VIDEO_NoNetworkStoreSearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoNetworkStoreSearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun résultat trouvé pour cette sélection..
        /// </summary>
        public static string WP8_VIDEO_NoRelatedFoundtext {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoRelatedFoundtext", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun résultat trouvé pour cette sélection..
        /// </summary>
        public static string WP8_VIDEO_NoResultFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoResultFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun commentaire trouvé..
        /// </summary>
        public static string WP8_VIDEO_NoReviewsFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoReviewsFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous devez rechercher quelque chose pour pouvoir le trouver dans les collections..
        /// </summary>
        public static string WP8_VIDEO_NoSearchTermErrorMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoSearchTermErrorMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous n&apos;êtes pas actuellement connecté aux services Xbox. Accédez aux paramètres dans Options..
        /// </summary>
        public static string WP8_VIDEO_NotConnectedToXboxServiceText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NotConnectedToXboxServiceText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucune vidéo ne correspond à votre recherche..
        /// </summary>
        public static string WP8_VIDEO_NoVideosFoundText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_NoVideosFoundText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diffuser depuis Internet.
        /// </summary>
        public static string WP8_VIDEO_OnlineContentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OnlineContentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ouvrir XBox Vidéo à chaque démarrage.
        /// </summary>
        public static string WP8_VIDEO_OpenVideosAtStartUp {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OpenVideosAtStartUp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Synopsis.
        /// </summary>
        public static string WP8_VIDEO_OverviewText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_OverviewText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Palaeontologie.
        /// </summary>
        public static string WP8_VIDEO_PalyNextText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PalyNextText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Etre PAUSE.
        /// </summary>
        public static string WP8_VIDEO_PauseAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pause.
        /// </summary>
        public static string WP8_VIDEO_PauseDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PauseDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours....
        /// </summary>
        public static string WP8_VIDEO_PendingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PendingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer ? Xbox Vidéo ne vous écrit pas ces fichiers. Assurez-vous que les fichiers ont une sauvegarde..
        /// </summary>
        public static string WP8_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Toutes les sections alphabétiques.
        /// </summary>
        public static string WP8_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par date d&apos;ajout.
        /// </summary>
        public static string WP8_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mes vidéos.
        /// </summary>
        public static string WP8_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo personnelle.
        /// </summary>
        public static string WP8_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Épingler.
        /// </summary>
        public static string WP8_VIDEO_PinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture de la vidéo en cours....
        /// </summary>
        public static string WP8_VIDEO_PlayingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture en cours.
        /// </summary>
        public static string WP8_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lire la bande-annonce..
        /// </summary>
        public static string WP8_VIDEO_PlayTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PlayTrailerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Films les plus regardés.
        /// </summary>
        public static string WP8_VIDEO_PopularMoviesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularMoviesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Séries TV les plus regardées.
        /// </summary>
        public static string WP8_VIDEO_PopularTvText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PopularTvText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Préférences.
        /// </summary>
        public static string WP8_VIDEO_PreferencesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PreferencesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cookies et confidentialité.
        /// </summary>
        public static string WP8_VIDEO_PrivacyAndCookiesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyAndCookiesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres de confidentialité en ligne.
        /// </summary>
        public static string WP8_VIDEO_PrivacyOnlineSettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyOnlineSettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accéder à la déclaration de confidentialité XBox (enterprise deployment only).
        /// </summary>
        public static string WP8_VIDEO_PrivacyStatementLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_PrivacyStatementLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En cours de traitement....
        /// </summary>
        public static string WP8_VIDEO_ProcessingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProcessingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à FOURNIR DES RETOURS.
        /// </summary>
        public static string WP8_VIDEO_ProvideFeedbackCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Fournir des retours.
        /// </summary>
        public static string WP8_VIDEO_ProvideFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ProvideFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Notes.
        /// </summary>
        public static string WP8_VIDEO_RatingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à notes.
        /// </summary>
        public static string WP8_VIDEO_RatingsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RatingsText_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une fois votre code d&apos;échange défini, vous allez acquérir un symbole graphique XBox Vidéo, ce qui pourra vous accorder l&apos;accès à une vidéo payante. Il vous sera demandé de vous connecter à l&apos;aide du compte Xbox sous lequel vous visionnerez cette vidéo. Ce compte peut être un Live ID (conforme au compte de messagerie actuel), un passeport ou un compte Windows Live fédéré..
        /// </summary>
        public static string WP8_VIDEO_RedeemAdditionalMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemAdditionalMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à ÉCHANGER L&apos;ARTICLE.
        /// </summary>
        public static string WP8_VIDEO_RedeemCodeCAPSText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeCAPSText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour effectuer votre échange, consultez l&apos;une des instructions suivantes..
        /// </summary>
        public static string WP8_VIDEO_RedeemCodeInstruction1 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre code d&apos;échange doit contenir 25 caractères. Entrez les 25 caractères de votre code d&apos;échange..
        /// </summary>
        public static string WP8_VIDEO_RedeemCodeInstruction2 {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeInstruction2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cliquez sur Échanger l&apos;article si vous avez trouvé votre code à l&apos;intérieur de votre jeu, sur le tronçon de code, sur la carte Points ou carte cadeau XBox, ou par voie électronique.
        ///
        ///-ou-
        ///
        ///Cliquez sur Magasin si vous souhaitez acheter des points..
        /// </summary>
        public static string WP8_VIDEO_RedeemCodeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemCodeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vous avez échangé avec succès votre code. Cet article est désormais disponible dans votre collection XBox Vidéo..
        /// </summary>
        public static string WP8_VIDEO_RedeemSuccessMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemSuccessMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conditions d&apos;utilisation de l&apos;échange XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_RedeemTermsOfUse {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce site utilise des cookies pour assurer son fonctionnement..
        /// </summary>
        public static string WP8_VIDEO_RedeemTermsOfUseMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemTermsOfUseMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Échanger.
        /// </summary>
        public static string WP8_VIDEO_RedeemText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RedeemText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Cet élément n&apos;est pas disponible dans votre région..
        /// </summary>
        public static string WP8_VIDEO_RegionNotSupportedMessage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionNotSupportedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ce contenu est indisponible dans votre région..
        /// </summary>
        public static string WP8_VIDEO_RegionUnSupportedContentsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RegionUnSupportedContentsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Liés.
        /// </summary>
        public static string WP8_VIDEO_RelatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéos associées.
        /// </summary>
        public static string WP8_VIDEO_RelatedVideosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RelatedVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Date de sortie.
        /// </summary>
        public static string WP8_VIDEO_ReleaseDateText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReleaseDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimé de la collection..
        /// </summary>
        public static string WP8_VIDEO_RemovedFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemovedFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer l&apos;épisode de la collection.
        /// </summary>
        public static string WP8_VIDEO_RemoveEpisodeFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveEpisodeFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer le film de la collection..
        /// </summary>
        public static string WP8_VIDEO_RemoveFromCollectionDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer de la collection.
        /// </summary>
        public static string WP8_VIDEO_RemoveFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer de la collection ?.
        /// </summary>
        public static string WP8_VIDEO_RemoveFromCollectionWithQMarkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveFromCollectionWithQMarkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer la saison de la collection..
        /// </summary>
        public static string WP8_VIDEO_RemoveSeasonFromCollectionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveSeasonFromCollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string WP8_VIDEO_RemoveText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RemoveText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expiré.
        /// </summary>
        public static string WP8_VIDEO_RentalExpiredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en {0} jours..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryDaysText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDaysText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en 1 jour..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryDayText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryDayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en {0} heures..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryHoursText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHoursText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en 1 heure..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryHourText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryHourText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en {0} minutes..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryMinutesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinutesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Expire en 1 minute..
        /// </summary>
        public static string WP8_VIDEO_RentalExpiryMinuteText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalExpiryMinuteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de location.
        /// </summary>
        public static string WP8_VIDEO_RentalOptions {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentalOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Location à partir de.
        /// </summary>
        public static string WP8_VIDEO_RentFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LOUER HD.
        /// </summary>
        public static string WP8_VIDEO_RentHDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Louer HD.
        /// </summary>
        public static string WP8_VIDEO_RentHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LOUER SD.
        /// </summary>
        public static string WP8_VIDEO_RentSDCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Louer SD.
        /// </summary>
        public static string WP8_VIDEO_RentSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Louer.
        /// </summary>
        public static string WP8_VIDEO_RentText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RentText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RÉPÉTITION.
        /// </summary>
        public static string WP8_VIDEO_RepeatCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Hors.
        /// </summary>
        public static string WP8_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sur.
        /// </summary>
        public static string WP8_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Pour effectuer un achat en fonction de votre région, fermez l&apos;application, puis rouvrez-la..
        /// </summary>
        public static string WP8_VIDEO_RestartAppToSupportRegionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestartAppToSupportRegionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Restaurer les achats.
        /// </summary>
        public static string WP8_VIDEO_RestorePurchasesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RestorePurchasesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout reprendre.
        /// </summary>
        public static string WP8_VIDEO_ResumeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reprendre.
        /// </summary>
        public static string WP8_VIDEO_ResumeDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RÉSUMER.
        /// </summary>
        public static string WP8_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à RÉESSAYER.
        /// </summary>
        public static string WP8_VIDEO_RetryText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_RetryText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à {0} %.
        /// </summary>
        public static string WP8_VIDEO_ReviewScoreText_Percentage {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewScoreText_Percentage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaires.
        /// </summary>
        public static string WP8_VIDEO_ReviewsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à commentaires.
        /// </summary>
        public static string WP8_VIDEO_ReviewsText_Count {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ReviewsText_Count", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SD.
        /// </summary>
        public static string WP8_VIDEO_SDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Catégories de recherche.
        /// </summary>
        public static string WP8_VIDEO_SearchCategoriesHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchCategoriesHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats de la recherche.
        /// </summary>
        public static string WP8_VIDEO_SearchHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Recherche.
        /// </summary>
        public static string WP8_VIDEO_SearchText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SearchText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisons de.
        /// </summary>
        public static string WP8_VIDEO_SeasonFromText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonFromText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saisons.
        /// </summary>
        public static string WP8_VIDEO_SeasonsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Saison.
        /// </summary>
        public static string WP8_VIDEO_SeasonText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeasonText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tout afficher.
        /// </summary>
        public static string WP8_VIDEO_SeeAllText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SeeAllText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de tri.
        /// </summary>
        public static string WP8_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sets.
        /// </summary>
        public static string WP8_VIDEO_SetsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SetsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PARAMÈTRES.
        /// </summary>
        public static string WP8_VIDEO_SettingsCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accéder aux paramètres.
        /// </summary>
        public static string WP8_VIDEO_SettingsClick {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsClick", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Paramètres.
        /// </summary>
        public static string WP8_VIDEO_SettingsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SettingsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à PARTAGER.
        /// </summary>
        public static string WP8_VIDEO_ShareCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partagé via XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_SharedViaXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SharedViaXboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Partager.
        /// </summary>
        public static string WP8_VIDEO_ShareText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShareText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Version longue du symbole des caractères entre 0-9 et A-F, comportant 32 caractres xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx.
        ///
        ///Vérifiez votre code et réessayez..
        /// </summary>
        public static string WP8_VIDEO_ShortLegalText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ShortLegalText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion....
        /// </summary>
        public static string WP8_VIDEO_SigningInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigningInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez-vous plus tard.
        /// </summary>
        public static string WP8_VIDEO_SigninLaterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SigninLaterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion.
        /// </summary>
        public static string WP8_VIDEO_SignInText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez vous connecter avant d&apos;effectuer votre achat et d&apos;être invité à entrer un mot de passe..
        /// </summary>
        public static string WP8_VIDEO_SignInToPurchaseText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToPurchaseText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Veuillez vous connecter avant de visiter le magasin..
        /// </summary>
        public static string WP8_VIDEO_SignInToShopText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignInToShopText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connectez-vous à.
        /// </summary>
        public static string WP8_VIDEO_SignIntoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Se connecter à Xbox.
        /// </summary>
        public static string WP8_VIDEO_SignIntoXboxText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignIntoXboxText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Connexion à XBox Vidéo.
        /// </summary>
        public static string WP8_VIDEO_SignintoXboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignintoXboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Déconnexion.
        /// </summary>
        public static string WP8_VIDEO_SignOutText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SignOutText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de tri.
        /// </summary>
        public static string WP8_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TRIER.
        /// </summary>
        public static string WP8_VIDEO_SortText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SortText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Projets mis en évidence.
        /// </summary>
        public static string WP8_VIDEO_SpotlightText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SpotlightText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Chargement....
        /// </summary>
        public static string WP8_VIDEO_StartingWithDotsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StartingWithDotsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Conseils du magasin.
        /// </summary>
        public static string WP8_VIDEO_StoreRecommendedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreRecommendedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Résultats du magasin.
        /// </summary>
        public static string WP8_VIDEO_StoreResultsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StoreResultsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à DIFFUSER.
        /// </summary>
        public static string WP8_VIDEO_StreamCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diffuser.
        /// </summary>
        public static string WP8_VIDEO_StreamingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Streaming sur votre téléphone. Ce service n&apos;est pas autorisé à diffuser la vidéo sur plusieurs appareils. Lisez les restrictions dans Détails..
        /// </summary>
        public static string WP8_VIDEO_StreamingToMultipleDeviceDetectedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingToMultipleDeviceDetectedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diffusion de la vidéo en cours.
        /// </summary>
        public static string WP8_VIDEO_StreamingVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamingVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Diffuser un film en ligne.
        /// </summary>
        public static string WP8_VIDEO_StreamMovieOnlineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StreamMovieOnlineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unité / réseau.
        /// </summary>
        public static string WP8_VIDEO_StudioNetworkText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudioNetworkText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à UNITÉS.
        /// </summary>
        public static string WP8_VIDEO_StudiosCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Unités.
        /// </summary>
        public static string WP8_VIDEO_StudiosText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_StudiosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Envoyer.
        /// </summary>
        public static string WP8_VIDEO_SubmitText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubmitText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à SOUS-TITRES.
        /// </summary>
        public static string WP8_VIDEO_SubtitleCapsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitleCapsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sous-titres désactivés.
        /// </summary>
        public static string WP8_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Suggestion.
        /// </summary>
        public static string WP8_VIDEO_SuggestionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SuggestionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accédez au site Assistance XBox (enterprise deployment only).
        /// </summary>
        public static string WP8_VIDEO_SupportLink {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Assistance.
        /// </summary>
        public static string WP8_VIDEO_SupportText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SupportText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après le téléchargement, basculer en HD.
        /// </summary>
        public static string WP8_VIDEO_SwitchToHDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToHDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Après le téléchargement, basculer en SD.
        /// </summary>
        public static string WP8_VIDEO_SwitchToSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_SwitchToSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ceci s&apos;applique à l&apos;essentiel du service Xbox.
        /// </summary>
        public static string WP8_VIDEO_TermsOfServiceChangedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsOfServiceChangedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En-tête de conditions d&apos;utilisation..
        /// </summary>
        public static string WP8_VIDEO_TermsofUseHeaderText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsofUseHeaderText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Termes.
        /// </summary>
        public static string WP8_VIDEO_TermsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TermsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Merci pour vos remarques..
        /// </summary>
        public static string WP8_VIDEO_ThanksFeedbackText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThanksFeedbackText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Notes d&apos;information tierce.
        /// </summary>
        public static string WP8_VIDEO_ThirdPartyNoticesText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ThirdPartyNoticesText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Tomato mètre.
        /// </summary>
        public static string WP8_VIDEO_TomatoMeterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TomatoMeterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Meilleurs achats.
        /// </summary>
        public static string WP8_VIDEO_TopPurchasedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopPurchasedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Commentaires les mieux notés.
        /// </summary>
        public static string WP8_VIDEO_TopRatedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRatedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Locations les plus populaires.
        /// </summary>
        public static string WP8_VIDEO_TopRentalsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentalsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Locations les plus populaires.
        /// </summary>
        public static string WP8_VIDEO_TopRentedText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopRentedText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Ventes les plus populaires.
        /// </summary>
        public static string WP8_VIDEO_TopSellingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TopSellingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Défaut.
        /// </summary>
        public static string WP8_VIDEO_Transparency_Default {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_Default", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Semitransparent.
        /// </summary>
        public static string WP8_VIDEO_Transparency_semitransparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_semitransparent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Solide.
        /// </summary>
        public static string WP8_VIDEO_Transparency_solid {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_solid", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Transparent.
        /// </summary>
        public static string WP8_VIDEO_Transparency_transparent {
            get {
                return ResourceManager.GetString("WP8_VIDEO_Transparency_transparent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Programmes TV recommandés.
        /// </summary>
        public static string WP8_VIDEO_TVRecommendationsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVRecommendationsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Page d&apos;accueil de TV Store.
        /// </summary>
        public static string WP8_VIDEO_TVStoreHomePageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreHomePageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TV Store.
        /// </summary>
        public static string WP8_VIDEO_TVStoreText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TV.
        /// </summary>
        public static string WP8_VIDEO_TVText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TVText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Twitter.
        /// </summary>
        public static string WP8_VIDEO_TwitterText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_TwitterText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Impossible de télécharger XBox Video. Assurez-vous que vous disposez de suffisamment d&apos;espace de stockage et veillez syncer votre téléphone mobile pour télécharger la Licence Xbox..
        /// </summary>
        public static string WP8_VIDEO_UnableToDownloadText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnableToDownloadText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur inconnue s&apos;est produite lors du téléchargement de cette vidéo. Cliquez sur Terminé pour fermer la boîte de dialogue et revenir à l&apos;affichage détaillé, puis cliquez à nouveau sur Télécharger. Mettez votre téléphone à niveau, si vous ne l&apos;avez pas déjà fait..
        /// </summary>
        public static string WP8_VIDEO_UnexpectedErrorMessageText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnexpectedErrorMessageText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Désépingler.
        /// </summary>
        public static string WP8_VIDEO_UnpinText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UnpinText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour logiciel disponible.
        /// </summary>
        public static string WP8_VIDEO_UpdateAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Mise à jour vers la dernière version logicielle pour télécharger des vidéos XBox sur votre téléphone. Fermez l&apos;application et rechargez Movie Store ou TV Store pour visionner le contenu vidéo..
        /// </summary>
        public static string WP8_VIDEO_UpdateToLatestVersionText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_UpdateToLatestVersionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Format vidéo.
        /// </summary>
        public static string WP8_VIDEO_VideoFormatText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoFormatText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Contenu indisponible..
        /// </summary>
        public static string WP8_VIDEO_VideoNotAvailableText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoNotAvailableText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo.
        /// </summary>
        public static string WP8_VIDEO_VideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_VideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Afficher plus d&apos;informations.
        /// </summary>
        public static string WP8_VIDEO_ViewDetailsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewDetailsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de visionnage.
        /// </summary>
        public static string WP8_VIDEO_ViewingOptionsText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_ViewingOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente de puissance externe....
        /// </summary>
        public static string WP8_VIDEO_WaitingForExternalPowerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForExternalPowerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente de Wi-Fi.
        /// </summary>
        public static string WP8_VIDEO_WaitingForWiFiText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingForWiFiText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à En attente....
        /// </summary>
        public static string WP8_VIDEO_WaitingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WaitingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture de la bande-annonce en cours..
        /// </summary>
        public static string WP8_VIDEO_WatchingTrailerText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchingTrailerText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Visionnage SD.
        /// </summary>
        public static string WP8_VIDEO_WatchSDText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WatchSDText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Rédacteurs.
        /// </summary>
        public static string WP8_VIDEO_WritersText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WritersText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Raconter à Xbox.
        /// </summary>
        public static string WP8_VIDEO_WrongVideoInfoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_WrongVideoInfoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Accueil.
        /// </summary>
        public static string WP8_VIDEO_XboxVideoHome {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoHome", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XBox Vidéo est en mode Hors connexion. Connectez-vous à Internet et vérifiez à nouveau..
        /// </summary>
        public static string WP8_VIDEO_XboxVideoOfflineText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoOfflineText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à XBox Vidéo interdit les comptes d&apos;enfants. Vous devez vous connecter à votre compte pour adultes pour visualiser ce contenu..
        /// </summary>
        public static string WP8_VIDEO_XboxVideoSigninAccountText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoSigninAccountText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo XBox.
        /// </summary>
        public static string WP8_VIDEO_XboxVideoText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_XboxVideoText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vos achats ont été restaurés..
        /// </summary>
        public static string WP8_VIDEO_YourPurchasesHaveBeenRestoredText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourPurchasesHaveBeenRestoredText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Votre classement..
        /// </summary>
        public static string WP8_VIDEO_YourRatingText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YourRatingText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Aucun montant ne vous sera facturé maintenant..
        /// </summary>
        public static string WP8_VIDEO_YouWontBeChargedYetText {
            get {
                return ResourceManager.GetString("WP8_VIDEO_YouWontBeChargedYetText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à De A à Z.
        /// </summary>
        public static string WP81_VIDEO_AtozText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_AtozText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Par date.
        /// </summary>
        public static string WP81_VIDEO_ByDateText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ByDateText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Annuler.
        /// </summary>
        public static string WP81_VIDEO_CancelText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CancelText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Collection.
        /// </summary>
        public static string WP81_VIDEO_CollectionText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CollectionText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à COLLECTION.
        /// </summary>
        public static string WP81_VIDEO_CollectionText_UC {
            get {
                return ResourceManager.GetString("WP81_VIDEO_CollectionText_UC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Confirmer la suppression.
        /// </summary>
        public static string WP81_VIDEO_DeleteConfirmationHeader {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteConfirmationHeader", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer.
        /// </summary>
        public static string WP81_VIDEO_DeleteText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_DeleteText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Une erreur s&apos;est produite quand vous avez téléchargé ou diffusé ce contenu. Vous pouvez résoudre le problème en synchronisant votre appareil avec un réseau mobile ou sans fil afin de télécharger les dernières licences à partir de votre compte Xbox Live. Accédez aux Paramètres sur votre téléphone pour vous assurer que vous avez rejoint un réseau et que le contenu peut se télécharger avec succès..
        /// </summary>
        public static string WP81_VIDEO_ErrorMessage_3001 {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ErrorMessage_3001", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à MOVIE STORE.
        /// </summary>
        public static string WP81_VIDEO_MoviesStoreText_UC {
            get {
                return ResourceManager.GetString("WP81_VIDEO_MoviesStoreText_UC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Movie Store.
        /// </summary>
        public static string WP81_VIDEO_MovieStoreText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_MovieStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Supprimer ? Cette application ne vous écrit pas à ces fichiers. Assurez-vous que les fichiers ont une sauvegarde..
        /// </summary>
        public static string WP81_VIDEO_PersonalVideosDeleteConfirmation {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosDeleteConfirmation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trier par titre.
        /// </summary>
        public static string WP81_VIDEO_PersonalVideoSortAlpha {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortAlpha", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Trier par date d&apos;ajout.
        /// </summary>
        public static string WP81_VIDEO_PersonalVideoSortDate {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoSortDate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Me personnel.
        /// </summary>
        public static string WP81_VIDEO_PersonalVideosText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideosText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Vidéo Moi.
        /// </summary>
        public static string WP81_VIDEO_PersonalVideoTitle {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PersonalVideoTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Lecture.
        /// </summary>
        public static string WP81_VIDEO_PlayText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_PlayText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Off.
        /// </summary>
        public static string WP81_VIDEO_RepeatOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à On.
        /// </summary>
        public static string WP81_VIDEO_RepeatOnText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_RepeatOnText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à LeftToRight.
        /// </summary>
        public static string WP81_VIDEO_ResourceFlowDirection {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResourceFlowDirection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Reprendre.
        /// </summary>
        public static string WP81_VIDEO_ResumeText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_ResumeText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de tri.
        /// </summary>
        public static string WP81_VIDEO_SelectText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SelectText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Options de tri.
        /// </summary>
        public static string WP81_VIDEO_SortOptionsText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SortOptionsText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Projets mis en évidence.
        /// </summary>
        public static string WP81_VIDEO_SpotlightText_UC {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SpotlightText_UC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à Sous-titres désactivés.
        /// </summary>
        public static string WP81_VIDEO_SubtitlesOffText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_SubtitlesOffText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TV Store.
        /// </summary>
        public static string WP81_VIDEO_TVStoreText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_TVStoreText", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à TV STORE.
        /// </summary>
        public static string WP81_VIDEO_TVStoreText_UC {
            get {
                return ResourceManager.GetString("WP81_VIDEO_TVStoreText_UC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Recherche une chaîne localisée semblable à A propos de XBox.
        /// </summary>
        public static string WP81_VIDEO_XboxVideoText {
            get {
                return ResourceManager.GetString("WP81_VIDEO_XboxVideoText", resourceCulture);
            }
        }
    }
}
