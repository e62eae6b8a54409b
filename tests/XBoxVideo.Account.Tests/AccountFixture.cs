[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace XBoxVideo.Account.Tests
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using ServiceStandIn;
    using XBoxVideo.ViewModel;
    using Xunit;

    /// <summary>
    /// Starts the stand-in server in-process, points the app at it (SERVICE_ROOT) over a fresh
    /// phone data folder, and makes the app's MainViewModel once, as the app does at launch.
    /// </summary>
    public sealed class AccountFixture
    {
        public AccountFixture()
        {
            Environment.SetEnvironmentVariable("SERVICE_ROOT", StandInServer.Start(0));
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "XBoxVideoAccountTests_" + Guid.NewGuid().ToString("N")));
            if (MainViewModel.Instance == null)
            {
                new MainViewModel();
            }

            MainViewModel.Instance.IsInternetAvailable = true;
        }

        public static MainViewModel Main
        {
            get { return MainViewModel.Instance; }
        }

        /// <summary>Waits (up to 15 s) until the condition holds.</summary>
        public static void WaitFor(Func<bool> condition, string what)
        {
            var clock = Stopwatch.StartNew();
            while (!condition())
            {
                Assert.True(clock.Elapsed < TimeSpan.FromSeconds(15), "Timed out waiting for " + what);
                Thread.Sleep(50);
            }
        }

        /// <summary>Signs the configured account in through the app's sign-in helper.</summary>
        public static void SignIn()
        {
            if (!Main.IsAuthenticated)
            {
                Main.AuthenticationHelper.LoginAndGetTicket();
                WaitFor(() => Main.IsAuthenticated && !Main.IsSigningIn, "sign-in");
            }
        }
    }
}
