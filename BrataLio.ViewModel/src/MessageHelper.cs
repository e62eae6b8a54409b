using System;
using System.Windows;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// Shows message boxes on the UI thread.
    /// </summary>
    public static class MessageHelper
    {
        public static void ShowMessage(string message)
        {
            ShowMessage(message, null, null);
        }

        /// <summary>
        /// With <paramref name="onOk"/> the box offers OK and Cancel, and OK runs it.
        /// </summary>
        public static void ShowMessage(string message, string caption, Action onOk)
        {
            Dispatcher().BeginInvoke(() =>
            {
                MessageBoxResult result = MessageBox.Show(message, caption ?? string.Empty, onOk != null ? MessageBoxButton.OKCancel : MessageBoxButton.OK);
                if (result == MessageBoxResult.OK && onOk != null)
                {
                    onOk();
                }
            });
        }

        public static void ShowNoNetworkMessage()
        {
            ShowMessage(MainVMBase.InstanceBase.GetStringResource("WP8_VIDEO_NoNetworkConnectionText"));
        }

        /// <summary>
        /// A short notice with no choice to make.
        /// </summary>
        public static void ShowToastMessage(string message)
        {
            ShowMessage(message);
        }

        private static System.Windows.Threading.Dispatcher Dispatcher()
        {
            return MainVMBase.InstanceBase != null ? MainVMBase.InstanceBase.Dispatcher : Deployment.Current.Dispatcher;
        }
    }
}
