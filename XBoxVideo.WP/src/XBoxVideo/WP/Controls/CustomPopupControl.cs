using System.Windows;
using System.Windows.Controls;

namespace XBoxVideo.WP.Controls
{
    /// <summary>
    /// A panel over the page holding its content (a list of choices); shown and closed by the page.
    /// </summary>
    public class CustomPopupControl : ContentControl
    {
        public CustomPopupControl()
        {
            Visibility = Visibility.Collapsed;
        }

        public bool IsPanelOpen { get; private set; }

        public void Show()
        {
            IsPanelOpen = true;
            Visibility = Visibility.Visible;
        }

        public void Close()
        {
            IsPanelOpen = false;
            Visibility = Visibility.Collapsed;
        }
    }
}
