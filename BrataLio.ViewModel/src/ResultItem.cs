using System.Collections.ObjectModel;
using System.IO;

namespace BrataLio.ViewModel
{
    /// <summary>
    /// The result a service request fills: a request hands its response body to SetResult, and
    /// the page bound to the result shows it.
    /// </summary>
    public class ResultItem : ViewModelBase
    {
        private string displayName;
        private string error;
        private bool isBusy;

        public ResultItem()
        {
            ClassID = GetType().Name;
        }

        public static bool IsAppInstancePreserved
        {
            get { return MainVMBase.IsAppInstancePreserved; }
        }

        public static bool IsFromTombStoning
        {
            get { return MainVMBase.IsFromTombStoning; }
        }

        public string Id { get; set; }

        /// <summary>
        /// Selects the view that shows this result; the class name unless set.
        /// </summary>
        public string ClassID { get; set; }

        /// <summary>
        /// Id of the request that owns this result; set when the request takes the result.
        /// </summary>
        public string ServiceId { get; set; }

        public string DisplayName
        {
            get { return displayName; }
            set
            {
                displayName = value;
                RaisePropertyChanged("DisplayName");
            }
        }

        public string Error
        {
            get { return error; }
            set
            {
                error = value;
                RaisePropertyChanged("Error");
            }
        }

        public bool IsBusy
        {
            get { return isBusy; }
            set
            {
                isBusy = value;
                RaisePropertyChanged("IsBusy");
            }
        }

        /// <summary>
        /// True while the result's page is pinned to Start.
        /// </summary>
        public bool IsPinnedToTile { get; set; }

        /// <summary>
        /// Whether the pinned tile may be wide.
        /// </summary>
        public bool SupportsWideTile { get; set; }

        public virtual CustomTileData PinTileData
        {
            get { return null; }
        }

        /// <summary>
        /// Takes the response body. Overrides parse it and call this last; the base clears the
        /// error of an earlier attempt and tells the bound page that the whole result changed.
        /// </summary>
        public virtual void SetResult(string data)
        {
            Error = null;
            RaisePropertyChanged(string.Empty);
        }

        public virtual void RefreshPageUIState()
        {
        }

        public virtual void LoadIsoImages()
        {
        }

        /// <summary>
        /// Reads what BinaryWrite wrote, in the same order.
        /// </summary>
        public virtual void BinaryRead(BinaryReader reader)
        {
            Id = reader.ReadString();
            DisplayName = reader.ReadString();
            ClassID = reader.ReadString();
        }

        public virtual void BinaryWrite(BinaryWriter writer)
        {
            writer.WriteString(Id);
            writer.WriteString(DisplayName);
            writer.WriteString(ClassID);
        }
    }

    /// <summary>
    /// A result that is a list of items.
    /// </summary>
    public class ResultItems<T> : ResultItem
    {
        public ResultItems()
        {
            Collection = new ObservableCollection<T>();
        }

        public ObservableCollection<T> Collection { get; set; }

        public int Count
        {
            get { return Collection.Count; }
        }
    }
}
