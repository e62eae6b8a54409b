namespace Toolkit.Common
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    /// <summary>
    /// The application's IoC container: a map from a registered type to the factory that builds it.
    /// The factory decides whether one instance is shared (it returns the same object each call)
    /// or a new one is built for every Resolve.
    /// </summary>
    public class Container : IContainer
    {
        /// <summary>
        /// The one container of the application.
        /// </summary>
        private static readonly IContainer instance = new Container();

        /// <summary>
        /// Factories by registered type; guarded by itself.
        /// </summary>
        private readonly Dictionary<Type, Func<object>> factories = new Dictionary<Type, Func<object>>();

        /// <summary>
        /// Initializes a new instance of the Container class.
        /// </summary>
        private Container()
        {
        }

        /// <summary>
        /// Gets the container of the application.
        /// </summary>
        public static IContainer Instance
        {
            get
            {
                return instance;
            }
        }

        /// <summary>
        /// Determines if this container can resolve the given type.
        /// </summary>
        /// <typeparam name="T">The type to look up.</typeparam>
        /// <returns>True if the type is registered.</returns>
        public bool CanResolve<T>() where T : class
        {
            lock (this.factories)
            {
                return this.factories.ContainsKey(typeof(T));
            }
        }

        /// <summary>
        /// Registers the factory that builds the given type; a later registration of the same type
        /// replaces it.
        /// </summary>
        /// <typeparam name="T">The type to register.</typeparam>
        /// <param name="factory">The factory building an instance of T.</param>
        public void Register<T>(Func<object> factory) where T : class
        {
            this.Register(typeof(T), factory);
        }

        /// <summary>
        /// Registers the factory that builds the given type; a later registration of the same type
        /// replaces it.
        /// </summary>
        /// <param name="targetType">The type to register.</param>
        /// <param name="factory">The factory building an instance of targetType.</param>
        public void Register(Type targetType, Func<object> factory)
        {
            lock (this.factories)
            {
                this.factories[targetType] = factory;
            }
        }

        /// <summary>
        /// Removes the registration of one type.
        /// </summary>
        /// <typeparam name="T">The type to remove.</typeparam>
        public void UnRegister<T>() where T : class
        {
            this.UnRegister(typeof(T));
        }

        /// <summary>
        /// Removes the registration of one type.
        /// </summary>
        /// <param name="targetType">The type to remove.</param>
        public void UnRegister(Type targetType)
        {
            lock (this.factories)
            {
                this.factories.Remove(targetType);
            }
        }

        /// <summary>
        /// Builds the registered type through its factory.
        /// </summary>
        /// <typeparam name="T">The type to resolve.</typeparam>
        /// <returns>What the factory returns.</returns>
        /// <exception cref="InvalidOperationException">The type is not registered.</exception>
        public T Resolve<T>() where T : class
        {
            Func<object> factory;
            lock (this.factories)
            {
                if (!this.factories.TryGetValue(typeof(T), out factory))
                {
                    throw new InvalidOperationException(
                        string.Format(CultureInfo.InvariantCulture, "The type {0} is not registered in the container.", typeof(T).FullName));
                }
            }

            // The factory runs outside the lock, so it may resolve other types itself.
            return (T)factory();
        }

        /// <summary>
        /// Removes all registrations.
        /// </summary>
        public void UnregisterAll()
        {
            lock (this.factories)
            {
                this.factories.Clear();
            }
        }
    }
}
