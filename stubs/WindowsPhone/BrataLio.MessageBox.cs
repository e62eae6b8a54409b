// Stands in for the Windows Phone platform's System.Windows.MessageBox: prints the message and
// answers with the button named by the environment variable WP_MESSAGEBOX_RESULT (OK or Cancel;
// OK when unset). The messages shown are kept for the host.
namespace System.Windows
{
    using System;
    using System.Collections.Generic;

    public enum MessageBoxButton
    {
        OK = 0,
        OKCancel = 1,
    }

    public enum MessageBoxResult
    {
        None = 0,
        OK = 1,
        Cancel = 2,
        Yes = 6,
        No = 7,
    }

    public static class MessageBox
    {
        private static readonly List<string> shown = new List<string>();

        /// <summary>Host side: the texts shown, in order.</summary>
        public static IList<string> Shown
        {
            get
            {
                lock (shown)
                {
                    return new List<string>(shown);
                }
            }
        }

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            lock (shown)
            {
                shown.Add(messageBoxText);
            }

            Console.WriteLine("MessageBox: {0}{1}", string.IsNullOrEmpty(caption) ? string.Empty : caption + ": ", messageBoxText);
            if (button == MessageBoxButton.OK)
            {
                return MessageBoxResult.OK;
            }

            string answer = Environment.GetEnvironmentVariable("WP_MESSAGEBOX_RESULT");
            return string.Equals(answer, "Cancel", StringComparison.OrdinalIgnoreCase) ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }
    }
}
