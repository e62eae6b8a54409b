using System.Windows;
using BrataLio.BaseUI;
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Views
{
    /// <summary>
    /// Search results, from the store or the collection: all titles, movies and TV series, each
    /// with its message (no results, no network), set when the search's results arrive.
    /// </summary>
    public partial class SearchResultsPage : BaseUserControl
    {
        public SearchResultsPage()
        {
            InitializeComponent();
        }

        protected override void OnResultUserControlLoaded(FrameworkElement basePage, bool isBack = false)
        {
            SearchVMBase search = (SearchVMBase)DataContext;
            ServiceRequestBase request = MainViewModel.Instance.ServiceFactory.GetService(search) as ServiceRequestBase;
            // A search restored after tombstoning comes back (isBack) while its request runs again.
            if (isBack && (request == null || !request.IsBusy))
            {
                search.SetErrorMessageValues(true);
            }
            else if (request != null)
            {
                request.DownloadFinished += (sender, e) => search.SetErrorMessageValues(false);
            }
        }
    }
}
