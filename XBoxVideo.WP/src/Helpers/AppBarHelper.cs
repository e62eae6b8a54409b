/*
 * Switches the buttons and menu items of a phone application bar on or off, skipping items listed
 * in exclusion arrays, and ties that switch to the app's internet availability flag.
 * SetOfflineState reads the flag and hands off to DisableAppbar or EnableAppbar, which use the
 * same skip rule: a null exclusion array means every item is touched.
 */
using System.Linq;
using BrataLio.ViewModel;
using Microsoft.Phone.Shell;
using XBoxVideo.ViewModel;

namespace XBoxVideo.WP.Helpers
{
    public class AppBarHelper
    {
        public static void SetOfflineState(ApplicationBar applicationBar, bool enableOnNetworkAvailable = false, ApplicationBarIconButton[] excludeButtons = null, params ApplicationBarMenuItem[] excludeMenus)
        {
            // Offline, the bar is always disabled. Online, it is enabled only if
            // enableOnNetworkAvailable is true, so the default call leaves an online bar as it
            // was.
            if (!MainViewModel.Instance.IsInternetAvailable)
            {
                AppBarHelper.DisableAppbar(applicationBar, excludeButtons, excludeMenus);
            }
            else
            {
                if (enableOnNetworkAvailable)
                {
                    AppBarHelper.EnableAppbar(applicationBar, excludeButtons, excludeMenus);
                }
            }
        }

        public static void DisableAppbar(ApplicationBar applicationBar, ApplicationBarIconButton[] excludeButtons = null, ApplicationBarMenuItem[] excludeMenus = null)
        {
            foreach (ApplicationBarIconButton button in applicationBar.Buttons)
            {
                // A null array skips nothing; otherwise any button contained in it keeps whatever
                // state it has.
                if (excludeButtons == null || !excludeButtons.Contains(button))
                {
                    // The write happens only when the state differs, so a button that is already
                    // disabled is left untouched.
                    if (button.IsEnabled)
                    {
                        button.IsEnabled = false;
                    }
                }
            }
            foreach (ApplicationBarMenuItem menu in applicationBar.MenuItems)
            {
                if (excludeMenus == null || !excludeMenus.Contains(menu))
                {
                    if (menu.IsEnabled)
                    {
                        menu.IsEnabled = false;
                    }
                }
            }
        }

        public static void EnableAppbar(ApplicationBar applicationBar, ApplicationBarIconButton[] excludeButtons = null, ApplicationBarMenuItem[] excludeMenus = null)
        {
            foreach (ApplicationBarIconButton button in applicationBar.Buttons)
            {
                // This mirrors the disable pass with the same exclusion rule, except that only
                // disabled items are switched on.
                if (excludeButtons == null || !excludeButtons.Contains(button))
                {
                    if (!button.IsEnabled)
                    {
                        button.IsEnabled = true;
                    }
                }
            }
            foreach (ApplicationBarMenuItem menu in applicationBar.MenuItems)
            {
                if (excludeMenus == null || !excludeMenus.Contains(menu))
                {
                    if (!menu.IsEnabled)
                    {
                        menu.IsEnabled = true;
                    }
                }
            }
        }
    }
}
