/*
 * Tells OnLoginWindowVisibilityChanged subscribers whether the login window is open or closed; the
 * value is fixed at construction.
 */
namespace XBoxVideo.ViewModel
{
    public class AuthenticationWindowEventArgs : System.EventArgs
    {
        public AuthenticationWindowEventArgs(bool isWindowOpened)
        {
            IsWindowOpened = isWindowOpened;
        }
        public bool IsWindowOpened { get; private set; }
    }
}
