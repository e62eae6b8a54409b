// Stand-in for the native avatar renderer GamesHubNative.GamesHubSceneSource. Nothing is drawn here;
// a manifest is valid when it has the renderer's size, 1000 bytes, and is not all zero.
namespace GamesHubNative
{
    using System;
    using System.Linq;

    public sealed partial class GamesHubSceneSource
    {
        private const int ManifestSize = 1000;

        public bool ValidateManifest(byte[] manifest)
        {
            if (manifest == null)
            {
                throw new ArgumentNullException("manifest");
            }

            return manifest.Length == ManifestSize && manifest.Any(b => b != 0);
        }
    }
}
