using System;
using System.Net;
using System.Threading.Tasks;
using GamesHub.Contracts;
using Toolkit.Common;

namespace GamesHub.Model
{
    /// <summary>
    /// This is a base class for all model managers. This class provides a strong foundation for access all client side data
    /// via a RESTful database or local file storage. These model manager objects should be accessed via the model manager service.
    /// </summary>
    public abstract class ModelManagerBase<T>
        where T : class
    {
        /// <summary>
        /// This will be true if data being published can be localized based on account locale
        /// </summary>
        protected bool UseServiceLocale { get; set; }

        /// <summary>
        /// This property determains if a XboxLive account is required to refresh/retrieve data from a RESTful resource.
        /// </summary>
        protected bool RefreshRequiresAccount { get; set; }

        private const string ComponentName = "ModelManagerBase";
        private TaskCompletionSource<T> refreshTaskCompletionSource;
        private TaskCompletionSource<T> getDataTaskCompletionSource;

        protected abstract Task<T> RefreshDataInternal(string serviceLocale);

        private T currentData;
        private readonly string localCachePath;
        private readonly TimeSpan lifeTime;
        private DateTimeOffset lastRefreshDateTime;

        /// <summary>
        /// Constructs a ModelBaseManager using the specified local cache path and lifetime when checking the refresh.
        /// </summary>
        /// <param name="localCachePath">
        /// The value used to establish where the data should be stored locally.
        /// </param>
        /// <param name="lifeTime">
        /// The amount of time that must pass since the data has been updated before refreshing it should be considered.
        /// </param>
        protected ModelManagerBase(string localCachePath, TimeSpan lifeTime)
        {
            if (localCachePath == null)
            {
                throw new ArgumentNullException("localCachePath");
            }

            this.localCachePath = localCachePath;
            this.lifeTime = lifeTime;

            this.UseServiceLocale = true;
            this.RefreshRequiresAccount = true;

            this.lastRefreshDateTime = DateTimeOffset.MinValue;
        }

        /// <summary>
        /// This method gets the instance of the model, asynchronously or synchronously. If necessary, it will
        /// first get the data from the local cache. This method can be used to gather the currently stored data
        /// so that it can be displayed immediately.
        /// </summary>
        /// <returns>
        /// The model instance on completion.
        /// </returns>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate", Justification = "Need to return a task")]
        public async Task<T> GetCurrentData()
        {

            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            // First, if we already have the data, then return it
            if (this.currentData != null)
            {
                return this.currentData;
            }

            // If the getDataTaskCompletionSource property is set, we shouldn't continue,
            // so we wait for the task for the current call to GetDataTaskCompletionSource and
            // we return the data it returns
            if (this.getDataTaskCompletionSource != null)
            {
                // While a cache load is in flight, later callers share its task instead of
                // starting a second file read; the source is cleared on the UI thread once the
                // load finishes.
                return await this.getDataTaskCompletionSource.Task;
            }

            // Otherwise, we need to load data from the file, so...
            // We Create a TaskCompletionSource stroed in the getDataTaskCompletionSource member
            this.getDataTaskCompletionSource = new TaskCompletionSource<T>();

            // We get the associated Task and we save it so we can return it when the file read is done
            Task<T> getDataTask = this.getDataTaskCompletionSource.Task;

            // We start a task on a background thread that will read from the file and will:
            // - In case of success, complete the task stored in getDataTaskCompletionSource with the loaded data
            // - In case of failure complete the task stored in getDataTaskCompletionSource with an exception
            // When all this is done, the getDataTaskCompletionSource is set to null.
            await Task.Run(this.LoadLocalData);

            // Now we return the task previously gotten, which is completed at this time
            return await getDataTask;
        }

        /// <summary>
        /// Invalidates showing the current model to set it to a state such that refreshing the data would be required.
        /// </summary>
        public void Invalidate()
        {
            this.lastRefreshDateTime = DateTimeOffset.MinValue;
        }

        /// <summary>
        /// Refreshes the model asynchronously.
        /// </summary>
        /// <returns>
        /// A Task with value true if the refresh was performed.
        /// </returns>
        public async Task<bool> RefreshData(bool forceRefresh = false)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();

            if (this.RefreshRequiresAccount)
            {
                if (!Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
                {
                    return false;
                }
            }

            // Check if we need to refresh
            if (!forceRefresh && !this.ShouldRefreshData())
            {
                return false;
            }

            // A refresh is already running, so this call waits for it and reports its outcome
            // rather than starting a parallel one.
            if (this.refreshTaskCompletionSource != null)
            {
                var newData = await this.refreshTaskCompletionSource.Task;
                // A failed shared refresh faults its task, so this await rethrows the
                // ModelException instead of returning false.
                return (newData != null);
            }

            var serviceLocale = (string)null;

            if (this.UseServiceLocale)
            {
                serviceLocale = await GamerContextManager.GetAccountLocale();

                // Fetching the locale awaits and yields the UI thread, so another caller may have
                // started a refresh meanwhile; checking again keeps only one refresh running.
                if (this.refreshTaskCompletionSource != null)
                {
                    var newData = await this.refreshTaskCompletionSource.Task;
                    return (newData != null);
                }

                // Without a usable locale, a manager that publishes localized data does not
                // refresh at all and reports that nothing was done.
                if (string.IsNullOrWhiteSpace(serviceLocale))
                {
                    return false;
                }
            }

            // The source is created on the UI thread right after the last check, with no await in
            // between, so overlapping callers on that thread always see it.
            this.refreshTaskCompletionSource = new TaskCompletionSource<T>();

            Task<T> refreshTask = this.refreshTaskCompletionSource.Task;

            await Task.Run(
                async () =>
                {
                    try
                    {
                        T newData = await this.RefreshDataInternal(serviceLocale);
                        if (newData == null)
                        {
                            // A null result from the service counts as a failure, so currentData
                            // and the cache file keep their previous contents.
                            this.refreshTaskCompletionSource.TrySetException(new ModelException("Refreshed data is null"));
                            return;
                        }

                        this.currentData = this.SanitizeData(newData);

                        // Store the date of the last refresh
                        this.lastRefreshDateTime = DateTimeOffset.UtcNow;

                        // Save the refreshed data in the local file
                        await this.SaveData();

                        // We're done, let's complete the task
                        // It is completed on the UI thread, after what RefreshDataInternal posted there (the
                        // profile's UpdateGamer), so a caller that finds the refresh done, even without
                        // yielding, also finds that work done.
                        Container.Instance.ThreadManager().UIThreadPost(
                            () =>
                            {
                                this.refreshTaskCompletionSource.TrySetResult(this.currentData);
                            });
                    }
                    catch (WebException exception)
                    {
                        this.refreshTaskCompletionSource.TrySetException(
                            new ModelException(GamesHubErrorCode.NoNetwork, "ModelManagerBase: Failed to refresh data. Network Error.", exception));
                    }
                    catch (Exception exception)
                    {
                        if (exception is ModelException)
                        {
                            this.refreshTaskCompletionSource.TrySetException(exception);
                        }
                        else
                        {
                            this.refreshTaskCompletionSource.TrySetException(
                            new ModelException("ModelManagerBase: Failed to refresh data", exception));
                        }
                    }
                    finally
                    {
                        // Clearing happens on the UI thread, where every reader of this field
                        // runs, so it does not race with the checks above it.
                        Container.Instance.ThreadManager().UIThreadPost(
                            () =>
                            {
                                // We return now the task for the rest of the code that might 
                                // be waiting for the refresh operation
                                this.refreshTaskCompletionSource = null;
                            });
                    }
                });

            // The refresh task only ends in a result or in an exception, and the result is never
            // null, so this either returns true or throws.
            T data = await refreshTask;
            return data != null;
        }

        /// <summary>
        /// Sanitize the data being passed in. Implement to add more advanced behavior.
        /// </summary>
        /// <param name="data">Data to be sanitized.</param>
        /// <returns>Santized data.</returns>
        protected virtual T SanitizeData(T data)
        {
            return data;
        }

        /// <summary>
        /// Verifies whether the last refresh timestamp has expired based on lifetime specified.
        /// Overload this method to have your own logic to determine when the refresh should happen.
        /// </summary>
        /// <returns>
        /// True to refresh or false to not.
        /// </returns>
        protected virtual bool ShouldRefreshData()
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            // lastRefreshDateTime starts at MinValue and is reset by Invalidate, so the difference
            // is then huge and a refresh is always due. For example, with a 1 hour lifetime, data
            // refreshed 61 minutes ago is stale.
            return (DateTimeOffset.UtcNow - this.lastRefreshDateTime) > this.lifeTime;
        }

        protected virtual Task SaveData()
        {
            return Container.Instance.CacheManager().Save(this.localCachePath, this.currentData);
        }

        /// <summary>
        /// This methods loads the data from a local cached file.
        /// This must be called on a worker thread because it does file IO.
        /// </summary>
        private async Task LoadLocalData()
        {
            try
            {
                T data = default(T);

                bool exists = await Container.Instance.CacheManager().ExistInCache(this.localCachePath);
                if (exists)
                {
                    data = await Container.Instance.CacheManager().Load<T>(this.localCachePath);
                }

                // A missing or empty cache file leaves currentData unchanged, so callers can
                // receive null and then need a refresh.
                if (data != null)
                {
                    // Post process the data;
                    this.currentData = this.SanitizeData(data);
                }

                // Time to set the task result, but we must clear the event in the UI thread.
                this.getDataTaskCompletionSource.TrySetResult(this.currentData);
            }
            catch (Exception exception)
            {
                // Every load failure, including a failed existence check, is wrapped with
                // FileReadError so callers can tell it apart from refresh errors.
                this.getDataTaskCompletionSource.TrySetException(
                    new ModelException(GamesHubErrorCode.FileReadError, "Failed to load from file", exception));
            }
            finally
            {
                // Now, we need to clear the event in the Main thread
                Container.Instance.ThreadManager().UIThreadPost(
                    () =>
                    {
                        this.getDataTaskCompletionSource = null;
                    });
            }
        }
    }
}
