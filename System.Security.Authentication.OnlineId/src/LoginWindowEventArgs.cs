namespace System.Security.Authentication.OnlineId
{
    /// <summary>
    /// Event argument to denote the arguments to the login window Visiblity event
    /// </summary>
    public class LoginWindowEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor to initialize the arguements
        /// </summary>
        /// <param name="isWindowOpened">Boolean indicating whether the login window is opened or not.</param>
        /// <param name="response">Response from the IP.</param>
        public LoginWindowEventArgs(bool isWindowOpened, string response = null)
        {
            // Response is null when the window opens and holds the returned data when sign-in
            // ends.
            this.IsWindowOpened = isWindowOpened;
            this.Response = response;
        }

        /// <summary>
        /// Boolean indicating whether the login window is opened or not.
        /// </summary>
        public bool IsWindowOpened { get; private set; }

        /// <summary>
        /// Response from the IP
        /// </summary>
        public string Response { get; private set; }
    }
}
