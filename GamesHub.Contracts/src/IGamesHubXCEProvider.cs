namespace GamesHub.Contracts
{
    /// <summary>
    /// Telemetry reports.
    /// </summary>
    public interface IGamesHubXCEProvider
    {
        /// <summary>Reports an app launch.</summary>
        /// <param name="param_LaunchType">The launch type.</param>
        /// <param name="param_DeviceType">The device type.</param>
        void ReportAppLaunch(string param_LaunchType, string param_DeviceType);

        /// <summary>Reports an action on a page.</summary>
        void ReportPageAction(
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
            string param_Content);

        /// <summary>Reports a page view.</summary>
        void ReportPageView(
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
            string param_Content);

        /// <summary>Sets the user later reports belong to.</summary>
        /// <param name="param_Xuid">The user id.</param>
        void SetUser(string param_Xuid);
    }
}
