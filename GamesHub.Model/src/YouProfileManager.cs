namespace GamesHub.Model
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Keeps the profiles of other gamers in memory, by gamertag, up to a number of entries (the
    /// least recently used goes first). Callers use it from the UI thread and from worker threads.
    /// </summary>
    public class YouProfileManager
    {
        private readonly int maxSize;
        private readonly TimeSpan lifeTime;
        private readonly Dictionary<string, CacheItem<ProfileEx>> profiles;
        private readonly LinkedList<string> recentlyUsed;

        /// <summary>
        /// Initializes a new instance of the YouProfileManager class.
        /// </summary>
        /// <param name="maxSize">The number of profiles kept.</param>
        /// <param name="lifeTime">The time span after which a profile should be refreshed.</param>
        public YouProfileManager(int maxSize, TimeSpan lifeTime)
        {
            if (maxSize <= 0)
            {
                throw new ArgumentOutOfRangeException("maxSize");
            }

            this.maxSize = maxSize;
            this.lifeTime = lifeTime;
            this.profiles = new Dictionary<string, CacheItem<ProfileEx>>(StringComparer.OrdinalIgnoreCase);
            this.recentlyUsed = new LinkedList<string>();
        }

        /// <summary>
        /// Gets the kept profile of a gamer.
        /// </summary>
        /// <param name="gamertag">The gamertag.</param>
        /// <returns>The profile, or null when none is kept.</returns>
        public ProfileEx GetCurrentData(string gamertag)
        {
            if (string.IsNullOrWhiteSpace(gamertag))
            {
                throw new ArgumentNullException("gamertag");
            }

            lock (this.profiles)
            {
                CacheItem<ProfileEx> item;
                if (!this.profiles.TryGetValue(gamertag, out item))
                {
                    return null;
                }

                this.Touch(gamertag);
                return item.Value;
            }
        }

        /// <summary>
        /// Gets the profile of a gamer from the service when none is kept or it is out of date.
        /// </summary>
        /// <param name="gamertag">The gamertag.</param>
        /// <param name="forceRefresh">Whether to refresh even when the kept profile is fresh.</param>
        /// <param name="errorDetails">Receives the service's error when the request fails.</param>
        /// <returns>True when a profile was loaded; false when no refresh was due or possible.</returns>
        public async Task<bool> RefreshData(string gamertag, bool forceRefresh, ServiceErrorDetails errorDetails = null)
        {
            if (string.IsNullOrWhiteSpace(gamertag))
            {
                throw new ArgumentNullException("gamertag");
            }

            if (!Container.Instance.TokenManager().IsXboxAccountSetUpAndSignedIn)
            {
                return false;
            }

            if (!forceRefresh)
            {
                lock (this.profiles)
                {
                    CacheItem<ProfileEx> item;
                    if (this.profiles.TryGetValue(gamertag, out item) && !item.IsExpired)
                    {
                        return false;
                    }
                }
            }

            string serviceLocale = await GetAccountLocaleOnUIThread();
            if (string.IsNullOrWhiteSpace(serviceLocale))
            {
                return false;
            }

            ProfileEx profile;
            try
            {
                profile = await Task.Run(() => Container.Instance.XboxLiveServiceManager().GetProfile(gamertag, serviceLocale));
            }
            catch (WebException exception)
            {
                ServiceErrorDetails.SetFromException(exception, errorDetails);
                throw new ModelException(GamesHubErrorCode.NoNetwork, "YouProfileManager: Failed to refresh data. Network Error.", exception);
            }

            if (profile == null)
            {
                throw new ModelException("Refreshed data is null");
            }

            lock (this.profiles)
            {
                this.profiles[gamertag] = new CacheItem<ProfileEx>(profile, this.lifeTime);
                this.Touch(gamertag);
                while (this.recentlyUsed.Count > this.maxSize)
                {
                    this.profiles.Remove(this.recentlyUsed.Last.Value);
                    this.recentlyUsed.RemoveLast();
                }
            }

            return true;
        }

        /// <summary>
        /// The account locale is read through the gamer context manager, which runs on the UI
        /// thread; callers of this class may be on a worker thread.
        /// </summary>
        /// <returns>The account locale.</returns>
        private static Task<string> GetAccountLocaleOnUIThread()
        {
            var source = new TaskCompletionSource<string>();
            Container.Instance.ThreadManager().UIThreadPost(
                async () =>
                {
                    try
                    {
                        source.TrySetResult(await GamerContextManager.GetAccountLocale());
                    }
                    catch (Exception exception)
                    {
                        source.TrySetException(exception);
                    }
                });

            return source.Task;
        }

        /// <summary>
        /// Marks a gamertag as the most recently used. The caller holds the lock.
        /// </summary>
        /// <param name="gamertag">The gamertag.</param>
        private void Touch(string gamertag)
        {
            for (LinkedListNode<string> node = this.recentlyUsed.First; node != null; node = node.Next)
            {
                if (string.Equals(node.Value, gamertag, StringComparison.OrdinalIgnoreCase))
                {
                    this.recentlyUsed.Remove(node);
                    break;
                }
            }

            this.recentlyUsed.AddFirst(gamertag);
        }
    }
}
