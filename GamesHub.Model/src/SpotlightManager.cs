namespace GamesHub.Model
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// This class provides the model for the spotlight feed, in the account's locale.
    /// </summary>
    public class SpotlightManager : ModelManagerBase<SpotlightFeed>
    {
        /// <summary>
        /// Initializes a new instance of the SpotlightManager class.
        /// </summary>
        /// <param name="cachePath">The path to cache the data.</param>
        /// <param name="lifeTime">The time span after which the data should be refreshed.</param>
        public SpotlightManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime)
        {
        }

        protected override Task<SpotlightFeed> RefreshDataInternal(string serviceLocale)
        {
            return Container.Instance.XboxLiveServiceManager().GetSpotlightFeed(serviceLocale);
        }
    }
}
