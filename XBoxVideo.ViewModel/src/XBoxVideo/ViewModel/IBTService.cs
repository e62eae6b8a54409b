/*
 * Declares the background-download contract that MainViewModel reaches through its static
 * BackgroundDownload property, which the constructor fills with a BTService.BlueBTService when it
 * is empty. Most calls act on a DownloadModel, and a running transfer is looked up by its Guid.
 */
using System;
using System.Threading.Tasks;
using Windows.Networking.BackgroundTransfer;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The background download service: one transfer per title, kept per user.
    /// </summary>
    public interface IBTService
    {
        bool AllowDownload { get; }

        Task InitializeDownloadLocation(DownloadModel item);

        bool IsDiskSpaceAvailable(long spaceRequired, bool increaseQuotaSpace = true);

        bool Download(DownloadModel item);

        bool RemoveDownloaded(DownloadModel item);

        bool CancelDownload(DownloadModel item);

        DownloadOperation GetDownloadInstance(Guid guid);

        void RemovePendingRequest(string userId);
    }
}
