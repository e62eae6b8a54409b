/*
 * Shows a localized error screen whose only action, a button, exits the application through the
 * app-info service taken from the shared container.
 */
using Microsoft.Phone.Controls;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.IO.IsolatedStorage;
using System.Windows.Resources;

namespace GamesHub.View
{
    public partial class KidsCornerErrorPage : PageBase
    {
        public KidsCornerErrorPage()
            : base(false, false)
        {
            InitializeComponent();         
            // ErrorTitle holds child elements, so the title goes in as a new TextBlock instead of
            // being set as text.
            this.ErrorTitle.Children.Add(new TextBlock { Text = Resource.Resource.KidsCornerErrorPage_Title });
            this.ErrorExplanation.Text = Resource.Resource.KidsCornerErrorPage_Text;
            this.CloseAppButton.Content = Resource.Resource.KidsCornerErrorPage_ButtonText;
        }

        /// <summary>
        /// Exits the whole app through the app-info service, since this error page offers no other
        /// way on.
        /// </summary>
        private void CloseAppButton_Click(object sender, RoutedEventArgs e)
        {
            // The app-info service is looked up from the container singleton at click time, not
            // kept by the page.
            GamesHub.Contracts.ContainerExtensions.AppInfo(Toolkit.Common.Container.Instance).ExitApplication();
        }
    }
}
