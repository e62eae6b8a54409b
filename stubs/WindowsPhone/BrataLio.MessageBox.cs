// Stands in for the Windows Phone platform's System.Windows.MessageBox: prints the message, keeps
// it in Shown, and answers with the button the environment variable WP_MESSAGEBOX_ANSWER names (1:
// Cancel; OK otherwise or when unset).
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
        /// <summary>Gets (host side) the text of every box shown, in order.</summary>
        public static IList<string> Shown { get; } = new List<string>();

        public static MessageBoxResult Show(string messageBoxText)
        {
            return Show(messageBoxText, string.Empty, MessageBoxButton.OK);
        }

        public static MessageBoxResult Show(string messageBoxText, string caption, MessageBoxButton button)
        {
            lock (Shown)
            {
                Shown.Add(messageBoxText);
            }

            Console.WriteLine("MessageBox: {0}{1}", string.IsNullOrEmpty(caption) ? string.Empty : caption + ": ", messageBoxText);
            if (button == MessageBoxButton.OK)
            {
                return MessageBoxResult.OK;
            }

            return WindowsPhone.MessageBoxAnswer.Button(0) == 1 ? MessageBoxResult.Cancel : MessageBoxResult.OK;
        }
    }
}
