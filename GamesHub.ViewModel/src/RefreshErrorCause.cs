/*
 * Tells a refresh that failed for lack of network from other refresh failures.
 */
namespace GamesHub.ViewModel
{
    public enum RefreshErrorCause
    {
        NoNetwork,
        RefreshFailed
    }
}
