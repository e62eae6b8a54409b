/*
 * Sets up the settings page by loading its markup and then filling the application and page titles
 * from resource strings.
 */
using System.Windows;
using GamesHub.ViewModel;
using Visibility = System.Windows.Visibility;

namespace GamesHub.View
{
    public partial class SettingsPage : PageBase
    {
        public SettingsPage()
            : base(true, false)
        {
            InitializeComponent();
            this.ApplicationTitle.Text = Resource.Resource.SettingsPage_GamesTitle;
            this.PageTitle.Text = Resource.Resource.SettingsPage_Title;
        }
    }
}
