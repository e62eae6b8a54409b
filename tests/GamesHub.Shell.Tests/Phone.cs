using Xunit;

// The tests share Container.Instance, the phone's statics and the stand-ins' settings.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestHost
{
    using System;
    using System.Threading.Tasks;
    using Microsoft.Xna.Framework.GamerServices;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The host's part: a fresh data folder, the app's container wiring of the shell services over
    /// the real toolkit and model classes, and the first page.
    /// </summary>
    internal static partial class Phone
    {
        /// <summary>
        /// Registers the services as the app's start-up does, and the shell with its frame; the
        /// first page is not loaded yet.
        /// </summary>
        public static async Task RegisterServices(string signInState = "SignedIn")
        {
            Environment.SetEnvironmentVariable(SignInState, signInState);
            Guide.Answer = null;
            IContainer container = Container.Instance;
            container.UnregisterAll();
            await RegisterShell(container);
        }

        /// <summary>
        /// Registers the services, starts the systems as App does on launch, loads the first page
        /// and waits until the sign-in with the game services has ended.
        /// </summary>
        public static async Task Start(string signInState = "SignedIn")
        {
            await RegisterServices(signInState);
            await OnUI(() =>
            {
                Initialization.InitializeSystems();
                Shell.RootFrame.Navigate(FirstPage);
            });
            await Within(Initialization.GameFoundationReady);
        }

        public static void SetSignInState(string state)
        {
            Environment.SetEnvironmentVariable(SignInState, state);
        }
    }
}
