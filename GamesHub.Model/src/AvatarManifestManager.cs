namespace GamesHub.Model
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Implements AvatarManifest management functionality.
    /// </summary>
    public class AvatarManifestManager : ListModelManagerBase<string, AvatarManifest>
    {
        private const string ComponentName = "AvatarManifestManager";
        private const int ManifestBinarySize = 1000;

        /// <summary>
        /// Initializes a new instance of AvatarManifestManager class.
        /// </summary>
        /// <param name="cachePath">File cache path.</param>
        /// <param name="lifeTime">Cache lifetime.</param>
        public AvatarManifestManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime, true)
        {
        }

        /// <summary>
        /// Gets AvatarManifest binary data for the given gamertag. Updates the cache if necessary.
        /// </summary>
        /// <param name="gamertag">The gamertag.</param>
        /// <param name="forceRefresh">Whether to force a refresh of the cached data.</param>
        /// <param name="sceneSource">The scene source used to validate the manifest.</param>
        /// <returns>The current data, or null if it is missing or invalid.</returns>
        public async Task<byte[]> GetCurrentBinaryData(string gamertag, bool forceRefresh, GamesHubNative.GamesHubSceneSource sceneSource)
        {
            // The check runs before any refresh, so a missing scene source fails fast without
            // network or cache work.
            if (sceneSource == null)
            {
                throw new ArgumentNullException("sceneSource");
            }

            // Refresh avatar manifest data if online.
            try
            {
                // Failures are swallowed so that a previously cached manifest can still be used
                // when the refresh cannot reach the service.
                await this.RefreshData(gamertag, forceRefresh, null, null, null);
            }
            catch (Exception)
            {
                // Refreshing avatar manifest failed (we're offline). This doesn't
                // imply that the manifest we may have cached previously is wrong, so
                // carry on.
            }

            AvatarManifest manifest = await this.GetCurrentData(gamertag);
            byte[] data;
            // The cached manifest is hex text with two characters per byte, so 2000 characters
            // decode to exactly 1000 bytes; any other length, or a missing manifest, yields null.
            if (manifest != null && manifest.Manifest.Length == ManifestBinarySize * 2)
            {
                data = new byte[ManifestBinarySize];
                for (int i = 0; i < ManifestBinarySize; i++)
                {
                    // A non-hex pair throws FormatException here, which is not caught and
                    // propagates to the caller.
                    data[i] = byte.Parse(manifest.Manifest.Substring(i * 2, 2), NumberStyles.HexNumber);
                }

                // Validation runs off the calling thread; any exception it throws counts as a
                // failed validation instead of escaping.
                bool success = await Task.Run(() =>
                    {
                        try
                        {
                            return sceneSource.ValidateManifest(data);
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    });
                if (!success)
                {
                    // Unvalidated bytes are never returned, so callers see either checked data or
                    // null.
                    data = null;
                }
            }
            else
            {
                data = null;
            }

            return data;
        }

        /// <summary>
        /// Refreshes the data.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="serviceLocale">The locale to use to request the refresh with the service.</param>
        /// <param name="refreshParams">The refresh params.</param>
        /// <returns>Refresh data.</returns>
        protected override async Task<AvatarManifest> RefreshDataInternal(string key, string serviceLocale, IRefreshParams refreshParams)
        {
            var serviceManager = Container.Instance.XboxLiveServiceManager();
            var manifests = await serviceManager.GetAvatarManifests(key, serviceLocale);
            // Only the first manifest is used; a null response, a null array or an empty array all
            // map to null.
            if (manifests != null && manifests.Manifests != null && manifests.Manifests.Length > 0)
            {
                AvatarManifest manifest = manifests.Manifests[0];
                return manifest;
            }
            else
            {
                return null;
            }
        }
    }
}
