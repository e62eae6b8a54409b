namespace Toolkit
{
    using System;
    using System.Windows.Controls;

    /// <summary>
    /// The parts the shell frame is built from.
    /// </summary>
    public interface IShellComponents
    {
        /// <summary>
        /// Gets the factory of the application bar, or null for none.
        /// </summary>
        Func<UserControl> AppBarFactory { get; }

        /// <summary>
        /// Gets the factory of the side drawer, or null for none.
        /// </summary>
        Func<UserControl> DrawerFactory { get; }

        /// <summary>
        /// Gets the factory of the control shown while a navigation is busy, or null for none.
        /// </summary>
        Func<UserControl> BusyNavigationFactory { get; }

        /// <summary>
        /// Gets the factory of the utility bar, or null for none.
        /// </summary>
        Func<UserControl> UtilityBarFactory { get; }

        /// <summary>
        /// Gets the factory of the dashboard content, or null for none.
        /// </summary>
        Func<UserControl> DashboardFactory { get; }

        /// <summary>
        /// Gets a value indicating whether the dashboard is opened at launch.
        /// </summary>
        bool ShowDashboardOnLaunch { get; }
    }
}
