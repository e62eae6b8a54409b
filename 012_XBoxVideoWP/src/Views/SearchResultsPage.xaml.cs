using BrataLio.BaseUI;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// Search results, from the store or the collection: all titles, movies and TV series.
    /// </summary>
    public partial class SearchResultsPage : BaseUserControl
    {
        public SearchResultsPage()
        {
            InitializeComponent();
        }
    }
}
