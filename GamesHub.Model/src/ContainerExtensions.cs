namespace GamesHub.Model
{
    using System.Diagnostics.CodeAnalysis;
    using GamesHub.Contracts;
    using Toolkit.Common;

    /// <summary>
    /// Extension methods for the container to resolve services.
    /// </summary>
    public static class ContainerExtensions
    {
        /// <summary>Resolves the ICurrentGamer.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ICurrentGamer.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ICurrentGamer CurrentGamer(this IContainer container)
        {
            // Each extension only forwards to Resolve, so the container's registration decides
            // whether a shared or new instance comes back.
            return container.Resolve<ICurrentGamer>();
        }

        /// <summary>Resolves the IModelManagerService.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IModelManagerService.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IModelManagerService ModelManagerService(this IContainer container)
        {
            // Code that uses the model layer reaches all cache managers through this one service.
            return container.Resolve<IModelManagerService>();
        }

        /// <summary>Resolves the IXboxLiveServiceManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IXboxLiveServiceManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IXboxLiveServiceManager XboxLiveServiceManager(this IContainer container)
        {
            // The achievement manager uses this service to fetch data when its cache is refreshed.
            return container.Resolve<IXboxLiveServiceManager>();
        }

        /// <summary>Resolves the IServiceInvoker.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IServiceInvoker.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IServiceInvoker ServiceInvoker(this IContainer container)
        {
            // A null container throws a NullReferenceException here, because the argument is never
            // checked.
            return container.Resolve<IServiceInvoker>();
        }

        /// <summary>Resolves the ISettingsServiceManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ISettingsServiceManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ISettingsServiceManager SettingsServiceManager(this IContainer container)
        {
            // The caller gets whatever instance is registered for ISettingsServiceManager; nothing
            // is created here.
            return container.Resolve<ISettingsServiceManager>();
        }
    }
}
