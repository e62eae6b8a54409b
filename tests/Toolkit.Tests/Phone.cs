/*
 * Toolkit.Tests' own part of the shared Phone class, plus the types its tests build pages and
 * shells from. The static constructor gives each test run a new data folder before Phone is first
 * used, and every test in the process then shares it. RegisterServices wires a new thread manager,
 * storage and cache into the container, each factory handing back that single instance. Parallel
 * runs are off because tests share the container, the data folder and Phone's statics.
 */
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TestHost
{
    using System;
    using System.IO;
    using Toolkit;
    using Toolkit.Common;
    using Container = Toolkit.Common.Container;

    /// <summary>
    /// The host's part: a fresh data folder and the app's container wiring of the toolkit services.
    /// </summary>
    internal static partial class Phone
    {
        /// <summary>
        /// Runs once, before the first Phone member is used, so WP_DATA_DIR is set before any
        /// storage is created.
        /// </summary>
        static Phone()
        {
            Environment.SetEnvironmentVariable("WP_DATA_DIR", Path.Combine(Path.GetTempPath(), "ToolkitTests-" + Guid.NewGuid().ToString("N")));
        }

        /// <summary>
        /// Each call creates new instances, so every test class that calls it in its constructor
        /// starts with fresh services.
        /// </summary>
        public static void RegisterServices()
        {
            var threads = new ThreadManager();
            var storage = new IsolatedStorageManager();
            var cache = new CacheManager(new Type[0]);
            Container.Instance.Register<IThreadManager>(() => threads);
            Container.Instance.Register<IIsolatedStorageManager>(() => storage);
            Container.Instance.Register<ICacheManager>(() => cache);
        }
    }
}

namespace Toolkit.Tests
{
    using System;
    using System.Runtime.Serialization;
    using Toolkit.Common;

    /// <summary>
    /// The view model the persistence test saves and restores; only Text is serialized.
    /// </summary>
    [DataContract(Namespace = "")]
    public class NoteViewModel : ViewModelBase
    {
        public NoteViewModel()
            : base(false)
        {
        }

        [DataMember]
        public string Text { get; set; }
    }

    /// <summary>The caller's shell components: none but the dashboard a test gives.</summary>
    internal class Components : IShellComponents
    {
        /// <summary>
        /// No app bar, drawer, busy-navigation, utility bar or splash image: these stay null.
        /// </summary>
        public Func<System.Windows.Controls.UserControl> AppBarFactory => null;

        public Func<System.Windows.Controls.UserControl> DrawerFactory => null;

        public Func<System.Windows.Controls.UserControl> BusyNavigationFactory => null;

        public Func<System.Windows.Controls.UserControl> UtilityBarFactory => null;

        /// <summary>
        /// The only settable members, left unset by the tests shown.
        /// </summary>
        public Func<System.Windows.Controls.UserControl> DashboardFactory { get; set; }

        public bool ShowDashboardOnLaunch { get; set; }

        public Uri SplashScreenImageSource => null;
    }
}
