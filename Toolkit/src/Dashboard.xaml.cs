/*
 * A user control that hides or shows a content host on each left-button release, filling it from
 * DashboardContent whenever it opens.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace Toolkit
{
    public partial class Dashboard : UserControl
    {
        public Dashboard()
        {
            InitializeComponent();
        }

        public object DashboardContent { get; set; }

        public void ToggleContent()
        {
            if (ContentHost.Visibility == Visibility.Visible)
                ContentHost.Visibility = Visibility.Collapsed;
            else
            {
                // The content is copied in only on opening, so a DashboardContent change made
                // while the host is shown appears only after the next close and reopen.
                ContentHost.Content = DashboardContent;
                ContentHost.Visibility = Visibility.Visible;
            }
        }

        private void Toggle_MouseLeftButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            ToggleContent();
        }
    }
}
