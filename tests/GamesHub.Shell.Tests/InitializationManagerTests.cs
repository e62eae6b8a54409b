namespace GamesHub.Shell.Tests
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GamesHubNative;
    using Xunit;

    public class InitializationManagerTests
    {
        [Fact]
        public async Task InitializeSystemsCompletesSettingsStoreAndGameServicesInOrderOnceAPageHasLoaded()
        {
            await Phone.RegisterServices();
            InitializationManager initialization = Phone.Initialization;
            var order = new List<string>();
            initialization.SettingsReady.ContinueWith(t => { lock (order) order.Add("settings"); }, TaskContinuationOptions.ExecuteSynchronously);
            initialization.ZMktReady.ContinueWith(t => { lock (order) order.Add("zmkt"); }, TaskContinuationOptions.ExecuteSynchronously);
            initialization.GameFoundationReady.ContinueWith(t => { lock (order) order.Add("gamefoundation"); }, TaskContinuationOptions.ExecuteSynchronously);

            await Phone.OnUI(() => initialization.InitializeSystems());
            await Task.Delay(300);
            Assert.False(initialization.SettingsReady.IsCompleted);

            await Phone.OnUI(() => Phone.Shell.RootFrame.Navigate(Phone.FirstPage));
            await Phone.Within(initialization.GameFoundationReady);

            Assert.Equal(new[] { "settings", "zmkt", "gamefoundation" }, order);
            Assert.Equal(1481443286u, WindowsPhoneInterop.GameFoundationTitleId);
            Assert.True(WindowsPhoneInterop.IsSignedInWithGameFoundation);
        }
    }
}
