using System;
using Windows.Networking.BackgroundTransfer;

namespace XBoxVideo.ViewModel
{
    /// <summary>
    /// The background download service: one transfer per title, kept per user.
    /// </summary>
    public interface IBTService
    {
        bool CancelDownload(DownloadModel item);

        DownloadOperation GetDownloadInstance(Guid guid);

        void RemovePendingRequest(string userId);
    }
}
