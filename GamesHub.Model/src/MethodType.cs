/*
 * Lists request methods; Unknown is zero, so default values mean unset.
 */
namespace GamesHub.Model
{
    public enum MethodType
    {
        Unknown = 0,
        Get = 1,
        Post = 2,
        Put = 3,
        Delete = 4
    }
}
