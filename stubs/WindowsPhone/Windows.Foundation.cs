// Stands in for the Windows Phone platform's Windows.Foundation async types (IAsyncAction,
// IAsyncOperation and their progress forms) over .NET tasks, with AsTask and await support
// (System.WindowsRuntimeSystemExtensions) and AsyncInfo.Run.
namespace Windows.Foundation
{
    using global::System;
    using global::System.Threading;
    using global::System.Threading.Tasks;

    public enum AsyncStatus
    {
        Started = 0,
        Completed = 1,
        Canceled = 2,
        Error = 3,
    }

    public delegate void AsyncActionCompletedHandler(IAsyncAction asyncInfo, AsyncStatus asyncStatus);

    public delegate void AsyncOperationCompletedHandler<TResult>(IAsyncOperation<TResult> asyncInfo, AsyncStatus asyncStatus);

    public delegate void AsyncOperationWithProgressCompletedHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, AsyncStatus asyncStatus);

    public delegate void AsyncOperationProgressHandler<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> asyncInfo, TProgress progressInfo);

    public interface IAsyncInfo
    {
        Exception ErrorCode { get; }

        uint Id { get; }

        AsyncStatus Status { get; }

        void Cancel();

        void Close();
    }

    public interface IAsyncAction : IAsyncInfo
    {
        AsyncActionCompletedHandler Completed { get; set; }

        void GetResults();
    }

    public interface IAsyncOperation<TResult> : IAsyncInfo
    {
        AsyncOperationCompletedHandler<TResult> Completed { get; set; }

        TResult GetResults();
    }

    public interface IAsyncOperationWithProgress<TResult, TProgress> : IAsyncInfo
    {
        AsyncOperationWithProgressCompletedHandler<TResult, TProgress> Completed { get; set; }

        AsyncOperationProgressHandler<TResult, TProgress> Progress { get; set; }

        TResult GetResults();
    }

    /// <summary>An async operation over a task.</summary>
    internal interface ITaskSource
    {
        Task Task { get; }
    }

    internal class TaskAsyncInfo<TResult, TProgress> : ITaskSource, IAsyncAction, IAsyncOperation<TResult>, IAsyncOperationWithProgress<TResult, TProgress>
    {
        private static int nextId;

        private readonly CancellationTokenSource cancellation;

        private readonly object gate = new object();

        private Delegate completed;

        internal TaskAsyncInfo(Task<TResult> task, CancellationTokenSource cancellation)
        {
            this.Task = task;
            this.cancellation = cancellation;
            this.Id = (uint)Interlocked.Increment(ref nextId);
            task.ContinueWith(_ => this.RaiseCompleted(), TaskScheduler.Default);
        }

        public Task<TResult> Task { get; private set; }

        Task ITaskSource.Task
        {
            get { return this.Task; }
        }

        public Exception ErrorCode
        {
            get { return this.Task.IsFaulted ? this.Task.Exception.InnerException : null; }
        }

        public uint Id { get; private set; }

        public AsyncStatus Status
        {
            get
            {
                if (this.Task.IsCanceled)
                {
                    return AsyncStatus.Canceled;
                }

                if (this.Task.IsFaulted)
                {
                    return AsyncStatus.Error;
                }

                return this.Task.IsCompleted ? AsyncStatus.Completed : AsyncStatus.Started;
            }
        }

        AsyncActionCompletedHandler IAsyncAction.Completed
        {
            get { return this.completed as AsyncActionCompletedHandler; }
            set { this.SetCompleted(value); }
        }

        AsyncOperationCompletedHandler<TResult> IAsyncOperation<TResult>.Completed
        {
            get { return this.completed as AsyncOperationCompletedHandler<TResult>; }
            set { this.SetCompleted(value); }
        }

        AsyncOperationWithProgressCompletedHandler<TResult, TProgress> IAsyncOperationWithProgress<TResult, TProgress>.Completed
        {
            get { return this.completed as AsyncOperationWithProgressCompletedHandler<TResult, TProgress>; }
            set { this.SetCompleted(value); }
        }

        public AsyncOperationProgressHandler<TResult, TProgress> Progress { get; set; }

        public void Cancel()
        {
            // Objects made by AsyncOperation have no token source, so Cancel does nothing and the
            // task runs to its end. A platform operation's Cancel asks the work to stop and can
            // end it as Canceled.
            if (this.cancellation != null)
            {
                this.cancellation.Cancel();
            }
        }

        /// <summary>
        /// Empty body: a closed object still answers Status, GetResults and Completed here, whereas
        /// on the platform Close releases the operation and later calls on it fail.
        /// </summary>
        public void Close()
        {
        }

        void IAsyncAction.GetResults()
        {
            // Blocks until the task ends and rethrows its first exception, like the generic
            // GetResults below; on the platform GetResults is legal only once Status is Completed
            // and fails while the operation is still Started.
            this.Task.GetAwaiter().GetResult();
        }

        public TResult GetResults()
        {
            return this.Task.GetAwaiter().GetResult();
        }

        internal void ReportProgress(TProgress progress)
        {
            AsyncOperationProgressHandler<TResult, TProgress> handler = this.Progress;
            if (handler != null)
            {
                handler(this, progress);
            }
        }

        private void SetCompleted(Delegate handler)
        {
            lock (this.gate)
            {
                if (this.completed != null)
                {
                    throw new InvalidOperationException("Completed can be set only once.");
                }

                this.completed = handler;
            }

            if (this.Task.IsCompleted)
            {
                this.RaiseCompleted();
            }
        }

        private void RaiseCompleted()
        {
            Delegate handler;
            lock (this.gate)
            {
                handler = this.completed;
                this.completed = null;
            }

            if (handler is AsyncActionCompletedHandler)
            {
                ((AsyncActionCompletedHandler)handler)(this, this.Status);
            }
            else if (handler is AsyncOperationCompletedHandler<TResult>)
            {
                ((AsyncOperationCompletedHandler<TResult>)handler)(this, this.Status);
            }
            else if (handler is AsyncOperationWithProgressCompletedHandler<TResult, TProgress>)
            {
                ((AsyncOperationWithProgressCompletedHandler<TResult, TProgress>)handler)(this, this.Status);
            }
        }
    }

    /// <summary>Makes the async types from tasks (what the platform's own methods return).</summary>
    internal static class AsyncOperation
    {
        internal static IAsyncAction FromTask(Task task)
        {
            return new TaskAsyncInfo<bool, int>(ToBool(task), null);
        }

        internal static IAsyncOperation<T> FromTask<T>(Task<T> task)
        {
            return new TaskAsyncInfo<T, int>(task, null);
        }

        internal static IAsyncAction Run(Func<Task> function)
        {
            return FromTask(global::System.Threading.Tasks.Task.Run(function));
        }

        internal static IAsyncOperation<T> Run<T>(Func<Task<T>> function)
        {
            return FromTask(global::System.Threading.Tasks.Task.Run(function));
        }

        private static async Task<bool> ToBool(Task task)
        {
            await task.ConfigureAwait(false);
            return true;
        }
    }
}

namespace System
{
    using global::System.Runtime.CompilerServices;
    using global::System.Threading;
    using global::System.Threading.Tasks;
    using global::Windows.Foundation;

    /// <summary>Stands in for the platform's WindowsRuntimeSystemExtensions: AsTask and await for the async types.</summary>
    public static class WindowsRuntimeSystemExtensions
    {
        public static Task AsTask(this IAsyncAction source)
        {
            return Unwrap(source);
        }

        public static Task AsTask(this IAsyncAction source, CancellationToken cancellationToken)
        {
            cancellationToken.Register(source.Cancel);
            return Unwrap(source);
        }

        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source)
        {
            return Unwrap(source);
        }

        public static Task<TResult> AsTask<TResult>(this IAsyncOperation<TResult> source, CancellationToken cancellationToken)
        {
            cancellationToken.Register(source.Cancel);
            return Unwrap(source);
        }

        public static Task<TResult> AsTask<TResult, TProgress>(this IAsyncOperationWithProgress<TResult, TProgress> source)
        {
            return Unwrap(source);
        }

        public static Task<TResult> AsTask<TResult, TProgress>(this IAsyncOperationWithProgress<TResult, TProgress> source, CancellationToken cancellationToken)
        {
            cancellationToken.Register(source.Cancel);
            return Unwrap(source);
        }

        public static TaskAwaiter GetAwaiter(this IAsyncAction source)
        {
            return AsTask(source).GetAwaiter();
        }

        public static TaskAwaiter<TResult> GetAwaiter<TResult>(this IAsyncOperation<TResult> source)
        {
            return AsTask(source).GetAwaiter();
        }

        public static TaskAwaiter<TResult> GetAwaiter<TResult, TProgress>(this IAsyncOperationWithProgress<TResult, TProgress> source)
        {
            return AsTask(source).GetAwaiter();
        }

        public static IAsyncAction AsAsyncAction(this Task source)
        {
            return AsyncOperation.FromTask(source);
        }

        public static IAsyncOperation<TResult> AsAsyncOperation<TResult>(this Task<TResult> source)
        {
            return AsyncOperation.FromTask(source);
        }

        private static Task Unwrap(IAsyncAction source)
        {
            ITaskSource own = source as ITaskSource;
            if (own != null)
            {
                return own.Task;
            }

            TaskCompletionSource<bool> completion = new TaskCompletionSource<bool>();
            source.Completed = (info, status) => Finish(completion, info, status, () => { info.GetResults(); return true; });
            return completion.Task;
        }

        private static Task<TResult> Unwrap<TResult>(IAsyncOperation<TResult> source)
        {
            ITaskSource own = source as ITaskSource;
            if (own != null)
            {
                return (Task<TResult>)own.Task;
            }

            TaskCompletionSource<TResult> completion = new TaskCompletionSource<TResult>();
            source.Completed = (info, status) => Finish(completion, info, status, info.GetResults);
            return completion.Task;
        }

        private static Task<TResult> Unwrap<TResult, TProgress>(IAsyncOperationWithProgress<TResult, TProgress> source)
        {
            ITaskSource own = source as ITaskSource;
            if (own != null)
            {
                return (Task<TResult>)own.Task;
            }

            TaskCompletionSource<TResult> completion = new TaskCompletionSource<TResult>();
            source.Completed = (info, status) => Finish(completion, info, status, info.GetResults);
            return completion.Task;
        }

        private static void Finish<T>(TaskCompletionSource<T> completion, IAsyncInfo info, AsyncStatus status, Func<T> results)
        {
            if (status == AsyncStatus.Canceled)
            {
                completion.TrySetCanceled();
            }
            else if (status == AsyncStatus.Error)
            {
                completion.TrySetException(info.ErrorCode);
            }
            else
            {
                try
                {
                    completion.TrySetResult(results());
                }
                catch (Exception e)
                {
                    completion.TrySetException(e);
                }
            }
        }
    }
}
