/*
 * Checks LocalizationService's region answers against a registered SettingsService with fixed
 * region lists. Before any settings load, fr-FR does not report Xbox Live support. After
 * RefreshSettings it does, but not Gold. A second service made for "en-us" reports Gold support
 * after InitializeSettings, so the lowercase region still matches "en-US".
 */
namespace GamesHub.Shell.Tests
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using Toolkit.Common;
    using Xunit;
    using Container = Toolkit.Common.Container;

    public class LocalizationServiceTests
    {
        [Fact]
        public async Task TheDeviceRegionIsCheckedAgainstTheServiceSettings()
        {
            await Phone.Install();
            // Registered before settings are read, so these fixed lists replace the shipped ones.
            Container.Instance.Register<ISettingsServiceManager>(() => new SettingsService());
            var localization = new LocalizationService();
            localization.Initialize();
            // Set after Initialize, yet DeviceRegion below reads fr-FR, so the region is not fixed
            // at Initialize.
            Environment.SetEnvironmentVariable("GAMESHUB_DEVICE_REGION", "fr-FR");
            try
            {
                // False while no settings have been loaded.
                Assert.False(localization.CurrentRegionSupportsXboxLive);

                await Phone.OnUI(async () =>
                {
                    await Container.Instance.ModelManagerService().SettingsManager.RefreshSettings();
                    return true;
                });

                Assert.True(localization.IsLocalizationServiceInitialized);
                Assert.Equal("fr-FR", localization.DeviceRegion);
                Assert.True(localization.CurrentRegionSupportsXboxLive);
                Assert.False(localization.CurrentRegionSupportsXboxGoldSubscriptions);

                Environment.SetEnvironmentVariable("GAMESHUB_DEVICE_REGION", "en-us");
                var american = new LocalizationService();
                american.Initialize();
                await Phone.OnUI(async () =>
                {
                    // Initialize only: the lists already refreshed above are enough for the new
                    // service.
                    await Container.Instance.ModelManagerService().SettingsManager.InitializeSettings();
                    return true;
                });
                Assert.True(american.CurrentRegionSupportsXboxGoldSubscriptions);
            }
            finally
            {
                // Cleared in finally so a failed assertion cannot carry the region into later
                // tests.
                Environment.SetEnvironmentVariable("GAMESHUB_DEVICE_REGION", null);
            }
        }

        /// <summary>
        /// The service settings this test names, in place of those the app ships (which list fr-FR for Gold too).
        /// </summary>
        private sealed class SettingsService : ISettingsServiceManager
        {
            public Task<Settings> GetSettings()
            {
                // en-US is in both lists; fr-FR is in the Xbox Live list only.
                return Task.FromResult(new Settings { XblSupportedCountries = "en-US;fr-FR", GoldSupportedCountries = "en-US" });
            }
        }
    }
}
