using System;
using System.Threading.Tasks;
using BrataLio.ViewModel;
using DaldaVan.ViewModel;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Helpers
{
    /// <summary>
    /// Downloads a set number of pictures for a video into its image cache and raises
    /// DownloadCompleted once all of them are in.
    /// </summary>
    public class ImageDownloader
    {
        private int pending;

        public ImageDownloader(int count)
        {
            pending = count;
        }

        public event EventHandler DownloadCompleted;

        /// <summary>
        /// Loads the picture at url as the video's tile picture ("TileImage") or video hub picture
        /// (any other name), cached under the video's id and that name; the placeholder while there is none.
        /// </summary>
        public async Task DownloadImageFromUrlAndUpdateAsBitmapImage(string url, PlayBack video, string name)
        {
            IsolatedImage image = new IsolatedImage(url, MainViewModel.Instance.Placeholders["PreviewVideoSmall"], true, true);
            image.CacheFileName = string.Format("{0}_{1}", video.Id, name);
            await image.LoadIsoImageAsync();
            if (name == "TileImage")
            {
                video.WideTileImage = image;
            }
            else
            {
                video.MusicHubImage = image;
            }

            pending--;
            if (pending == 0 && DownloadCompleted != null)
            {
                DownloadCompleted(this, EventArgs.Empty);
            }
        }
    }
}
