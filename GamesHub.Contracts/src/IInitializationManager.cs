namespace GamesHub.Contracts
{
    using System.Threading.Tasks;

    /// <summary>
    /// Start-up of the app's systems.
    /// </summary>
    public interface IInitializationManager
    {
        /// <summary>Gets a task that completes when the store is ready.</summary>
        Task ZMktReady { get; }

        /// <summary>Gets a task that completes when the settings are loaded.</summary>
        Task SettingsReady { get; }

        /// <summary>Gets a task that completes when the game services are ready.</summary>
        Task GameFoundationReady { get; }

        /// <summary>Starts all systems.</summary>
        void InitializeSystems();

        /// <summary>Signs in again.</summary>
        /// <returns>The task.</returns>
        Task ReAuthenticate();
    }
}
