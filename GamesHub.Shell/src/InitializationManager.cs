/*
 * Runs app startup as one background sequence after the shell page has loaded: settings, then
 * ZMkt, then GameFoundation initialization and sign-in. A public readiness task is completed after
 * each stage so other code can await just the part it needs. Exceptions inside each stage are
 * caught and discarded, so a failed stage still lets later stages run and its readiness task
 * complete. The network activity count is raised for the whole sequence, and a settings refresh is
 * posted to the UI thread at the end.
 */
using System;
namespace GamesHub.Shell {
    using GamesHub.Contracts;
    using System.Threading.Tasks;
    using Toolkit.Common;
    using GamesHub.Model;
    using System.Runtime.InteropServices.WindowsRuntime;
    using GamesHubNative;
    using Toolkit;

public class InitializationManager : IInitializationManager {
        const string ComponentName = "InitializationManager";
        const uint TitleId = 1481443286;
        /// <summary>
        /// Upper bound on waiting for sign-in, 30000 ms (30 seconds); after that the sign-in step
        /// returns even if authentication is unfinished.
        /// </summary>
        const int SignInTimeOutMS = 30000;

        /// <summary>
        /// These sources are only ever given a null result here, never faulted or cancelled.
        /// </summary>
        TaskCompletionSource<object> zmktTaskSource;
        TaskCompletionSource<object> settingsTaskSource;
        TaskCompletionSource<object> gameFoundationTaskSource;
        /// <summary>
        /// Each lock serializes one native call, so startup and a concurrent ReAuthenticate cannot
        /// run the same step at once.
        /// </summary>
        AsyncLock zmktInitLock;
        AsyncLock gameFoundationInitLock;
        AsyncLock gameFoundationAuthLock;

        public InitializationManager() {
            this.zmktTaskSource = new TaskCompletionSource<object>();
            this.settingsTaskSource = new TaskCompletionSource<object>();
            this.gameFoundationTaskSource = new TaskCompletionSource<object>();
            this.zmktInitLock = new AsyncLock();
            this.gameFoundationInitLock = new AsyncLock();
            this.gameFoundationAuthLock = new AsyncLock();
        }

        public Task ZMktReady {
            get {
                return zmktTaskSource.Task;
            }
        }

        public Task SettingsReady {
            get {
                return settingsTaskSource.Task;
            }
        }

        public Task GameFoundationReady {
            get {
                return gameFoundationTaskSource.Task;
            }
        }

        public void InitializeSystems() {
            // The method returns immediately; callers observe progress only through the readiness
            // tasks.
            Task.Run(async () => {
                Container.Instance.NetworkStatusIndicator().IncrementNetworkActivityCount();

                await Container.Instance.Shell().HasPageLoaded;

                await InitializeSettings();
                // Settings readiness is signalled before ZMkt starts, so settings consumers need
                // not wait for the native steps.
                this.settingsTaskSource.TrySetResult(null);

                await InitializeZMkt();
                this.zmktTaskSource.TrySetResult(null);

                await InitializeGameFoundation();

                // GameFoundationReady completes only after sign-in has finished or timed out.
                await SignInWithGameFoundation();
                this.gameFoundationTaskSource.TrySetResult(null);

                Container.Instance.NetworkStatusIndicator().DecrementNetworkActivityCount();

                // RefreshSettings asserts it runs on the UI thread, so it must be posted there.
                Container.Instance.ThreadManager().UIThreadPost(() => RefreshSettings());
            });
        }

        public Task ReAuthenticate() {
            // Before startup finishes, the pending startup sign-in is returned instead of starting
            // a second one.
            if (!this.GameFoundationReady.IsCompleted) {
                return this.GameFoundationReady;
            }

            return this.SignInWithGameFoundation();
        }

        static Task InitializeSettings() {
            TaskCompletionSource<object> taskSource = new TaskCompletionSource<object>();
            // The returned task is completed from the UI thread after initialization ends, whether
            // or not it threw.
            Container.Instance.ThreadManager().UIThreadPost(async () => {
                try {
                    await Container.Instance.ModelManagerService().SettingsManager.InitializeSettings();
                } catch (Exception) { }

                taskSource.TrySetResult(null);
            });

            return taskSource.Task;
        }

        static async void RefreshSettings() {
            Container.Instance.ThreadManager().UIThread.AssertIsCurrentThread();
            try {
                await Container.Instance.ModelManagerService().SettingsManager.RefreshSettings();
            } catch (Exception) { }
        }

        async Task InitializeZMkt() {
            try {
                using (await this.zmktInitLock.LockAsync()) {
                    WindowsPhoneInterop.InitializeZMkt();
                }
            } catch (Exception) {
            }
        }

        async Task InitializeGameFoundation() {
            try {
                using (await this.gameFoundationInitLock.LockAsync()) {
                    WindowsPhoneInterop.InitializeGameFoundation(TitleId);
                }
            } catch (Exception) {
            }
        }

        async Task SignInWithGameFoundation() {
            try {
                using (await this.gameFoundationAuthLock.LockAsync()) {
                    Task authTask = WindowsPhoneInterop.SignInWithGameFoundation().AsTask();
                    Task timeoutTask = Task.Delay(SignInTimeOutMS);
                    // WhenAny does not rethrow a failed sign-in, and a timed-out sign-in is not
                    // cancelled; the lock is released either way.
                    await Task.WhenAny(authTask, timeoutTask);
                }
            } catch (Exception) {
            }
        }
    }
}
