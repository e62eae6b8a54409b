namespace GamesHub.Contracts
{
    /// <summary>
    /// Facts about the running app.
    /// </summary>
    public interface IAppInfo
    {
        /// <summary>Gets a value indicating whether the app runs in Kid's Corner.</summary>
        bool InKidsCorner { get; }

        /// <summary>Gets the version text.</summary>
        string VersionText { get; }

        /// <summary>Exits the app.</summary>
        void ExitApplication();
    }
}
