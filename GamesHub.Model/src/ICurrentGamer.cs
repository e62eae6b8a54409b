/*
 * Exposes the current gamer, a task telling whether it loaded, and refresh calls.
 */
namespace GamesHub.Model
{
    using System.Threading.Tasks;

    public interface ICurrentGamer
    {
        XboxLiveGamer Gamer { get; }

        Task<bool> IsGamerLoaded { get; }

        void Initialize();

        Task<bool> RefreshGamer(bool forceRefresh = false);
    }
}
