namespace GamesHub.Shell
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using GamesHub.Contracts;
    using GamesHub.Model;
    using GamesHubNative;
    using Toolkit.Common;

    /// <summary>
    /// LocalizationService object containing relevant information
    /// on the Xbox Live/Xbox Gold availability for the current locale
    /// </summary>
    public class LocalizationService : ILocalizationService
    {
        /// <summary>
        /// Component name
        /// </summary>
        private const string ComponentName = "LocalizationService";

        /// <summary>
        /// Separator used in the supported countries settings
        /// </summary>
        private static readonly string[] SettingsSeparator = new string[] { ";" };

        /// <summary>
        /// List of countries containing Xbox Live
        /// </summary>
        private readonly List<string> xblSupportedCountries;

        /// <summary>
        /// List of countries containing Xbox Gold
        /// </summary>
        private readonly List<string> goldSupportedCountries;

        /// <summary>
        /// Device region string
        /// </summary>
        private string deviceRegion;

        /// <summary>
        /// Initializes a new instance of the LocalizationService class
        /// </summary>
        public LocalizationService()
        {
            this.xblSupportedCountries = new List<string>();
            this.goldSupportedCountries = new List<string>();
            this.deviceRegion = null;
        }

        /// <summary>
        /// XblSupportedCountriesUpdated event
        /// </summary>
        public event Action XblSupportedCountriesUpdated;

        /// <summary>
        /// GoldSupportedCountriesUpdated event
        /// </summary>
        public event Action GoldSupportedCountriesUpdated;

        /// <summary>
        /// Gets the device region, i.e. "en-US", "fr-FR"
        /// </summary>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1031:DoNotCatchGeneralExceptionTypes",
            Justification = "Need to catch exceptions from Native code")]
        public string DeviceRegion
        {
            get
            {
                // The region is fetched lazily and re-fetched on every read while it is still null
                // or blank, so a lookup that failed once is retried on the next access.
                if (string.IsNullOrWhiteSpace(this.deviceRegion))
                {
                    try
                    {
                        // Any exception from the native call is swallowed and the field stays as
                        // it was, leaving the region null and letting the support checks fall back
                        // to their unknown-region answers.
                        this.deviceRegion = WindowsPhoneInterop.GetDeviceRegion();
                    }
                    catch (Exception)
                    {
                    }
                }

                return this.deviceRegion;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current region supports Xbox Live
        /// </summary>
        public bool CurrentRegionSupportsXboxLive
        {
            get
            {
                // An unknown region counts as supporting Xbox Live, so a failed or empty region
                // lookup never hides the service.
                return string.IsNullOrWhiteSpace(this.DeviceRegion) ||
                    ContainsCountry(this.DeviceRegion, this.xblSupportedCountries);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the current region supports Xbox Gold Subscriptions
        /// </summary>
        public bool CurrentRegionSupportsXboxGoldSubscriptions
        {
            get
            {
                // Unlike the Xbox Live check, an unknown region counts as not supporting Gold, so
                // paid subscription features stay off until the region is known.
                return !string.IsNullOrWhiteSpace(this.DeviceRegion) &&
                       ContainsCountry(this.DeviceRegion, this.goldSupportedCountries);
            }
        }

        /// <summary>
        /// Gets a value indicating whether the Localization Service is initialized
        /// </summary>
        public bool IsLocalizationServiceInitialized { get; private set; }

        /// <summary>
        /// Initialize the localization service.
        /// </summary>
        public void Initialize()
        {
            // The supported country lists stay empty until the settings manager raises
            // SettingsUpdated, so before that the Xbox Live check is true only for an unknown
            // region and the Gold check is always false.
            Container.Instance.ModelManagerService().SettingsManager.SettingsUpdated += this.UpdateSupportedLocales;
        }

        /// <summary>
        /// Extract Language/Country from locale.
        /// If we don't succeed in parsing the locale, it's because it's in an unknown format.
        /// In that case, both components are returned empty.
        /// </summary>
        /// <param name="locale">The locale, i.e. "en-US"</param>
        /// <param name="language">out param for language of locale.</param>
        /// <param name="country">out param for country of locale.</param>
        /// <returns>true if both language and country were found</returns>
        private static bool GetComponentsFromLocale(string locale, out string language, out string country)
        {
            if (!string.IsNullOrEmpty(locale))
            {
                int dividerLocation = locale.IndexOf('-');
                // The divider must have at least one character on each side, so "-US" and "en-"
                // are rejected. Only the first '-' splits, so "zh-Hans-CN" gives "zh" and
                // "Hans-CN".
                if (dividerLocation > 0 && dividerLocation < locale.Length - 1)
                {
                    language = locale.Substring(0, dividerLocation);
                    country = locale.Substring(dividerLocation + 1);
                    return true;
                }
            }

            language = string.Empty;
            country = string.Empty;
            return false;
        }

        /// <summary>
        /// Checks whether the target country supported by checking a list of supported countries
        /// </summary>
        /// <param name="targetCountry">the candidate country</param>
        /// <param name="countriesList">a list of supported countries</param>
        /// <returns>true if the candidate country exists in the list, false otherwise</returns>
        private static bool ContainsCountry(string targetCountry, List<string> countriesList)
        {
            if (countriesList == null)
            {
                throw new ArgumentNullException("countriesList");
            }

            // Callers check the region for null or blank first, so this throw is reached only when
            // that check is skipped.
            if (string.IsNullOrEmpty(targetCountry))
            {
                throw new ArgumentNullException("targetCountry");
            }

            foreach (string country in countriesList)
            {
                // The match is case-insensitive and covers the whole string, so the region is
                // compared as given and "en-US" matches only an entry that is also "en-US".
                if (string.Equals(targetCountry, country, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Update the list of supported locales
        /// </summary>
        private void UpdateSupportedLocales()
        {
            // The flag is set before the lists are rebuilt, so a reader can see it as true while
            // the lists are still being filled.
            this.IsLocalizationServiceInitialized = true;
            this.UpdateXblSupportedCountries();
            this.UpdateGoldSupportedCountries();
        }

        /// <summary>
        /// Updates the list of countries containing Xbox Live
        /// </summary>
        private void UpdateXblSupportedCountries()
        {
            // The list is cleared first so that countries dropped from the settings no longer
            // match; an empty or null setting leaves the list empty.
            this.xblSupportedCountries.Clear();

            string xblCountriesList = Container.Instance.ModelManagerService().SettingsManager.XblSupportedCountries;

            if (!string.IsNullOrEmpty(xblCountriesList))
            {
                // For example "US;FR;;GB" gives US, FR and GB, because empty entries from doubled
                // or trailing separators are dropped. Entries are not trimmed, so " FR" would not
                // match "FR".
                string[] countries = xblCountriesList.Split(SettingsSeparator, StringSplitOptions.RemoveEmptyEntries);
                this.xblSupportedCountries.AddRange(countries);
            }

            // The event is raised even when the list ends up empty, so subscribers also hear that
            // support was removed.
            this.OnXblSupportedCountriesUpdated();
        }

        /// <summary>
        /// Updates the list of countries containing Xbox Gold service
        /// </summary>
        private void UpdateGoldSupportedCountries()
        {
            // Cleared first for the same reason as the Xbox Live list; an empty or null setting
            // leaves no Gold countries.
            this.goldSupportedCountries.Clear();

            string goldCountriesList = Container.Instance.ModelManagerService().SettingsManager.GoldSupportedCountries;

            if (!string.IsNullOrEmpty(goldCountriesList))
            {
                string[] countries = goldCountriesList.Split(SettingsSeparator, StringSplitOptions.RemoveEmptyEntries);
                this.goldSupportedCountries.AddRange(countries);
            }

            // Raised whether or not any countries were read.
            this.OnGoldSupportedCountriesUpdated();
        }

        /// <summary>
        /// Raises the Xbox Live supported countries updated event.
        /// Null check done to prevent exception if there are no subscribers.
        /// </summary>
        private void OnXblSupportedCountriesUpdated()
        {
            if (this.XblSupportedCountriesUpdated != null)
            {
                this.XblSupportedCountriesUpdated();
            }
        }

        /// <summary>
        /// Raises the Xbox Gold supported countries updated event.
        /// Null check done to prevent exception if there are no subscribers.
        /// </summary>
        private void OnGoldSupportedCountriesUpdated()
        {
            if (this.GoldSupportedCountriesUpdated != null)
            {
                this.GoldSupportedCountriesUpdated();
            }
        }

        /// <summary>
        /// A structure for holding language and country together.
        /// </summary>
        [SuppressMessage(
            "Microsoft.Performance",
            "CA1812:AvoidUninstantiatedInternalClasses",
            Justification = "Will be used later")]
        private class LanguageCountryTuple : IEquatable<LanguageCountryTuple>
        {
            /// <summary>
            /// Gets or sets the Language
            /// </summary>
            public string Language { get; set; }

            /// <summary>
            /// Gets or sets the Country
            /// </summary>
            public string Country { get; set; }

            /// <summary>
            /// Gets a LanguageCountryTuple from a locale string
            /// </summary>
            /// <param name="locale">locale</param>
            /// <returns>The populated tuple</returns>
            public static LanguageCountryTuple FromLocale(string locale)
            {
                string language, country;
                if (GetComponentsFromLocale(locale, out language, out country))
                {
                    return new LanguageCountryTuple() { Language = language, Country = country };
                }

                // A locale that cannot be split gives null, not a tuple with empty parts.
                return null;
            }

            /// <summary>
            /// Indicates whether the current object is equal to another object of the same type.
            /// </summary>
            /// <param name="other">An object to compare with this object.</param>
            /// <returns>true if the current object is equal to the other parameter;otherwise, false.</returns>
            public bool Equals(LanguageCountryTuple other)
            {
                // Both parts are compared case-insensitively, so "EN"/"us" equals "en"/"US".
                return other != null &&
                    string.Equals(this.Language, other.Language, StringComparison.OrdinalIgnoreCase) &&
                    string.Equals(this.Country, other.Country, StringComparison.OrdinalIgnoreCase);
            }
        }
    }
}
