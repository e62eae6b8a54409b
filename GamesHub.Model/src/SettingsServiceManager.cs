namespace GamesHub.Model
{
    using System.IO;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Provides the service settings the app ships with (Settings.xml, embedded in this assembly).
    /// </summary>
    public class SettingsServiceManager : ISettingsServiceManager
    {
        /// <summary>
        /// Name of the embedded settings file.
        /// </summary>
        private const string SettingsResourceName = "GamesHub.Model.Settings.xml";

        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>The settings read from the shipped file.</returns>
        public async Task<Settings> GetSettings()
        {
            using (Stream stream = typeof(SettingsServiceManager).Assembly.GetManifestResourceStream(SettingsResourceName))
            using (var reader = new StreamReader(stream))
            {
                return new XmlParser<Settings>().Parse(await reader.ReadToEndAsync());
            }
        }
    }
}
