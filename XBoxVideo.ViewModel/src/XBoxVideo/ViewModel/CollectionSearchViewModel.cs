namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// Search results from the user's own collection: all titles, movies and TV series whose
    /// name (or a movie's cast) contains the search term.
    /// </summary>
    public class CollectionSearchViewModel : SearchVMBase
    {
        public CollectionSearchViewModel()
        {
            MainViewModel.Instance.IsCollectionResults = true;
        }

        /// <summary>
        /// Fills the three lists from the purchase history on the UI thread.
        /// </summary>
        public void PrepareResult()
        {
            var all = PurchaseHistoryHelper.SearchAllCollectionVideos();
            var movies = PurchaseHistoryHelper.SearchMovieCollection();
            var tvSeries = PurchaseHistoryHelper.SearchTVCollection();

            MainViewModel.InstanceBase.Dispatcher.BeginInvoke(() =>
            {
                AllVideos.Collection.Clear();
                Movies.Collection.Clear();
                TVSeries.Collection.Clear();
                all.ForEach(AllVideos.Collection.Add);
                movies.ForEach(Movies.Collection.Add);
                tvSeries.ForEach(TVSeries.Collection.Add);
            });
        }

        public override void SetErrorMessageValues(bool isBack)
        {
            if (!isBack)
            {
                string noResult = MainViewModel.Instance.GetStringResource("WP8_VIDEO_NoResultFoundText");
                AllPivotErrorMessage = AllVideos.Collection.Count == 0 ? noResult : null;
                MoviesPivotErrorMessage = Movies.Collection.Count == 0 ? noResult : null;
                TVSeriesPivotErrorMessage = TVSeries.Collection.Count == 0 ? noResult : null;
            }

            base.SetErrorMessageValues(isBack);
        }
    }
}
