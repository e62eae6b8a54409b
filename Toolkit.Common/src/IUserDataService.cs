namespace Toolkit.Common
{
    /// <summary>
    ///  Registration for user data clearing.
    /// </summary>
    public interface IUserDataService
    {
        /// <summary>
        /// This should be called by applications on start.
        /// The objects registered will have their Clear function called when Clean() function is called on this Service.
        /// </summary>
        void RegisterUserData(IPersistUserData userDataOwner);
    }
}
