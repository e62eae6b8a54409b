// The tests share Container.Instance and SERVICE_ROOT, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace GamesHub.Model.Tests
{
    using System;
    using System.Threading.Tasks;
    using GamesHub.Contracts;
    using Microsoft.Phone.Shell;
    using Toolkit.Common;

    /// <summary>
    /// Wires the model as the app does (container, the phone's UI thread, model manager service,
    /// service manager, invoker sending to SERVICE_ROOT) over a loopback server; the account comes
    /// from a token manager double. Model calls run on the UI thread with Phone.OnUI (TestHost.cs).
    /// </summary>
    internal sealed class ModelTestHost : IDisposable
    {
        /// <summary>
        /// SERVICE_ROOT is set to the loopback server before anything is registered, so the
        /// invoker's requests go there; signedIn sets the token double's account status.
        /// </summary>
        public ModelTestHost(bool signedIn = true)
        {
            this.Server = new TestServer();
            this.Tokens = new TokenManagerDouble { SignedIn = signedIn };
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, this.Server.Root);

            // Every host answers the context request with an en-US legal locale, so tests need not
            // register it themselves.
            this.Server.Answer("GET", "pdlc.xboxlive.com/pdlc.svc/v1/context", "<GamerContext><LegalLocale>en-US</LegalLocale></GamerContext>");

            IContainer container = Container.Instance;
            // Clears the registrations that an earlier host left on the shared container.
            container.UnregisterAll();
            // Each factory returns this host's single instance, so every resolve within a test
            // sees the same objects.
            container.Register<IThreadManager>(() => this.Threads);
            container.Register<ICacheManager>(() => this.Cache);
            container.Register<ITokenManager>(() => this.Tokens);
            container.Register<INetworkConnectionUtility>(() => this.Network);
            container.Register<INetworkStatusIndicator>(() => this.Indicator);
            container.Register<IServiceInvoker>(() => this.Invoker);
            container.Register<IXboxLiveServiceManager>(() => this.ServiceManager);
            container.Register<IModelManagerService>(() => this.Models);
            // ICurrentGamer resolves to the model service's ProfileManager, the same object whose
            // Gamer.GamerTag a test can set.
            container.Register<ICurrentGamer>(() => this.Models.ProfileManager);
        }

        public TestServer Server { get; }

        /// <summary>
        /// Auto-property initializers run before the constructor body, so these instances already
        /// exist when the factories are registered.
        /// </summary>
        public Toolkit.ThreadManager Threads { get; } = new Toolkit.ThreadManager();

        public TokenManagerDouble Tokens { get; }

        public StubCacheManager Cache { get; } = new StubCacheManager();

        public NetworkDouble Network { get; } = new NetworkDouble();

        public IndicatorDouble Indicator { get; } = new IndicatorDouble();

        public ServiceInvoker Invoker { get; } = new ServiceInvoker();

        public XboxLiveServiceManager ServiceManager { get; } = new XboxLiveServiceManager();

        public ModelManagerService Models { get; } = new ModelManagerService();

        /// <summary>
        /// Undoes the constructor's shared settings, SERVICE_ROOT and the container registrations,
        /// then disposes the server.
        /// </summary>
        public void Dispose()
        {
            Environment.SetEnvironmentVariable(ServiceInvoker.ServiceRootVariable, null);
            Container.Instance.UnregisterAll();
            this.Server.Dispose();
        }

        internal sealed class TokenManagerDouble : ITokenManager
        {
            public bool SignedIn { get; set; }

            /// <summary>
            /// Active when SignedIn is set, otherwise SignedOut; the property stays settable after
            /// construction.
            /// </summary>
            public XboxAccountStatus AccountStatus => this.SignedIn ? XboxAccountStatus.Active : XboxAccountStatus.SignedOut;

            public bool IsXboxAccountSetUpAndSignedIn => this.AccountStatus == XboxAccountStatus.AccountInGoodStanding;

            public void Initialize()
            {
            }

            public void Refresh()
            {
            }

            /// <summary>
            /// Completes at once with "token-" followed by the token type.
            /// </summary>
            public Task<string> GetToken(TokenType tokenType) => Task.FromResult("token-" + tokenType);

            /// <summary>
            /// Always completes with a null ticket.
            /// </summary>
            public Task<string> GetMsaTicket(bool retypeCredentials = false) => Task.FromResult<string>(null);
        }

        internal sealed class NetworkDouble : INetworkConnectionUtility
        {
            public event EventHandler<NetworkChangedEventArgs> NetworkStateChanged;

            /// <summary>
            /// Always connected, and WaitForNetwork completes with true at once whatever the
            /// timeout.
            /// </summary>
            public bool IsConnected => true;

            public Task<bool> WaitForNetwork(int timeoutInMilliseconds) => Task.FromResult(true);

            public void OpenNetworkConnectionSetting()
            {
            }
        }

        internal sealed class IndicatorDouble : INetworkStatusIndicator
        {
            /// <summary>
            /// No indicator is exposed, and the count and visibility calls below do nothing.
            /// </summary>
            public ProgressIndicator ProgressIndicator => null;

            public void IncrementNetworkActivityCount()
            {
            }

            public void DecrementNetworkActivityCount()
            {
            }

            public void UpdateVisibility(bool canIndicatorBeVisible)
            {
            }
        }
    }
}
