/*
 * Hands the signed-in User to LoginWithTokensCompleted subscribers; set once at construction.
 */
namespace XBoxVideo.ViewModel
{
    public class LoginEventArgs : System.EventArgs
    {
        public LoginEventArgs(User user)
        {
            User = user;
        }
        public User User { get; private set; }
    }
}
