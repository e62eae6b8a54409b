/*
 * Keeps a per-key in-memory cache of values, optionally persisted as one file at localCachePath,
 * and refreshes entries through a fetch that a subclass supplies. The first GetCurrentData call
 * loads that file, and any later caller that arrives while the load is still pending waits on the
 * same completion source before reading memory. RefreshData runs on the UI thread and shares one
 * pending refresh per key through a dictionary of completion sources. It does the fetch, sanitize,
 * merge and save on a background task. The result or failure is posted back to the UI thread,
 * which completes the waiting task and removes the key's entry. The cache dictionary is guarded by
 * an async lock, while the completion-source dictionary is only touched on the UI thread.
 */
namespace GamesHub.Model
{
    using Contracts;
    using GamesHub.Contracts;
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Toolkit.Common;

    /// <summary>
    /// Subclasses must implement RefreshDataInternal and may override sanitizing, merging, the
    /// refresh check and saving.
    /// </summary>
    public abstract class ListModelManagerBase<TKey, TValue>
        where TValue : class
    {
        //
        // Fields
        // 
        private const string ComponentName = "ListModelManagerBase";
        /// <summary>
        /// Holds at most one pending refresh per key; entries are added in RefreshData and removed
        /// only by the two TrySet helpers when they run on the UI thread.
        /// </summary>
        private Dictionary<TKey, TaskCompletionSource<bool>> refreshTaskCompletionSourceDict;
        /// <summary>
        /// Created by the first GetCurrentData call and completed once the disk load ends, whether
        /// it succeeds or throws; it is never reset, so the file loads at most once per instance.
        /// </summary>
        private TaskCompletionSource<TValue> getDataTaskCompletionSource;
        private string localCachePath;
        private TimeSpan lifeTime;
        /// <summary>
        /// Read by UI-thread callers and written by background refresh and load, so every access
        /// shown goes through Lock.
        /// </summary>
        private CacheItemDictionary<TKey, TValue> currentData;
        private bool cacheToDisk;
        private AsyncLock asyncLock;

        // 
        // Constructors
        //
        protected ListModelManagerBase(string localCachePath, TimeSpan lifeTime, bool cacheToDisk = true)
        {
            if (localCachePath == null)
            {
                throw new ArgumentNullException("localCachePath");
            }

            this.localCachePath = localCachePath;
            this.lifeTime = lifeTime;
            this.cacheToDisk = cacheToDisk;
            this.UseServiceLocale = true;
            this.refreshTaskCompletionSourceDict = new Dictionary<TKey, TaskCompletionSource<bool>>();
            this.currentData = new CacheItemDictionary<TKey, TValue>();
        }

        //
        // Properties
        //

        // Indicates whether refresh should include the service locale in the request. 
        protected bool UseServiceLocale { get; set; }

        /// <summary>
        /// Creates the async lock on first use under a monitor on this, so concurrent first callers
        /// share one instance.
        /// </summary>
        private AsyncLock Lock
        {
            get
            {
                lock (this)
                {
                    if (this.asyncLock == null)
                    {
                        this.asyncLock = new AsyncLock();
                    }
                }

                return this.asyncLock;
            }
        }

        //
        // Methods
        //
        public async Task<TValue> GetCurrentData(TKey key)
        {
            // The null check and creation of getDataTaskCompletionSource below rely on
            // UI-thread-only callers, so two callers can never both see null.
            Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThread.AssertIsCurrentThread();

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            if (this.getDataTaskCompletionSource == null)
            {
                this.getDataTaskCompletionSource = new TaskCompletionSource<TValue>();

                try
                {
                    await this.LoadFileIntoCache();
                }
                finally
                {
                    // The result value is unused; completing the source only releases waiters at
                    // the else branch once loading has ended.
                    this.getDataTaskCompletionSource.TrySetResult(default(TValue));
                }
            }
            else
            {
                await this.getDataTaskCompletionSource.Task;
            }

            // Expiry is not checked here, so an expired entry is still returned; null comes back
            // only when the key is absent.
            TValue existingData = await this.RetrieveDataFromMemory(key);
            return existingData;
        }

        // If the refresh params is null, the default one from RefreshDataInternal will be used.
        // if the merge params is null, the data will just be overwriten instead of merged with existing ones. 
        public async Task<bool> RefreshData(TKey key, bool forceRefresh = false, ISanitizeParams sanitizationParams = null, IRefreshParams refreshParams = null, IMergeParams mergeParams = null)
        {
            Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThread.AssertIsCurrentThread();

            if (key == null)
            {
                throw new ArgumentNullException("key");
            }

            // With no signed-in account the call returns false and leaves the cache untouched.
            if (!GamesHub.Contracts.ContainerExtensions.TokenManager(Container.Instance).IsXboxAccountSetUpAndSignedIn)
            {
                return false;
            }

            if (!forceRefresh)
            {
                // By default a refresh happens only when the key is missing or its entry has
                // expired.
                bool shouldRefresh = await this.ShouldRefreshData(key);

                if (!shouldRefresh)
                {
                    return false;
                }
            }

            TaskCompletionSource<bool> taskSource = null;

            // Check if the refresh task has already created. If not, create a new task. If yes, just wait for the task.
            if (this.refreshTaskCompletionSourceDict.TryGetValue(key, out taskSource))
            {
                return await taskSource.Task;
            }

            // In case the locale is needed for network call and an earlier refresh operation is still ongoing, attach to it instead of issuing a new network call. 
            string serviceLocale = null;

            if (this.UseServiceLocale)
            {
                serviceLocale = await GamerContextManager.GetAccountLocale();

                // Awaiting the locale yields the UI thread, so another RefreshData for this key
                // may have registered a source meanwhile; checking again avoids a duplicate fetch
                // and a duplicate-key exception at Add.
                if (this.refreshTaskCompletionSourceDict.TryGetValue(key, out taskSource))
                {
                    return await taskSource.Task; ;
                }

                // A blank locale, when one is required, returns false before any source is
                // registered.
                if (string.IsNullOrWhiteSpace(serviceLocale))
                {
                    return false;
                }
            }

            taskSource = new TaskCompletionSource<bool>();
            this.refreshTaskCompletionSourceDict.Add(key, taskSource);

            // The task is kept here because the completion helpers remove the key from the
            // dictionary when they finish.
            Task<bool> refreshTask = taskSource.Task;

            // Awaiting Task.Run only waits for the background work; the outcome arrives through
            // the UI-thread post, which the await at the end then observes.
            await Task.Run(async () =>
            {
                Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThread.AssertIsNotCurrentThread();

                try
                {
                    TValue refreshedData = await this.RefreshDataInternal(key, serviceLocale, refreshParams);

                    // A null fetch result fails all waiting callers with a ModelException instead
                    // of caching null.
                    if (refreshedData == null)
                    {
                        this.TrySetRefreshExceptionAndResetSource(key, new ModelException("Refreshed data is null"));
                        return;
                    }

                    refreshedData = this.SanitizeDataInternal(refreshedData, sanitizationParams);

                    TValue mergedData = await this.MergeDataInternal(refreshedData, key, mergeParams);

                    // Expiry is measured from this moment using the lifetime passed to the
                    // constructor.
                    CacheItem<TValue> cachedItem = new CacheItem<TValue>(mergedData, this.lifeTime);

                    // Saving under the lock writes a consistent snapshot of the whole dictionary.
                    using (await this.Lock.LockAsync())
                    {
                        this.currentData.CacheDictionary[key] = cachedItem;
                        await this.SaveData();
                    }

                    this.TrySetRefreshResultAndResetSource(key, true);
                }
                catch (System.Net.WebException webException)
                {
                    // Callers of RefreshData only ever see ModelException; a WebException maps to
                    // NoNetwork and anything else to Unknown.
                    this.TrySetRefreshExceptionAndResetSource(key, new ModelException(GamesHubErrorCode.NoNetwork, "ModelManagerBase: Failed to refresh data. Network Error. Key " + key, webException));
                }
                catch (Exception refreshException)
                {
                    this.TrySetRefreshExceptionAndResetSource(key, new ModelException(GamesHubErrorCode.Unknown, "ModelManagerBase: Failed to refresh data. Key " + key, refreshException));
                }
            });

            return await refreshTask;
        }

        protected abstract Task<TValue> RefreshDataInternal(TKey key, string serviceLocale, IRefreshParams refreshParams);

        /// <summary>
        /// Applied both to freshly fetched data and to entries loaded from disk, with null params
        /// in the disk case.
        /// </summary>
        protected virtual TValue SanitizeDataInternal(TValue data, ISanitizeParams sanitizeParams = null)
        {
            return data;
        }

        protected virtual async Task<bool> ShouldRefreshData(TKey key)
        {
            using (await this.Lock.LockAsync())
            {
                if (this.currentData.CacheDictionary.ContainsKey(key))
                {
                    // A cached entry is refreshed only once it reports expired.
                    return this.currentData.CacheDictionary[key].IsExpired;
                }

                return true;
            }
        }

        // In case specific implementations do not want to support merge.
        protected virtual TValue MergeData(TValue data, TValue existingData, IMergeParams mergeParams)
        {
            return data;
        }

        protected virtual Task SaveData()
        {
            if (this.cacheToDisk)
            {
                // The entire dictionary is written, not just the key that changed.
                return Toolkit.Common.ContainerExtensions.CacheManager(Container.Instance).Save(this.localCachePath, this.currentData);
            }

            // Returns an already completed task when disk caching is off, so callers can await
            // uniformly.
            return Task.FromResult<object>(null);
        }

        private async Task LoadFileIntoCache()
        {
            if (this.cacheToDisk)
            {
                // Deserialize may be slow.
                await Task.Run(async () =>
                {
                    Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThread.AssertIsNotCurrentThread();

                    // Any failure checking or reading the file is swallowed, leaving the cache as
                    // it was before the load.
                    try
                    {
                        bool existsInCache = await Toolkit.Common.ContainerExtensions.CacheManager(Container.Instance).ExistInCache(this.localCachePath);
                        if (!existsInCache)
                        {
                            return;
                        }

                        CacheItemDictionary<TKey, TValue> data = await Toolkit.Common.ContainerExtensions.CacheManager(Container.Instance).Load<CacheItemDictionary<TKey, TValue>>(this.localCachePath);
                        if (data == null || data.CacheDictionary == null)
                        {
                            return;
                        }

                        using (await this.Lock.LockAsync())
                        {
                            foreach (var item in data.CacheDictionary)
                            {
                                // Null items are skipped, and keys already in memory, for example
                                // from a refresh that reached the lock first, keep their in-memory
                                // value over the disk one.
                                if (item.Value != null && !this.currentData.CacheDictionary.ContainsKey(item.Key))
                                {
                                    item.Value.Value = this.SanitizeDataInternal(item.Value.Value);
                                    this.currentData.CacheDictionary.Add(item.Key, item.Value);
                                }
                            }
                        }
                    }
                    catch (Exception)
                    {
                    }
                });
            }
        }

        private void TrySetRefreshExceptionAndResetSource<E>(TKey key, E exception) where E : Exception
        {
            // Posted to the UI thread because the completion-source dictionary is only touched
            // there; TrySetException tolerates a source that is already completed.
            Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThreadPost(() =>
            {
                TaskCompletionSource<bool> completionSource;
                if (this.refreshTaskCompletionSourceDict.TryGetValue(key, out completionSource))
                {
                    completionSource.TrySetException(exception);
                    this.refreshTaskCompletionSourceDict.Remove(key);
                }

                completionSource = null;
            });
        }

        private void TrySetRefreshResultAndResetSource(TKey key, bool result)
        {
            Toolkit.Common.ContainerExtensions.ThreadManager(Container.Instance).UIThreadPost(() =>
            {
                TaskCompletionSource<bool> completionSource;
                if (this.refreshTaskCompletionSourceDict.TryGetValue(key, out completionSource))
                {
                    completionSource.TrySetResult(result);
                    this.refreshTaskCompletionSourceDict.Remove(key);
                }

                completionSource = null;
            });
        }

        /// <summary>
        /// Merging happens only when mergeParams is non-null and ShouldMerge is true; otherwise the
        /// new data replaces the stored value. The existing value is read under its own lock, which
        /// is released before the write, so a change between the read and the write is overwritten.
        /// </summary>
        private async Task<TValue> MergeDataInternal(TValue data, TKey key, IMergeParams mergeParams)
        {
            if (mergeParams != null)
            {
                if (mergeParams.ShouldMerge)
                {
                    var existingData = await this.RetrieveDataFromMemory(key);
                    data = this.MergeData(data, existingData, mergeParams);
                }
            }

            return data;
        }

        /// <summary>
        /// Returns the stored value regardless of expiry, or null when the key has no entry.
        /// </summary>
        private async Task<TValue> RetrieveDataFromMemory(TKey key)
        {
            using (await this.Lock.LockAsync())
            {
                CacheItem<TValue> value;
                if (this.currentData.CacheDictionary.TryGetValue(key, out value))
                {
                    return value.Value;
                }

                return null;
            }
        }
    }
}
