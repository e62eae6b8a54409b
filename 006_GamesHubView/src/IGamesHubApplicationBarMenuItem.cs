namespace GamesHub.View
{
    using Microsoft.Phone.Shell;

    /// <summary>
    /// Adds a Name for lookups and PerformClick so a click can be raised from code.
    /// </summary>
    public interface IGamesHubApplicationBarMenuItem : IApplicationBarMenuItem
    {
        string Name { get; set; }
        
        void PerformClick();
    }
}
