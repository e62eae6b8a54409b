using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// A genre refiner of the movie or TV store.
    /// </summary>
    public class Genre : ResultItem
    {
        public string Name { get; set; }

        public GenresCollection Parent { get; set; }
    }
}
