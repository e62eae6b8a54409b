using System;
using GamesHub.Contracts;
using Toolkit.Common;
using System.Threading.Tasks;

namespace GamesHub.Model
{
    /// <summary>
    /// This class manages the gamer context data, which is retrieved via the XboxLiveServiceManager
    /// and cached locally.
    /// </summary>
    public class GamerContextManager : ModelManagerBase<GamerContext>
    {
        private const string ComponentName = "GamerContextManager";

        public GamerContextManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime)
        {
            // As this shouldn't matter, we don't need to use the service locale.
            this.UseServiceLocale = false;
        }

        /// <summary>
        /// Gets the account locale.
        /// </summary>
        /// <returns></returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "This needs to be 'await'ed")]
        public static async Task<string> GetAccountLocale()
        {
            GamerContextManager modelManager = ContainerExtensions.ModelManagerService(Container.Instance).GamerContextManager;

            try
            {
                // Reads the cached or stored context, and refreshes it when there is none yet.
                GamerContext data = await ModelManagerDataHelper.GetCurrentData(modelManager, false, false);

                // A blank locale becomes null, and RefreshData treats null as a reason to skip
                // localized refreshes.
                return (data != null && !string.IsNullOrWhiteSpace(data.LegalLocale)) ? data.LegalLocale : null;
            }
            catch (Exception exception)
            {
                // Every failure is wrapped in a ModelException, so RefreshData passes it on to its
                // caller instead of returning false.
                throw new ModelException("Could not retrieve gamers Locale.", exception);
            }
        }

        /// <summary>
        /// Refreshes Gamer context based on data received from Xbox Live service.
        /// </summary>
        /// <param name="serviceLocale">
        /// Locale of the Registered Gamer
        /// </param>
        /// <returns>New gamer context</returns>
        protected override Task<GamerContext> RefreshDataInternal(string serviceLocale)
        {
            if (!Container.Instance.Resolve<INetworkConnectionUtility>().IsConnected)
            {
                // Being offline yields null rather than an exception, and the base class turns
                // that into a ModelException saying the refreshed data is null.
                return Task.FromResult<GamerContext>(null);
            }

            var serviceManager = ContainerExtensions.XboxLiveServiceManager(Container.Instance);
            return serviceManager.GetGamerContext();
        }
    }
}
