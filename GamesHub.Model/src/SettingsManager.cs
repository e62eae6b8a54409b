namespace GamesHub.Model
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// This class provides the app's service settings (the regions Xbox Live and Gold are offered
    /// in). They are needed before sign-in, so no account and no locale are required.
    /// </summary>
    public class SettingsManager : ModelManagerBase<Settings>
    {
        /// <summary>
        /// The settings last loaded.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// Initializes a new instance of the SettingsManager class.
        /// </summary>
        /// <param name="cachePath">The path to cache the data.</param>
        /// <param name="lifeTimeInDays">The days after which the data should be refreshed.</param>
        public SettingsManager(string cachePath, int lifeTimeInDays)
            : base(cachePath, TimeSpan.FromDays(lifeTimeInDays))
        {
            this.RefreshRequiresAccount = false;
            this.UseServiceLocale = false;
        }

        /// <summary>
        /// Raised when new settings were loaded.
        /// </summary>
        public event Action SettingsUpdated;

        /// <summary>
        /// Gets the regions where Xbox Live is offered, separated by ';'.
        /// </summary>
        public string XblSupportedCountries
        {
            get { return this.settings == null ? null : this.settings.XblSupportedCountries; }
        }

        /// <summary>
        /// Gets the regions where Gold is offered, separated by ';'.
        /// </summary>
        public string GoldSupportedCountries
        {
            get { return this.settings == null ? null : this.settings.GoldSupportedCountries; }
        }

        /// <summary>
        /// Loads the cached settings.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task InitializeSettings()
        {
            this.UseSettings(await this.GetCurrentData());
        }

        /// <summary>
        /// Refreshes the settings from the service when they are out of date.
        /// </summary>
        /// <returns>The task.</returns>
        public async Task RefreshSettings()
        {
            if (await this.RefreshData())
            {
                this.UseSettings(await this.GetCurrentData());
            }
        }

        protected override Task<Settings> RefreshDataInternal(string serviceLocale)
        {
            return Container.Instance.SettingsServiceManager().GetSettings();
        }

        private void UseSettings(Settings newSettings)
        {
            if (newSettings != null)
            {
                this.settings = newSettings;
                if (this.SettingsUpdated != null)
                {
                    this.SettingsUpdated();
                }
            }
        }
    }
}
