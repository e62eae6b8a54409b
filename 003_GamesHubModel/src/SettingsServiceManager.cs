namespace GamesHub.Model
{
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Reads the app's service settings (the regions Xbox Live and Gold are offered in) from the
    /// games site. They are read before sign-in, so the request carries no token.
    /// </summary>
    public class SettingsServiceManager : ISettingsServiceManager
    {
        /// <summary>The settings endpoint.</summary>
        private const string GetSettingsUri = "https://windowsphone.xbox.com/Settings"; // GET

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>The settings the service answers.</returns>
        public async Task<Settings> GetSettings()
        {
            ServiceRequest request = XboxLiveServiceHelper.CreateGetRequest(GetSettingsUri);
            request.UseToken = false;
            string payload = await Container.Instance.ServiceInvoker().GetResponse(request);
            return new XmlParser<Settings>().Parse(payload);
        }
    }
}
