namespace GamesHub.Contracts
{
    using Microsoft.Phone.Shell;

    /// <summary>
    /// Shows network activity in the system tray.
    /// </summary>
    public interface INetworkStatusIndicator
    {
        /// <summary>Gets the indicator the pages show.</summary>
        ProgressIndicator ProgressIndicator { get; }

        /// <summary>Counts one more request under way.</summary>
        void IncrementNetworkActivityCount();

        /// <summary>Counts one request less.</summary>
        void DecrementNetworkActivityCount();

        /// <summary>Lets the indicator show or hides it.</summary>
        /// <param name="canIndicatorBeVisible">Whether it may show.</param>
        void UpdateVisibility(bool canIndicatorBeVisible);
    }
}
