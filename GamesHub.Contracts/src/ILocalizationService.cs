namespace GamesHub.Contracts
{
    using System;

    /// <summary>
    /// Region of the device and the services offered there.
    /// </summary>
    public interface ILocalizationService
    {
        /// <summary>Raised when the Xbox Live regions changed.</summary>
        event Action XblSupportedCountriesUpdated;

        /// <summary>Raised when the Gold regions changed.</summary>
        event Action GoldSupportedCountriesUpdated;

        /// <summary>Gets a value indicating whether Xbox Live is offered in the region.</summary>
        bool CurrentRegionSupportsXboxLive { get; }

        /// <summary>Gets a value indicating whether Gold is offered in the region.</summary>
        bool CurrentRegionSupportsXboxGoldSubscriptions { get; }

        /// <summary>Gets a value indicating whether the regions were loaded.</summary>
        bool IsLocalizationServiceInitialized { get; }
    }
}
