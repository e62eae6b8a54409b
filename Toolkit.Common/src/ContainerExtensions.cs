namespace Toolkit.Common
{
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Extension methods for the container to resolve the toolkit services.
    /// </summary>
    public static class ContainerExtensions
    {
        /// <summary>Resolves the IThreadManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IThreadManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IThreadManager ThreadManager(this IContainer container)
        {
            return container.Resolve<IThreadManager>();
        }

        /// <summary>Resolves the IIsolatedStorageManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IIsolatedStorageManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IIsolatedStorageManager IsolatedStorageManager(this IContainer container)
        {
            return container.Resolve<IIsolatedStorageManager>();
        }

        /// <summary>Resolves the ICacheManager.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the ICacheManager.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static ICacheManager CacheManager(this IContainer container)
        {
            return container.Resolve<ICacheManager>();
        }

        /// <summary>Resolves the IShell.</summary>
        /// <param name="container">The container.</param>
        /// <returns>Returns an instance of the IShell.</returns>
        [SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "these are extension methods, container will never be null")]
        public static IShell Shell(this IContainer container)
        {
            return container.Resolve<IShell>();
        }

        /// <summary>Gets the application's container from any object.</summary>
        /// <param name="source">The object asking.</param>
        /// <returns>Returns the application's container.</returns>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "source", Justification = "extension method")]
        public static IContainer Container(this object source)
        {
            return Toolkit.Common.Container.Instance;
        }
    }
}
