/*
 * Holds three video collections (all videos, movies and TV series), a search term and one error
 * message string for each pivot. The constructor gives each collection property a new
 * VideoCollection, so all three start non-null. Every setter except AssociatedSearchTerm stores
 * the value and then calls RaisePropertyChanged with the property's name.
 * ClearDataOnBackNavigation empties the items of whichever collections are present while keeping
 * the collection objects. SetErrorMessageValues does nothing here and is virtual, so subclasses
 * may override it.
 */
using XBoxVideo.ViewModel;
using BrataLio.ViewModel;
using System.Collections.ObjectModel;

namespace XBoxVideo.ViewModel
{
    public class SearchVMBase : ResultItem
    {
        private VideoCollection allVideos;
        private VideoCollection movies;
        private VideoCollection tvSeries;
        private string allPivotErrorMessage;
        private string moviesPivotErrorMessage;
        private string tVSeriesPivotErrorMessage;

        public VideoCollection AllVideos
        {
            get
            {
                return allVideos;
            }
            set
            {
                allVideos = value;
                RaisePropertyChanged("AllVideos");
            }
        }

        public VideoCollection Movies
        {
            get
            {
                return movies;
            }
            set
            {
                movies = value;
                RaisePropertyChanged("Movies");
            }
        }

        public VideoCollection TVSeries
        {
            get
            {
                return tvSeries;
            }
            set
            {
                tvSeries = value;
                RaisePropertyChanged("TVSeries");
            }
        }
        /// <summary>
        /// This is a plain auto-property, so assigning it calls no RaisePropertyChanged, unlike the
        /// properties around it.
        /// </summary>
        public string AssociatedSearchTerm { get; set; }
        public string AllPivotErrorMessage
        {
            get
            {
                return allPivotErrorMessage;
            }
            set
            {
                allPivotErrorMessage = value;
                RaisePropertyChanged("AllPivotErrorMessage");
            }
        }
        public string MoviesPivotErrorMessage
        {
            get
            {
                return moviesPivotErrorMessage;
            }
            set
            {
                moviesPivotErrorMessage = value;
                RaisePropertyChanged("MoviesPivotErrorMessage");
            }
        }
        public string TVSeriesPivotErrorMessage
        {
            get
            {
                return tVSeriesPivotErrorMessage;
            }
            set
            {
                tVSeriesPivotErrorMessage = value;
                RaisePropertyChanged("TVSeriesPivotErrorMessage");
            }
        }

        public SearchVMBase()
        {
            // Movies and TV series get separate medium tile types, while AllVideos keeps the
            // VideoCollection default.
            Movies = new VideoCollection() { MovieTileType = TileType.MediumMovieTile };
            TVSeries = new VideoCollection() { MovieTileType = TileType.MediumTVTile };
            AllVideos = new VideoCollection();
        }

        /// <summary>
        /// Items are cleared in place rather than by assigning new collections, so the same objects
        /// stay assigned and no setter fires. The null checks matter because the public setters
        /// accept null.
        /// </summary>
        public void ClearDataOnBackNavigation()
        {
            if (Movies != null && Movies.Collection.Count > 0)
            {
                Movies.Collection.Clear();
            }
            if (TVSeries != null && TVSeries.Collection.Count > 0)
            {
                TVSeries.Collection.Clear();
            }
            if (AllVideos != null && AllVideos.Collection.Count > 0)
            {
                AllVideos.Collection.Clear();
            }
        }

        /// <summary>
        /// The isBack argument is unused in this empty base body.
        /// </summary>
        public virtual void SetErrorMessageValues(bool isBack)
        {

        }
    }
}
