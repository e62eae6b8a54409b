/*
 * A result collection of personal videos with three bindable display properties: a tile type that
 * defaults to the small personal-video tile, a header, and an error message.
 */
using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    public class PersonalVideoCollection : ResultItems<PersonalVideo>
    {
        #region Members
        private TileType movieTileType = TileType.SmallPersonalVideoTile;

        public TileType MovieTileType
        {
            get
            {
                return this.movieTileType;
            }
            set
            {
                this.movieTileType = value;
                this.RaisePropertyChanged("MovieTileType");
            }
        }

        private string header;
        public string Header
        {
            get
            {
                return this.header;
            }
            set
            {
                // Raises a notification only when the text actually changes, unlike the other
                // setters in this class.
                if (this.header != value)
                {
                    this.header = value;
                    this.RaisePropertyChanged("Header");
                }
            }
        }

        private string errorMessage;
        public string ErrorMessage
        {
            get
            {
                return this.errorMessage;
            }
            set
            {
                this.errorMessage = value;
                this.RaisePropertyChanged("ErrorMessage");
                // HasErrorMessage is derived from ErrorMessage, so it is notified here too; null
                // or empty text counts as no error.
                this.RaisePropertyChanged("HasErrorMessage");
            }
        }

        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrEmpty(this.ErrorMessage);
            }
        }
        #endregion Members

        public PersonalVideoCollection()
            : base()
        {
        }
    }
}
