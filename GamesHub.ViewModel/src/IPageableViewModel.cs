/*
 * Contract for view models that show data in pages and load more.
 */
namespace GamesHub.ViewModel
{
    public interface IPageableViewModel
    {
        int DisplayedPages { get; }

        void ShowMoreData();
    }
}
