namespace GamesHub.Contracts
{
    using System;
    using System.Threading.Tasks;

    /// <summary>
    /// Opens web pages, the store, other apps and the account setup.
    /// </summary>
    public interface ILauncher
    {
        /// <summary>Opens a web page.</summary>
        /// <param name="uri">The address.</param>
        void LaunchWebUrl(Uri uri);

        /// <summary>Opens the store page of an app.</summary>
        /// <param name="appId">The app id.</param>
        void LaunchMarketDetails(Guid appId);

        /// <summary>Opens the store page of a game.</summary>
        /// <param name="titleId">The title id.</param>
        void LaunchMarketDetails(uint titleId);

        /// <summary>Opens the store review page of an app.</summary>
        /// <param name="appId">The app id.</param>
        void LaunchReviewApp(Guid appId);

        /// <summary>Opens the featured games of the store.</summary>
        void LaunchMarketFeatured();

        /// <summary>Opens the store search.</summary>
        void LaunchMarketSearch();

        /// <summary>Starts an app.</summary>
        /// <param name="appId">The app id.</param>
        /// <param name="parameters">The launch parameters.</param>
        /// <returns>The task.</returns>
        Task LaunchApp(Guid appId, string parameters);

        /// <summary>Starts a game.</summary>
        /// <param name="titleId">The title id.</param>
        /// <param name="parameters">The launch parameters.</param>
        /// <returns>The task.</returns>
        Task LaunchApp(uint titleId, string parameters);

        /// <summary>Starts a game into a session.</summary>
        /// <param name="titleId">The title id.</param>
        /// <param name="sessionId">The session id.</param>
        /// <returns>The task.</returns>
        Task LaunchAppWithSessionId(uint titleId, string sessionId);

        /// <summary>Runs the account setup.</summary>
        /// <param name="preXboxAuth">Runs before the Xbox account setup opens.</param>
        /// <param name="accountStatusChanged">Runs when the account status changed.</param>
        void LaunchAccountSetup(Action preXboxAuth, Action accountStatusChanged);

        /// <summary>Opens the account linking page.</summary>
        void LaunchAccountLinking();

        /// <summary>Opens the avatar editor.</summary>
        void LaunchAvatarEditor();
    }
}
