// Stand-in for the parts of the native GamesHubNative component that GamesHub.ViewModel calls: the
// avatar scenes of GamesHubSceneSource, the store's Xbox-game check and the acceptance of new terms
// of use. Nothing is drawn: a scene source keeps which scene is loaded (LoadedScene), refuses scene actions
// that do not fit it and records the reactions it plays (Reactions). A product is an Xbox game when the stand-in's list of Xbox games (the same
// list GetTopXboxGamesAsync reads) names it. Terms can only be accepted by a signed-in user; accepting
// them clears the terms-needed state (GamesHubShell.cs).
namespace GamesHubNative
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;

    public sealed partial class GamesHubSceneSource
    {
        private readonly List<string> reactions = new List<string>();

        private SceneKind loadedScene;

        private enum SceneKind
        {
            None,
            Profile,
            Achievement,
            MessageDetails,
            SendMessage
        }

        public void LoadProfileScene(byte[] manifest, bool isOwnProfile, bool hasUnreadMessages, bool isPivotPage)
        {
            this.Load(SceneKind.Profile, manifest);
        }

        public void LoadAchievementScene(byte[] manifest, bool isEarned)
        {
            this.Load(SceneKind.Achievement, manifest);
        }

        public void LoadAchievementScene(byte[] manifest, bool isEarned, byte[] friendManifest, bool friendHasEarned)
        {
            this.CheckManifest(friendManifest, "friendManifest");
            this.Load(SceneKind.Achievement, manifest);
        }

        public void LoadMessageDetailsScene(byte[] manifest)
        {
            this.Load(SceneKind.MessageDetails, manifest);
        }

        public void LoadSendMessageScene(byte[] manifest)
        {
            this.Load(SceneKind.SendMessage, manifest);
        }

        public void ProfileScenePivotVisible()
        {
            this.Require(SceneKind.Profile);
        }

        /// <summary>Host side: the scene loaded (None, Profile, Achievement, MessageDetails, SendMessage).</summary>
        public string LoadedScene
        {
            get { return this.loadedScene.ToString(); }
        }

        /// <summary>Host side: the reactions the profile scene has played (Tap, Shake), in order.</summary>
        public IList<string> Reactions
        {
            get { return this.reactions.AsReadOnly(); }
        }

        public void ProfileSceneTap()
        {
            this.Require(SceneKind.Profile);
            this.reactions.Add("Tap");
        }

        public void ProfileSceneShake()
        {
            this.Require(SceneKind.Profile);
            this.reactions.Add("Shake");
        }

        public void MessageSceneSend()
        {
            this.Require(SceneKind.SendMessage);
        }

        private void Load(SceneKind scene, byte[] manifest)
        {
            this.CheckManifest(manifest, "manifest");
            this.loadedScene = scene;
        }

        private void CheckManifest(byte[] manifest, string name)
        {
            if (manifest == null)
            {
                throw new ArgumentNullException(name);
            }

            if (!this.ValidateManifest(manifest))
            {
                throw new ArgumentException("The avatar manifest is not valid.", name);
            }
        }

        private void Require(SceneKind scene)
        {
            if (this.loadedScene != scene)
            {
                throw new InvalidOperationException("No " + scene + " scene is loaded.");
            }
        }
    }

    public static partial class WindowsPhoneInterop
    {
        public static bool IsXboxGame(Guid productId)
        {
            return GetTopXboxGamesAsync().GetAwaiter().GetResult().Any(game => game.ProductId == productId);
        }

        public static Task AcceptTOUAsync()
        {
            int status = GetAuthenticationStatus();
            if (status == TermsOfUseNeededStatus)
            {
                SetSignedIn();
            }
            else if (status != 0)
            {
                return Task.FromException(new InvalidOperationException("No signed-in user can accept the terms of use.") { HResult = status });
            }

            return Task.CompletedTask;
        }
    }
}
