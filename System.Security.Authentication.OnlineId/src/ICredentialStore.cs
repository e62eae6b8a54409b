/*
 * Declares an internal contract to read, save and clear a stored UserIdentityInternal.
 */
namespace System.Security.Authentication.OnlineId
{
    using System.Security.Cryptography;

    internal interface ICredentialStore
    {
        UserIdentityInternal GetUserIdentity();
        void SaveUserIdentity(UserIdentityInternal identity);
        void ClearUserIdentity();
    }
}
