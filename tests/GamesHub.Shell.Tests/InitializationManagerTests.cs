/*
 * Checks that InitializationManager holds start-up until a page has loaded. After Launching alone,
 * SettingsReady is still incomplete. Once the main page is navigated to, the settings, store and
 * game-service tasks complete in that order, and WindowsPhoneInterop then reports the game-service
 * title id and a signed-in state.
 */
namespace GamesHub.Shell.Tests
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using GamesHubNative;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;
    using Xunit;

    public class InitializationManagerTests
    {
        [Fact]
        public async Task InitializeSystemsCompletesSettingsStoreAndGameServicesInOrderOnceAPageHasLoaded()
        {
            await Phone.Install();
            var initialization = (InitializationManager)Container.Instance.InitializationManager();
            var order = new List<string>();
            // ExecuteSynchronously runs each continuation as its task completes, so the list
            // records completion order; the lock covers continuations on different threads.
            initialization.SettingsReady.ContinueWith(t => { lock (order) order.Add("settings"); }, TaskContinuationOptions.ExecuteSynchronously);
            initialization.ZMktReady.ContinueWith(t => { lock (order) order.Add("zmkt"); }, TaskContinuationOptions.ExecuteSynchronously);
            initialization.GameFoundationReady.ContinueWith(t => { lock (order) order.Add("gamefoundation"); }, TaskContinuationOptions.ExecuteSynchronously);

            PhoneApplicationService.Current.RaiseLaunching();
            // Gives any start-up work that does not wait for a page time to run, before checking
            // that settings are not yet ready.
            await Task.Delay(300);
            Assert.False(initialization.SettingsReady.IsCompleted);

            await Phone.OnUI(() => App.RootFrame.Navigate(PageUri.Main));
            // Waits for GameFoundationReady, the last task in the expected order.
            await Phone.Within(initialization.GameFoundationReady);

            Assert.Equal(new[] { "settings", "zmkt", "gamefoundation" }, order);
            Assert.Equal(1481443286u, WindowsPhoneInterop.GameFoundationTitleId);
            Assert.True(WindowsPhoneInterop.IsSignedInWithGameFoundation);
        }
    }
}
