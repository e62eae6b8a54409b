/*
 * Declares an awaitable source of the Settings contract. GetSettings stays a method because the
 * settings arrive asynchronously, and a property cannot be awaited.
 */
namespace GamesHub.Model
{
    using System.Diagnostics.CodeAnalysis;
    using System.Threading.Tasks;
    using GamesHub.Contracts;

    public interface ISettingsServiceManager
    {
        /// <summary>
        /// Gets the settings.
        /// </summary>
        /// <returns>
        /// Setting object.
        /// </returns>
        [SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "GetSettings must be async, and can't have async properties")]
        Task<Settings> GetSettings();
    }
}
