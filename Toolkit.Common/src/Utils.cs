namespace Toolkit.Common
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Utility class providing common utility methods.
    /// </summary>
    public static class Utils
    {
        private const string ComponentName = "Utils";
        private const int MaxTasksToRunConurrently = 2;

        /// <summary>
        /// Gets a value indicating whether any of the given flag bits are set.
        /// </summary>
        /// <param name="flags">The flags value to inspect</param>
        /// <param name="flagToCheck">The flag bits to look for</param>
        /// <returns>true: when flag is set; false otherwise</returns>
        public static bool IsFlagSet(uint flags, uint flagToCheck)
        {
            return ((flags & flagToCheck) != 0);
        }

        /// <summary>
        /// Run the given tasks in small batches.
        /// </summary>
        /// <param name="tasks">
        /// List of delegates that take no param and produce a task
        /// </param>
        /// <returns>
        /// Collection of tasks that completed successfully
        /// </returns>
        /// <exception cref="System.ArgumentNullException">
        /// If tasks is null.
        /// </exception>
        /// <remarks>
        /// If run unbatched about 15-20 calls to get tile data over https were failing.
        /// </remarks>
        public static async Task<ICollection<Task>> RunBatchedTasksAsync(IList<Func<Task>> tasks)
        {
            if (tasks == null)
            {
                throw new ArgumentNullException("tasks");
            }

            var completedTasks = new Collection<Task>();
            var batch = new Collection<Task>();
            int currentTaskInvokeIdx = 0;
            // At most two tasks run at once. A slot is freed by any task that finishes; only tasks
            // that ran to completion are kept as results.
            while (batch.Count < MaxTasksToRunConurrently && currentTaskInvokeIdx < tasks.Count)
            {
                // Fills only the free slots. For example, with 5 delegates and an empty batch this
                // is min(2, 5) = 2; after one finishes, it is min(1, 3) = 1.
                var maxTasksToRun = Math.Min(MaxTasksToRunConurrently - batch.Count, tasks.Count - currentTaskInvokeIdx);
                for (int taskNum = 0; taskNum < maxTasksToRun; taskNum++)
                {
                    var task = tasks[currentTaskInvokeIdx++].Invoke();
                    batch.Add(task);
                }

                // WhenAny does not throw for a faulted task, so the status check below decides
                // what counts as done.
                await Task.WhenAny(batch);
                var newCompleteTasks = new List<Task>();
                foreach (var task in batch)
                {
                    if (task.IsCompleted)
                    {
                        if (task.Status == TaskStatus.RanToCompletion)
                        {
                            completedTasks.Add(task);
                        }

                        newCompleteTasks.Add(task);
                    }
                }

                // Removal is kept out of the loop above because changing a collection while a
                // foreach runs over it throws.
                foreach (var task in newCompleteTasks)
                {
                    batch.Remove(task);
                }
            }

            // WhenAll rethrows if any leftover task faulted or was cancelled, so that exception is
            // caught and only the leftover tasks that succeeded are kept.
            if (batch.Count > 0)
            {
                // For uncompleted tasks waiting for them to complete and deal with results, if any.
                // Not flagging exceptions here. Exceptions are already being
                // logged at the source.
                try
                {
                    await Task.WhenAll(batch);
                }
                catch (Exception)
                {
                }

                foreach (var task in batch)
                {
                    if (task.Status == TaskStatus.RanToCompletion)
                    {
                        completedTasks.Add(task);
                    }
                }
            }

            return completedTasks;  
        }

        /// <summary>
        /// Blocking synchronous wait for asynchronous tasks.
        /// </summary>
        /// <param name="taskFactory">
        /// The over-simplistic non-parameterized task that will be run on a thread pool thread.
        /// </param>
        /// <remarks>
        /// Blocking synchronous wait for asynchronous tasks. Right off the bat this is bad programming
        /// model; however, if you are at a point where you have to wait and 100% certain that the async
        /// code being waited on will not run on the UI thread, waiting is the only solution. I have seen
        /// this code work many times when the asynchronous deadlock issue is encountered.
        /// 
        /// Lesson learned don't start mixing asynchronous and synchronous code.
        /// </remarks>
        public static void RunAsBlocking(Func<Task> taskFactory)
        {
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                Func<Task> f = async delegate
                {
                    try
                    {
                        await taskFactory();
                    }
                    finally
                    {
                        // The event is set only after the awaited task finishes, so the caller stays
                        // blocked until then.
                        done.Set();
                    }
                };

                // Task.Run starts the delegate on a pool thread, so its awaits do not resume on
                // the blocked caller's synchronization context.
                var runTask = Task.Run(f);
                done.WaitOne();
                runTask.GetAwaiter().GetResult();
            }
        }
    }
}
