// Stands in for the phone's Windows.Networking.BackgroundTransfer: a download runs on the thread
// pool, fetching its address over HTTP into the file it was created for, and stays listed in its
// transfer group until it completes, fails or is cancelled. With SERVICE_ROOT set, an http(s)
// address is fetched from <SERVICE_ROOT>/<host>/<path>.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Windows.Foundation;
using Windows.Storage;

namespace Windows.Networking.BackgroundTransfer
{
    public enum BackgroundTransferStatus
    {
        Idle,
        Running,
        PausedByApplication,
        Completed,
        Canceled,
        Error
    }

    public enum BackgroundTransferCostPolicy
    {
        Default,
        UnrestrictedOnly,
        Always
    }

    public struct BackgroundDownloadProgress
    {
        public ulong BytesReceived;
        public ulong TotalBytesToReceive;
        public BackgroundTransferStatus Status;
    }

    public sealed class BackgroundTransferGroup
    {
        private BackgroundTransferGroup(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }

        public static BackgroundTransferGroup CreateGroup(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A transfer group needs a name.", "name");
            }

            return new BackgroundTransferGroup(name);
        }
    }

    public sealed class BackgroundDownloader
    {
        /// <summary>
        /// Only downloads started in this process are listed here, and none outlive it. On the
        /// platform, background downloads keep running after the app exits and can be found again
        /// through GetCurrentDownloadsForTransferGroupAsync and AttachAsync.
        /// </summary>
        private static readonly List<DownloadOperation> Active = new List<DownloadOperation>();

        public string Method { get; set; }

        public BackgroundTransferGroup TransferGroup { get; set; }

        public DownloadOperation CreateDownload(Uri uri, StorageFile resultFile)
        {
            if (uri == null || resultFile == null)
            {
                throw new ArgumentNullException(uri == null ? "uri" : "resultFile");
            }

            return new DownloadOperation(uri, resultFile, this.TransferGroup, this.Method ?? "GET");
        }

        public static Task<IReadOnlyList<DownloadOperation>> GetCurrentDownloadsForTransferGroupAsync(BackgroundTransferGroup group)
        {
            lock (Active)
            {
                IReadOnlyList<DownloadOperation> list = Active.Where(d => d.TransferGroup != null && group != null && d.TransferGroup.Name == group.Name).ToList();
                return Task.FromResult(list);
            }
        }

        internal static void Track(DownloadOperation operation, bool active)
        {
            lock (Active)
            {
                if (active)
                {
                    Active.Add(operation);
                }
                else
                {
                    Active.Remove(operation);
                }
            }
        }
    }

    public sealed class DownloadOperation
    {
        private readonly Uri requestedUri;
        private readonly StorageFile resultFile;
        private readonly string method;
        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private readonly ManualResetEventSlim unpaused = new ManualResetEventSlim(true);
        private DownloadTransfer transfer;

        internal DownloadOperation(Uri requestedUri, StorageFile resultFile, BackgroundTransferGroup group, string method)
        {
            this.requestedUri = requestedUri;
            this.resultFile = resultFile;
            this.method = method;
            this.TransferGroup = group;
            this.Guid = Guid.NewGuid();
        }

        public Guid Guid { get; private set; }

        /// <summary>
        /// The cost policy is stored but never read here, so a download runs on any network. The
        /// platform holds transfers back according to this policy.
        /// </summary>
        public BackgroundTransferCostPolicy CostPolicy { get; set; }

        public BackgroundTransferGroup TransferGroup { get; private set; }

        public BackgroundDownloadProgress Progress { get; private set; }

        public IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> StartAsync()
        {
            if (this.transfer != null)
            {
                throw new InvalidOperationException("The download has already been started.");
            }

            this.transfer = new DownloadTransfer(this);
            BackgroundDownloader.Track(this, true);
            this.Progress = new BackgroundDownloadProgress { Status = BackgroundTransferStatus.Running };
            Task.Run(() => this.RunAsync());
            return this.transfer;
        }

        public IAsyncOperationWithProgress<DownloadOperation, DownloadOperation> AttachAsync()
        {
            if (this.transfer == null)
            {
                throw new InvalidOperationException("The download has not been started.");
            }

            return this.transfer;
        }

        /// <summary>
        /// The transfer stops after the chunk it is writing and waits until resumed (or cancelled).
        /// </summary>
        public void Pause()
        {
            this.unpaused.Reset();
            this.Progress = new BackgroundDownloadProgress { BytesReceived = this.Progress.BytesReceived, TotalBytesToReceive = this.Progress.TotalBytesToReceive, Status = BackgroundTransferStatus.PausedByApplication };
        }

        public void Resume()
        {
            this.Progress = new BackgroundDownloadProgress { BytesReceived = this.Progress.BytesReceived, TotalBytesToReceive = this.Progress.TotalBytesToReceive, Status = BackgroundTransferStatus.Running };
            this.unpaused.Set();
        }

        internal void Cancel()
        {
            this.cancel.Cancel();
        }

        /// <summary>
        /// An http(s) address as requested: SERVICE_ROOT/host/path when SERVICE_ROOT is set and the
        /// address is not already under it. The WebBrowser stand-in posts through it too.
        /// </summary>
        internal static Uri Route(Uri uri)
        {
            string root = Environment.GetEnvironmentVariable("SERVICE_ROOT");
            if (string.IsNullOrEmpty(root) || (uri.Scheme != "http" && uri.Scheme != "https") || uri.AbsoluteUri.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return uri;
            }

            return new Uri(root.TrimEnd('/') + "/" + uri.Host + uri.PathAndQuery);
        }

        private async Task RunAsync()
        {
            BackgroundTransferStatus status;
            try
            {
                using (var client = new HttpClient())
                using (var request = new HttpRequestMessage(new HttpMethod(this.method), Route(this.requestedUri)))
                using (var response = await client.SendAsync(request, HttpCompletionOption.ResponseHeadersRead, this.cancel.Token))
                {
                    response.EnsureSuccessStatusCode();
                    ulong total = (ulong)(response.Content.Headers.ContentLength ?? 0);
                    using (var input = await response.Content.ReadAsStreamAsync())
                    using (var output = new FileStream(this.resultFile.Path, FileMode.Create, FileAccess.Write))
                    {
                        var buffer = new byte[81920];
                        ulong received = 0;
                        int read;
                        while ((read = await input.ReadAsync(buffer, 0, buffer.Length, this.cancel.Token)) > 0)
                        {
                            await output.WriteAsync(buffer, 0, read, this.cancel.Token);
                            received += (ulong)read;
                            this.Progress = new BackgroundDownloadProgress { BytesReceived = received, TotalBytesToReceive = total, Status = this.unpaused.IsSet ? BackgroundTransferStatus.Running : BackgroundTransferStatus.PausedByApplication };
                            this.transfer.ReportProgress();
                            this.unpaused.Wait(this.cancel.Token);
                        }

                        this.Progress = new BackgroundDownloadProgress { BytesReceived = received, TotalBytesToReceive = total == 0 ? received : total, Status = BackgroundTransferStatus.Completed };
                    }
                }

                status = BackgroundTransferStatus.Completed;
            }
            catch (OperationCanceledException)
            {
                status = BackgroundTransferStatus.Canceled;
            }
            catch (Exception)
            {
                status = BackgroundTransferStatus.Error;
            }

            if (status != BackgroundTransferStatus.Completed)
            {
                this.Progress = new BackgroundDownloadProgress { BytesReceived = this.Progress.BytesReceived, TotalBytesToReceive = this.Progress.TotalBytesToReceive, Status = status };
            }

            BackgroundDownloader.Track(this, false);
            // A failed download still finishes as Completed here, and ErrorCode stays null. On the
            // platform the operation ends with status Error and awaiting it throws; here the
            // failure shows only in the download's Progress.Status.
            this.transfer.Finish(status == BackgroundTransferStatus.Canceled ? AsyncStatus.Canceled : AsyncStatus.Completed);
        }

        /// <summary>
        /// The running transfer as the caller sees it: progress and completion handlers and the
        /// operation as its result. An error still completes, with the operation's status Error.
        /// </summary>
        private sealed class DownloadTransfer : IAsyncOperationWithProgress<DownloadOperation, DownloadOperation>
        {
            private static int lastId;
            private readonly DownloadOperation operation;
            private readonly uint id = (uint)Interlocked.Increment(ref lastId);
            private AsyncOperationWithProgressCompletedHandler<DownloadOperation, DownloadOperation> completed;
            private AsyncStatus? finished;

            public DownloadTransfer(DownloadOperation operation)
            {
                this.operation = operation;
            }

            public AsyncOperationProgressHandler<DownloadOperation, DownloadOperation> Progress { get; set; }

            public Exception ErrorCode
            {
                get { return null; }
            }

            public uint Id
            {
                get { return this.id; }
            }

            public AsyncStatus Status
            {
                get { return this.finished ?? AsyncStatus.Started; }
            }

            public AsyncOperationWithProgressCompletedHandler<DownloadOperation, DownloadOperation> Completed
            {
                get
                {
                    return this.completed;
                }

                set
                {
                    // Assigning Completed again replaces the handler here. WinRT operations accept
                    // Completed only once and throw on a second assignment.
                    this.completed = value;
                    if (this.finished.HasValue && value != null)
                    {
                        value(this, this.finished.Value);
                    }
                }
            }

            public DownloadOperation GetResults()
            {
                return this.operation;
            }

            public void Cancel()
            {
                this.operation.Cancel();
            }

            public void Close()
            {
            }

            internal void ReportProgress()
            {
                var handler = this.Progress;
                if (handler != null)
                {
                    handler(this, this.operation);
                }
            }

            internal void Finish(AsyncStatus status)
            {
                this.finished = status;
                var handler = this.completed;
                if (handler != null)
                {
                    handler(this, status);
                }
            }
        }
    }
}
