namespace Toolkit.Common
{
    using System;

    /// <summary>
    /// Indirection interface to reference images and resources in other assemblies during runtime without the use of TypeForwarders.
    /// Returns the correct path for image sources or icons that need to reference a library while still using TypeForwarders
    /// (utilizes reflection).
    /// </summary>
    public interface IResourceUtilility
    {
        /// <summary>
        ///  Resolves an image source from the target assembly.
        /// </summary>
        /// <param name="assembyNamespace">Namespace of the assembly.</param>
        /// <param name="pathToResource">Path within the assembly to the resource.</param>
        /// <returns>Resource path.</returns>
        string ResolveImageSource(string assembyNamespace, string pathToResource);

        /// <summary>
        /// Resolves an image source from the target assembly.
        /// </summary>
        /// <param name="assembyNamespace">Namespace of the assembly.</param>
        /// <param name="pathToResource">Path within the assembly to the resource.</param>
        /// <returns>Resource path.</returns>
        Uri ResolveImageSourceUri(string assembyNamespace, string pathToResource);
    }
}
