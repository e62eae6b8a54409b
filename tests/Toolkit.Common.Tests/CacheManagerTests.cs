/*
 * Exercises CacheManager on the real disk storage that Storage.Register wires into the container.
 * One test round-trips a stack through a file under the data folder. The other shows that a
 * ViewModelLocator holding a view model saves only when the CacheManager knows that view model's
 * type.
 */
namespace Toolkit.Common.Tests
{
    using System;
    using System.IO;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using Xunit;

    [DataContract(Namespace = "")]
    public class SampleViewModel : ViewModelBase
    {
        public SampleViewModel()
            : base(false)
        {
        }

        [DataMember]
        public string Title { get; set; }
    }

    public class CacheManagerTests
    {
        /// <summary>
        /// Runs before each test; the first use of Storage also points WP_DATA_DIR at a fresh temp
        /// folder.
        /// </summary>
        public CacheManagerTests()
        {
            Storage.Register();
        }

        [Fact]
        public async Task SaveLoadExistsDeleteOnDisk()
        {
            var cache = new CacheManager(new Type[0]);
            var stack = new XmlSerializableStack<Guid>();
            Guid bottom = Guid.NewGuid(), top = Guid.NewGuid();
            stack.Push(bottom);
            stack.Push(top);

            // The backslash in the key becomes a subfolder, ModelManager/Stack.xml under
            // LocalFolder, as the File.Exists check confirms.
            await cache.Save("ModelManager\\Stack.xml", stack);

            Assert.True(await cache.ExistInCache("ModelManager\\Stack.xml"));
            Assert.True(File.Exists(Path.Combine(WindowsPhone.DataFolder.LocalFolder, "ModelManager", "Stack.xml")));
            var loaded = await cache.Load<XmlSerializableStack<Guid>>("ModelManager\\Stack.xml");
            // Popping top first, then bottom, shows the order survives the save and load.
            Assert.Equal(top, loaded.Pop());
            Assert.Equal(bottom, loaded.Pop());

            await cache.Delete("ModelManager\\Stack.xml");
            Assert.False(await cache.ExistInCache("ModelManager\\Stack.xml"));
            // Loading a key that is no longer stored gives null rather than throwing.
            Assert.Null(await cache.Load<XmlSerializableStack<Guid>>("ModelManager\\Stack.xml"));
        }

        [Fact]
        public async Task ViewModelsInTheLocatorNeedKnownTypes()
        {
            var locator = new ViewModelLocator();
            locator.AddOrSet("page", new SampleViewModel { Title = "Friends" });

            var unknowing = new CacheManager(new Type[0]);
            await unknowing.Save("Locator", locator);
            // Save does not throw on the unknown type; it simply leaves nothing stored.
            Assert.False(await unknowing.ExistInCache("Locator"));

            var knowing = new CacheManager(new Type[0]);
            knowing.AddKnownType(typeof(SampleViewModel));
            await knowing.Save("Locator", locator);
            var restored = await knowing.Load<ViewModelLocator>("Locator");
            Assert.Equal("Friends", ((SampleViewModel)restored.Locate("page")).Title);
            // The restored view model comes back inactive.
            Assert.False(((SampleViewModel)restored.Locate("page")).IsActive);

            // SafeLoad without the known type gives null, and the next line shows it also removes
            // the unreadable entry.
            Assert.Null(await unknowing.SafeLoad<ViewModelLocator>("Locator"));
            Assert.False(await knowing.ExistInCache("Locator"));
        }
    }
}
