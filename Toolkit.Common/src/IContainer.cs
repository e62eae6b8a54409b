namespace Toolkit.Common
{
    using System;
    using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Independent IoC container that follows the Unregistration contract for supporting Unregister
    /// and RegistrationScope.
    /// </summary>
    public interface IContainer
    {
        /// <summary>
        /// Determines if container, excluding parent/child containers, can resolve the given type.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "the type parameter IS the parameter")]
        bool CanResolve<T>() where T : class;

        /// <summary>
        ///     Register multiple instance with factory method to be constructed when needed.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "the type parameter IS the parameter")]
        void Register<T>(Func<object> factory) where T : class;

        /// <summary>
        /// Non-generic form of Register&lt;T&gt;, for when the type is only known at runtime. The
        /// factory returns object, so nothing at compile time ties its result to targetType, and
        /// the class constraint of the generic overload does not apply to targetType here. Callers
        /// must make sure the factory produces an instance assignable to targetType, or a later
        /// Resolve of that type may fail.
        /// </summary>
        void Register(Type targetType, Func<object> factory);

        /// <summary>
        /// Remove the registration of one type in this container.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "the type parameter IS the parameter")]
        void UnRegister<T>() where T : class;

        /// <summary>
        ///  Remove the registration of one type in this container.
        /// </summary>
        void UnRegister(Type targetType);

        /// <summary>
        /// Resolve the object to be constructed of given type from this container or its parent or its child if it has been registered. 
        /// If not throws a exception.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "the type parameter IS the parameter")]
        T Resolve<T>() where T : class;

        /// <summary>
        /// Removes all registrations in this container.
        /// </summary>
        void UnregisterAll();
    }
}
