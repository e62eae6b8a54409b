namespace GamesHub.Contracts
{
    /// <summary>
    /// Component names shared between assemblies.
    /// </summary>
    public static class NameConstants
    {
        /// <summary>Name of the UI interrupt service.</summary>
        public const string UiInterruptService = "UiInterruptService";

        /// <summary>Name of the profile page of another gamer.</summary>
        public const string YouProfilePage = "YouProfilePage";
    }
}
