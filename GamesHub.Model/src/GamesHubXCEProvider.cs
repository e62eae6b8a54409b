namespace GamesHub.Model
{
    using GamesHub.Contracts;

    /// <summary>
    /// A wrapper class for the telemetry reporting 
    /// </summary>
    public class GamesHubXCEProvider : IGamesHubXCEProvider
    {
        /// <summary>
        /// Report when the game starts
        /// </summary>
        /// <param name="param_LaunchType">Represents the values: Cold and Instant. Cold means new app instance, Instant means use the xbox one instant on stuff.</param>
        /// <param name="param_DeviceType">Device type (Generic to start)</param>
        public void ReportAppLaunch(string param_LaunchType, string param_DeviceType)
        {
            // Each method here only forwards its arguments unchanged to the current tracing
            // provider, so this class adds no validation or defaults.
            GamesHubTracing.CWindowsPhoneGamesAppXCEProvider.Current.ReportAppLaunch(param_LaunchType, param_DeviceType);
        }

        /// <summary>
        /// Tracking individual actions on the page.
        /// </summary>
        /// <param name="param_UserId">this is the XUID</param>
        /// <param name="param_ActionTypeId">This is what the user does on the page the activ once it could be a paning a step into flow or a click.</param>
        /// <param name="param_ActionInputMethodId">Was it done via a mouse, touch, pinch or keyboard. If via nui or controller what buttons were used.</param>
        /// <param name="param_PageUri">This is the app page that is being interacted with use the following format app.x.y.z that follows the namespace convension in the code repository DNA.XboxAvatar.MyAvatarWindow.MainPage. This is required.</param>
        /// <param name="param_PageName">If applicable update this field, if not just pass the page name to this field. The friendly name of the page. This is required.</param>
        /// <param name="param_PageTypeId">Is it a full screen page, dialog, ux overlay, panorama, pivot, panel page, or context menu. This is required.</param>
        /// <param name="param_TemplateId">This is an applications uses of the ux xbox windows and phone controls. This is a specific tempalte control used in the app that is interacted with. For example, gallery, carasoul, pivot, pivotitem. This will be freeform text that gets captured as part of the content stream for aggregation and filtering. This is optional add if useful.</param>
        /// <param name="param_DestPageUri">If the app was navigating to another page during this interaction this field is the next page using the app.x.y.z naming convention for example: app.dress.store.suit. The same naming convention applies for this field as PageUri. This is optional include if apt.</param>
        /// <param name="param_DestPageTypeId">If the app was navigating to another page during this interaction this page was this page. This is optional include if apt.</param>
        /// <param name="param_CampaignId">This is an optional field in an application that may correspond to an offer that the user is given.</param>
        /// <param name="param_GroupId">This is an optional field could be videoid, audioAlbumid and/or image id that corresponds to whats there (metadata tag).</param>
        /// <param name="param_Content">Freeform text that is useful for any special filtering to querying after the fact. Typical content could include the values aspect ratio, maturity level, and more. Whatever the app thinks is valuable to aggregate on given the query tools used by the app. This is optional because it is generally advised to use some property sets that are already defined in file traits or the guide. This can be used as a generic way that is easy to do since its a wild template or to reuse an existing set of traits that already exists.</param>
        public void ReportPageAction(
            string param_UserId,
            string param_ActionTypeId,
            string param_ActionInputMethodId,
            string param_PageUri,
            string param_PageName,
            string param_PageTypeId,
            string param_TemplateId,
            string param_DestPageUri,
            string param_DestPageTypeId,
            string param_CampaignId,
            string param_GroupId,
            string param_Content)
        {
            // The argument order must match the tracing provider's signature exactly; every
            // parameter is a string, so a swap would still compile.
            GamesHubTracing.CWindowsPhoneGamesAppXCEProvider.Current.ReportPageAction(
                param_UserId,
                param_ActionTypeId,
                param_ActionInputMethodId,
                param_PageUri,
                param_PageName,
                param_PageTypeId,
                param_TemplateId,
                param_DestPageUri,
                param_DestPageTypeId,
                param_CampaignId,
                param_GroupId,
                param_Content);
        }

        /// <summary>
        /// Report per page view event.
        /// </summary>
        /// <param name="param_UserId">This is the XUID</param>
        /// <param name="param_PageUri">In the UXScene API the NavigationReferenceId can be used or another path based on the file path or namespace can be used other than this path used in the page action must use the app.x.y.z naming syntax. This is required.</param>
        /// <param name="param_PageName">In the ux sdk there is an NavigationReferenceString and a NavigationReferenceId. If the page reference string used this field. The friendly name of the page. This is required.</param>
        /// <param name="param_RefererPageUri">What this last page that this page the events are occurring on came from. This is optional. Add it if it is useful.</param>
        /// <param name="param_PageTypeId">Is this a control, dialog, control, page, frame, window etc. This is required.</param>
        /// <param name="param_RefererPageTypeId">If the referer page uri was provided then provide the referer page type id. This is required.</param>
        /// <param name="param_PageTags">How are the pages tagged. This is optional because file traits might have more info for the applicaiton then the guide or UX sdk do already. If an application has maxed out the amount of file traits then using the guide or UX sdk functionality does make sense. Separate different values with a period.</param>
        /// <param name="param_PageParameters">Does the page have any parameters in it. This is optional because file traits might have more info for the applicaiton then the guide or UX sdk do already. If an application has maxed out the amount of file traits then using the guide or UX sdk functionality does make sense. Separate different values with a period</param>
        /// <param name="param_ProductCatalogId">Typical product properties one would assume would be contained in page properties like Tags, Parameters and other fields are already contianed properly in the product catalog. This allows an apps metadata catalog to be in sync no matter what the page properties are. This is optional add it if it makes sense. Look at the product catalog documentation to learn more.</param>
        /// <param name="param_ProductId">Typical product properties one would assume would be contained in page properties like Tags, Parameters and other fields are already contianed properly in the product catalog. This allows an apps metadata catalog to be in sync no matter what the page properties are. This is optional add it if it makes sense. Look at the product catalog documentation to learn more.</param>
        /// <param name="param_TemplateId">In the ux sdk there is a template that is used to set the look of the page this is the best way to categorize an aggregate these numbers or strings is via template id. This is required.</param>
        /// <param name="param_ResolutionWidth">What is the resolution of the screen. This is an optional field. Calculationg the ResolutionWidth * ResoloutionHeight = numbers of pixels which are the things that really matter in display. Although if an application has a mon, mooch or fixed size this does add more value. Add this field if it makes sense to.</param>
        /// <param name="param_ResolutionHeight">What is the resolution of the screen. This is an optional field. Calculationg the ResolutionWidth * ResoloutionHeight = numbers of pixels which are the things that really matter in display. Although if an application has a mon, mooch or fixed size this does add more value. Add this field if it makes sense to.</param>
        /// <param name="param_ScreenState">What is the screen state of the application. Is it full, window or snapped. This is optional add what makes sense.</param>
        /// <param name="param_ColorDepth">If the screen state is full screen its likely this value is 32. If the application is rendering in a window then on first glance it is very hard for an application to actually know how many colors are being used since it very likely the xbox one could be. Might want to add this field if the application runs into issue from differnt setting on the color depth of the xbox one. If the color depth is needed it is 32.</param>
        /// <param name="param_SkinId">If an application supports skinning capabilities set this value via the page view event. This is an optional field.</param>
        /// <param name="param_CampaignId">This field is optional. This aggregates number over a campaign which is a notion of a contiguous period of time that is configuration dependent. It could be a day, a week, a year, whatever the app teams want it to be.</param>
        /// <param name="param_GroupId">This is an optional field could be videoid, audioAlbumid and/or image id that corresponds to whats there (metadata tag).</param>
        /// <param name="param_Content">Freeform text that is useful for any special filtering to querying after the fact. Typical content could include the values aspect ratio, maturity level, and more. Whatever the app thinks is valuable to aggregate on given the query tools used by the app. This is required.</param>
        public void ReportPageView(
            string param_UserId, 
            string param_PageUri, 
            string param_PageName, 
            string param_RefererPageUri, 
            string param_PageTypeId, 
            string param_RefererPageTypeId, 
            string param_PageTags, 
            string param_PageParameters, 
            string param_ProductCatalogId, 
            string param_ProductId, 
            string param_TemplateId, 
            uint param_ResolutionWidth, 
            uint param_ResolutionHeight, 
            string param_ScreenState, 
            uint param_ColorDepth, 
            string param_SkinId, 
            string param_CampaignId, 
            string param_GroupId, 
            string param_Content)
        {
            // Resolution and colour depth are the only numeric fields; all others are passed as
            // strings in the same order as declared.
            GamesHubTracing.CWindowsPhoneGamesAppXCEProvider.Current.ReportPageView(
                param_UserId, 
                param_PageUri, 
                param_PageName,
                param_RefererPageUri,
                param_PageTypeId,
                param_RefererPageTypeId,
                param_PageTags,
                param_PageParameters,
                param_ProductCatalogId,
                param_ProductId,
                param_TemplateId,
                param_ResolutionWidth,
                param_ResolutionHeight,
                param_ScreenState,
                param_ColorDepth,
                param_SkinId,
                param_CampaignId,
                param_GroupId,
                param_Content);
        }

        /// <summary>
        /// Call when fast switch occurs with the new user XUID.
        /// </summary>
        /// <param name="param_Xuid">XUID of the new user</param>
        public void SetUser(string param_Xuid)
        {
            // Later events are attributed to this XUID, so call it as soon as the user changes.
            GamesHubTracing.CWindowsPhoneGamesAppXCEProvider.Current.SetUser(param_Xuid);
        }
    }
}
