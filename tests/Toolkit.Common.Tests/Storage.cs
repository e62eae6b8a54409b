using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Toolkit.Common.Tests
{
    using System;
    using System.IO;
    using Xunit;

    /// <summary>
    /// Points the stand-in's data folder at a fresh directory and registers the real storage in the
    /// application's container, as the app's bootstrapper does.
    /// </summary>
    internal static class Storage
    {
        static Storage()
        {
            Root = Path.Combine(Path.GetTempPath(), "ToolkitCommonTests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Root);
        }

        public static string Root { get; private set; }

        public static void Register()
        {
            var storage = new Toolkit.IsolatedStorageManager();
            Container.Instance.Register<IIsolatedStorageManager>(() => storage);
        }
    }
}
