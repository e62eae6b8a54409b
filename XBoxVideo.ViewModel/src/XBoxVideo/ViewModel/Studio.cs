using BrataLio.ViewModel;

namespace XBoxVideo.ViewModel
{
    //    "Studio": {
//    "ThumbnailUrl": "...",
//    "Name": "Miramax",
//    "AZLetters": [
//        "#",
//        "B",
//        "C",
//        "D",
//        "E",
//        "F",
//        "G",
//        "H",
//        "I",
//        "J",
//        "K",
//        "L",
//        "M",
//        "N",
//        "O",
//        "P",
//        "Q",
//        "R",
//        "S",
//        "T",
//        "U",
//        "V",
//        "W",
//        "X",
//        "Y",
//        "Z"
//    ]
//},

    public class Studio : ResultItem
    {
        public string Name { get; set; }
        public string ImageUrl { get; set; }
        public StoreTypes StoreType { get; set; }
        public StudiosCollection Parent { get; set; }

        private System.Windows.Input.ICommand videosCommand;
        /// <summary>
        /// Created once on first read and reused, so bindings always get the same command instance.
        /// </summary>
        public System.Windows.Input.ICommand VideosCommand
        {
            get
            {
                if (videosCommand == null)
                {
                    videosCommand = new RelayCommand(OnVideosCommand);
                }
                return videosCommand;
            }
        }

        /// <summary>
        /// Loading is handed to the owning store view model through Parent, which must be set
        /// before the command runs or this throws.
        /// </summary>
        private void OnVideosCommand()
        {
            Parent.StoreViewModelParent.LoadVideos();
        }
    }
}
