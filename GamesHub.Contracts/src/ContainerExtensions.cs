namespace GamesHub.Contracts
{
    using System.Diagnostics.CodeAnalysis;
    using Toolkit.Common;

    /// <summary>
    /// Extension methods for the container to resolve the app's services.
    /// </summary>
    public static class ContainerExtensions
    {
        /// <summary>Resolves the ITokenManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ITokenManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ITokenManager TokenManager(this IContainer container)
        {
            return container.Resolve<ITokenManager>();
        }

        /// <summary>Resolves the IMessageBoxManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IMessageBoxManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IMessageBoxManager MessageBoxManager(this IContainer container)
        {
            return container.Resolve<IMessageBoxManager>();
        }

        /// <summary>Resolves the ILauncher.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ILauncher.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ILauncher Launcher(this IContainer container)
        {
            return container.Resolve<ILauncher>();
        }

        /// <summary>Resolves the IConductor.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IConductor.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IConductor Conductor(this IContainer container)
        {
            return container.Resolve<IConductor>();
        }

        /// <summary>Resolves the IInitializationManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IInitializationManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IInitializationManager InitializationManager(this IContainer container)
        {
            return container.Resolve<IInitializationManager>();
        }

        /// <summary>Resolves the IAccountStatusManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IAccountStatusManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IAccountStatusManager AccountStatusManager(this IContainer container)
        {
            return container.Resolve<IAccountStatusManager>();
        }

        /// <summary>Resolves the IUiInterruptService.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IUiInterruptService.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IUiInterruptService UIInterruptService(this IContainer container)
        {
            return container.Resolve<IUiInterruptService>();
        }

        /// <summary>Resolves the ILocalizationService.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ILocalizationService.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ILocalizationService LocalizationService(this IContainer container)
        {
            return container.Resolve<ILocalizationService>();
        }

        /// <summary>Resolves the INetworkStatusIndicator.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the INetworkStatusIndicator.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static INetworkStatusIndicator NetworkStatusIndicator(this IContainer container)
        {
            return container.Resolve<INetworkStatusIndicator>();
        }

        /// <summary>Resolves the IAppInfo.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IAppInfo.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IAppInfo AppInfo(this IContainer container)
        {
            return container.Resolve<IAppInfo>();
        }

        /// <summary>Resolves the IGamesHubXCEProvider.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IGamesHubXCEProvider.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IGamesHubXCEProvider GamesHubXCEProvider(this IContainer container)
        {
            return container.Resolve<IGamesHubXCEProvider>();
        }
    }
}
