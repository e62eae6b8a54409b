using System;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Reports failures: logs them and gives the text a result shows, or shows it to the user.
    /// </summary>
    public static class ExceptionHandler
    {
        /// <summary>
        /// Logs a failure to handle <paramref name="data"/> and returns the error text for the
        /// result's Error.
        /// </summary>
        public static string HandleError(string data, Exception e, object sender = null)
        {
            Console.Error.WriteLine("Error{0}: {1}{2}", sender != null ? " in " + sender : string.Empty, e, data != null ? Environment.NewLine + "Data: " + data.Truncate(500) : string.Empty);
            return e.Message;
        }

        /// <summary>
        /// Shows a service's error text to the user.
        /// </summary>
        public static void HandleError(string error)
        {
            Console.Error.WriteLine("Error: {0}", error);
            MessageHelper.ShowMessage(error);
        }

        /// <summary>
        /// Logs the error and shows the app's default error message instead of the raw text. An
        /// error with the account ticket the services refused goes to the app's terms of use
        /// with that ticket, when the app opens them.
        /// </summary>
        public static void HandleError_DefaultErrorMessageEnabled(string error, object sender = null, string msaTicket = null)
        {
            Console.Error.WriteLine("Error{0}: {1}{2}", sender != null ? " in " + sender : string.Empty, error, msaTicket != null ? " (with an account ticket)" : string.Empty);
            if (msaTicket != null && MainVMBase.InstanceBase.OpenTermsOfUse(msaTicket))
            {
                return;
            }

            MessageHelper.ShowMessage(MainVMBase.InstanceBase.GetStringResource("WP8_VIDEO_UnexpectedErrorMessageText"));
        }
    }
}
