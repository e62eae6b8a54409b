/*
 * Shows that the Container keeps a factory per type and Resolve calls it on each request, so
 * sharing depends on the factory alone: returning one string gives the same object, while a new
 * array each time gives distinct ones. Resolving a type after UnRegister or UnregisterAll throws
 * InvalidOperationException.
 */
namespace Toolkit.Common.Tests
{
    using System;
    using Xunit;

    public class ContainerTests
    {
        [Fact]
        public void FactoryDecidesSharingAndUnknownTypesThrow()
        {
            Container.Instance.Register<IComparable>(() => "shared");
            Container.Instance.Register(typeof(ICloneable), () => new int[1]);

            Assert.True(Container.Instance.CanResolve<IComparable>());
            Assert.Same(Container.Instance.Resolve<IComparable>(), Container.Instance.Resolve<IComparable>());
            Assert.NotSame(Container.Instance.Resolve<ICloneable>(), Container.Instance.Resolve<ICloneable>());

            Container.Instance.UnRegister<IComparable>();
            Assert.False(Container.Instance.CanResolve<IComparable>());
            Assert.Throws<InvalidOperationException>(() => Container.Instance.Resolve<IComparable>());

            Container.Instance.UnregisterAll();
            Assert.Throws<InvalidOperationException>(() => Container.Instance.Resolve<ICloneable>());
        }
    }
}
