/*
 * Reacts to selections on a series page: a chosen season has its index stored on the view model
 * and its details loaded by its SeasonId, and a chosen episode is opened through the main view
 * model.
 */
using System.Windows.Controls;
using BrataLio.BaseUI;
using DaldaVan.ViewModel;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// A series: its seasons, and the episodes of the season chosen.
    /// </summary>
    public partial class TVDetailsPage : BaseUserControl
    {
        public TVDetailsPage()
        {
            InitializeComponent();
        }

        private void SeasonsList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            TVDetailsViewModel tv = DataContext as TVDetailsViewModel;
            Season season = SeasonsList.SelectedItem as Season;
            if (tv != null && season != null)
            {
                tv.SelectedIndex = SeasonsList.SelectedIndex;
                tv.LoadSelectedSeasonDetails(season.SeasonId);
            }
        }

        private void EpisodesList_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Episode episode = EpisodesList.SelectedItem as Episode;
            if (episode != null)
            {
                // Clearing the selection lets the same episode be opened again; the
                // SelectionChanged this raises has a null item and is skipped by the check above.
                EpisodesList.SelectedItem = null;
                MainViewModel.Instance.OpenVideo(episode);
            }
        }
    }
}
