namespace Toolkit.Common
{
    using System.Threading.Tasks;

    /// <summary>
    /// Objects that user data should be persisted need to implement this.
    /// </summary>
    public interface IPersistUserData
    {
        /// <summary>
        /// This function is called when the users data should be cleared.
        /// </summary>
        Task Clear();
    }
}
