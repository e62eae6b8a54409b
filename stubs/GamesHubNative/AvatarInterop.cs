// Stand-in for the native avatar renderer GamesHubNative.AvatarInterop that GamesHub.View's
// AvatarOverlay attaches to its DrawingSurface. Nothing is drawn: it needs a cache path, keeps the
// sizes it is given, hands out one scene source, and its content provider carries the render size.
namespace GamesHubNative
{
    using System;
    using Windows.Foundation;

    public sealed class AvatarInterop
    {
        public AvatarInterop(string cachePath)
        {
            if (cachePath == null)
            {
                throw new ArgumentNullException("cachePath");
            }

            this.SceneSource = new GamesHubSceneSource();
        }

        public Size WindowBounds { get; set; }

        public Size NativeResolution { get; set; }

        public Size RenderResolution { get; set; }

        public GamesHubSceneSource SceneSource { get; private set; }

        /// <summary>The provider a drawing surface draws from: the scene at the render size set now.</summary>
        public object CreateContentProvider()
        {
            if (this.RenderResolution.Width < 0 || this.RenderResolution.Height < 0)
            {
                throw new ArgumentException("The render resolution cannot be negative.");
            }

            return new ContentProvider(this.SceneSource, this.RenderResolution);
        }

        private sealed class ContentProvider
        {
            internal ContentProvider(GamesHubSceneSource scene, Size resolution)
            {
                this.Scene = scene;
                this.Resolution = resolution;
            }

            internal GamesHubSceneSource Scene { get; private set; }

            internal Size Resolution { get; private set; }
        }
    }
}
