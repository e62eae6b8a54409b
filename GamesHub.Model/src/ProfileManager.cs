/*
 * Holds the signed-in gamer's profile, loading it from cache at startup and from the service on
 * refresh. Every result is applied to one XboxLiveGamer on the UI thread. IsGamerLoaded lets
 * callers wait for a first profile: it returns initialLoadTask's task until UpdateGamer sets
 * gamerLoadedTask.
 */
using System;
using System.Threading.Tasks;
using GamesHub.Contracts;
using Toolkit.Common;

namespace GamesHub.Model
{
    public class ProfileManager : ModelManagerBase<ProfileEx>, ICurrentGamer
    {
        const string ComponentName = "ProfileManager";
        XboxLiveGamer gamer;
        TaskCompletionSource<bool> initialLoadTask;
        Task<bool> gamerLoadedTask;

        public XboxLiveGamer Gamer { get { return gamer; } }
        /// <summary>
        /// Before any profile is applied, this is initialLoadTask's task. That task completes false
        /// if the cache held no profile, and stays pending if the cache read threw. After a profile
        /// is applied, it is an already-completed true task.
        /// </summary>
        public Task<bool> IsGamerLoaded
        {
            get
            {
                if (gamerLoadedTask == null)
                {
                    return initialLoadTask.Task;
                }

                return gamerLoadedTask;
            }
        }

        public ProfileManager(string cachePath, TimeSpan lifeTime)
            : base(cachePath, lifeTime)
        {
            gamer = new XboxLiveGamer();
            initialLoadTask = new TaskCompletionSource<bool>();
        }

        public void Initialize()
        {
            Container.Instance.ThreadManager().UIThreadPost(async () =>
            {
                try
                {
                    ProfileEx result = await this.GetCurrentData();
                    // A network refresh may already have applied a fresher profile, so the cached
                    // one is used only when none has been.
                    if (this.gamerLoadedTask == null)
                    {
                        this.UpdateGamer(result);
                    }

                    if (!this.initialLoadTask.Task.IsCompleted)
                    {
                        // Completes with false when the cache gave no profile, so waiters are
                        // released even before any network refresh.
                        this.initialLoadTask.TrySetResult(this.gamerLoadedTask != null);
                    }
                }
                catch (Exception)
                {
                    // No-op, using cache failed, network refresh will happen and it will update gamer.
                }
            });
        }

        public Task<bool> RefreshGamer(bool forceRefresh = false)
        {
            return RefreshData(forceRefresh);
        }

        protected override async Task<ProfileEx> RefreshDataInternal(string serviceLocale)
        {
            var serviceManager = Container.Instance.XboxLiveServiceManager();

            var profile = await serviceManager.GetMyProfile(serviceLocale);

            // The profile is returned at once while the gamer update runs later on the UI thread,
            // since UpdateGamer asserts that thread.
            Container.Instance.ThreadManager().UIThreadPost(() =>
                {
                    // Because other thread may have already updated the Gamer to a fresher value
                    // so we call UpdateGamer instead of directly setting ProfileEx/Gamertag/GamerPic
                    this.UpdateGamer(profile);
                });

            return profile;
        }

        private void UpdateGamer(ProfileEx profile)
        {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            // A null profile changes nothing and leaves any waiters as they are.
            if (profile != null)
            {
                this.gamer.UpdateProfile(profile);
                if (this.gamerLoadedTask == null)
                {
                    this.gamerLoadedTask = Task.FromResult(true);
                }

                if (!this.initialLoadTask.Task.IsCompleted)
                {
                    this.initialLoadTask.TrySetResult(true);
                }
            }
        }
    }
}
