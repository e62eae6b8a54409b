/*
 * Adds a click that can be triggered from code to the platform menu-item contract.
 */
namespace GamesHub.View
{
    using Microsoft.Phone.Shell;

    public partial interface IGamesHubApplicationBarMenuItem : IApplicationBarMenuItem
    {
        void PerformClick();
    }
}
