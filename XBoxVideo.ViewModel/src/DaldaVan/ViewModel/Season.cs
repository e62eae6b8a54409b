/*
 * Represents one season of a series. It starts with a placeholder picture, creates its download
 * record on first read and checks ownership against purchase history.
 */
using BrataLio.ViewModel;
using XBoxVideo.ViewModel;
using Enums = XBoxVideo.ViewModel.Enums;

namespace DaldaVan.ViewModel
{
    public class Season :ResultItem
    {
        private DownloadModel  downloadData;

        public Season()
        {
            this.Image = new IsolatedImage(null, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], ImageSize.Medium, false, false, false);
        }

        public string SeasonName { get; set; }

        public string ThumbnailUrl { get; set; }

        public IsolatedImage Image { get; set; }

        public string SeasonId { get; set; }

        public DownloadModel DownloadData
        {
            get
            {
                // Created on first read with status None and no change notification; only the
                // setter raises DownloadData.
                if (this.downloadData == null)
                {
                    this.downloadData = new DownloadModel();
                    this.downloadData.Status = Enums.DownloadStatus.None;
                }

                // The season Id is copied on every read, so the record follows later changes to
                // SeasonId, even for an object assigned from outside.
                this.downloadData.SeasonId = this.SeasonId;
                return this.downloadData;
            }

            set
            {
                this.downloadData = value;
                RaisePropertyChanged("DownloadData");
            }
        }

        public int SeasonNumber { get; set; }

        public string SeriesId { get; set; }

        public string SeriesZuneId { get; set; }

        public bool IsActiveInCollection
        {
            get
            {
                // Computed on each read from the season number as text and the series Id; it
                // raises no change notification.
                return PurchaseHistoryHelper.IsActiveInCollection(this.SeasonNumber.ToString(), VideoType.VideoMarketplaceSeason, SeriesId);
            }
        }
    }
}
