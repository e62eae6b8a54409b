namespace GamesHub.Contracts
{
    using System;

    /// <summary>
    /// Handles account errors.
    /// </summary>
    public interface IAccountStatusManager
    {
        /// <summary>Gets or sets a value indicating whether an account error sent the user to the main page.</summary>
        bool AccountErrorCausedNavigationToMainPage { get; set; }

        /// <summary>Gets or sets a value indicating whether navigation to the terms of use page is held back.</summary>
        bool PreventNavigationToTOU { get; set; }

        /// <summary>Gets or sets a value indicating whether the next terms of use error is ignored.</summary>
        bool SuppressNextTOUError { get; set; }

        /// <summary>Checks the account and handles an error.</summary>
        /// <param name="isApplicationRoot">Whether the current page is the main page.</param>
        /// <param name="navigateAction">Navigation off the main page.</param>
        /// <param name="preXboxAuth">Runs before Xbox authentication.</param>
        /// <param name="accountStatusChanged">Runs when the account status changed.</param>
        /// <returns>True when there is no account error.</returns>
        bool CheckAndHandleAccountError(bool isApplicationRoot, Action navigateAction = null, Action preXboxAuth = null, Action accountStatusChanged = null);
    }
}
