/*
 * Gives the shell no custom parts: every factory and the splash image are null, and the dashboard
 * is not shown on launch.
 */
using System;
using System.Windows.Controls;
using Toolkit;

namespace GamesHub.Shell
{
    public class ShellComponents : IShellComponents
    {
        public Func<UserControl> AppBarFactory
        {
            get
            {
                return null;
            }
        }

        public Func<UserControl> DrawerFactory
        {
            get
            {
                return null;
            }
        }

        public Func<UserControl> BusyNavigationFactory
        {
            get
            {
                return null;
            }
        }

        public Func<UserControl> UtilityBarFactory
        {
            get
            {
                return null;
            }
        }

        public Func<UserControl> DashboardFactory
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Fixed to false, so the dashboard, whose factory is null anyway, is never opened at
        /// launch.
        /// </summary>
        public bool ShowDashboardOnLaunch
        {
            get
            {
                return false;
            }
        }
        
        public Uri SplashScreenImageSource
        {
            get
            {
                return null;
            }
        }
    }
}
