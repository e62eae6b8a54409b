/*
 * Loads the shipped service settings from StandInServer through SettingsManager. It then checks
 * that the SettingsManager of a new ModelManagerService reports the same region lists after
 * InitializeSettings alone, with no refresh.
 */
namespace GamesHub.Services.Tests
{
    using System.Linq;
    using System.Threading.Tasks;
    using GamesHub.Model;
    using Xunit;

    /// <summary>
    /// The service settings (the regions Xbox Live and Gold are offered in) the app ships.
    /// </summary>
    public class SettingsTests : ServiceTestBase, IClassFixture<StandInFixture>
    {
        public SettingsTests(StandInFixture server)
            : base(server)
        {
        }

        [Fact]
        public async Task TheRegionListsAreLoadedAndKeptForTheNextStart()
        {
            SettingsManager settings = this.Models.SettingsManager;
            int updates = 0;
            settings.SettingsUpdated += () => updates++;

            // Initialize, then refresh, in that order, both on the UI thread.
            await Phone.OnUI(async () => { await settings.InitializeSettings(); await settings.RefreshSettings(); return true; });

            // Only one SettingsUpdated is raised across both calls.
            Assert.Equal(1, updates);
            // The lists are region codes separated by semicolons.
            Assert.Contains("en-US", settings.XblSupportedCountries.Split(';'));
            Assert.Contains("en-GB", settings.GoldSupportedCountries.Split(';'));

            var restarted = new ModelManagerService().SettingsManager;
            // There is no refresh here, so the lists must come from what the first manager kept.
            await Phone.OnUI(async () => { await restarted.InitializeSettings(); return true; });
            Assert.Equal(settings.XblSupportedCountries, restarted.XblSupportedCountries);
        }
    }
}
