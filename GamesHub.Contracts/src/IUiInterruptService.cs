namespace GamesHub.Contracts
{
    /// <summary>
    /// Blocks the UI while an operation runs.
    /// </summary>
    public interface IUiInterruptService
    {
        /// <summary>Shows the blocking wait.</summary>
        /// <param name="message">The text shown.</param>
        /// <param name="showOverlayDelayInMiliseconds">Delay before the overlay shows.</param>
        void ShowBlockingWait(string message, int showOverlayDelayInMiliseconds = 0);

        /// <summary>Hides the blocking wait.</summary>
        void HideBlockingWait();
    }
}
