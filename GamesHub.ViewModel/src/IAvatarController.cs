/*
 * Contract to set up and clean up an avatar on a scene source.
 */
using GamesHubNative;

namespace GamesHub.ViewModel
{
    public interface IAvatarController
    {
        bool HasNoAvatar { get; }

        void SetupAvatar(GamesHubSceneSource avatarSceneSource);

        void CleanupAvatar();
    }
}
