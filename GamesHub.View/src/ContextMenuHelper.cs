/*
 * Marks a manipulation-delta event as handled while the owning element's context menu is open, so
 * the drag stops there instead of reaching other handlers; NotificationTileHelper attaches and
 * detaches it.
 */
namespace GamesHub.View
{
    using System.Windows;
    using System.Windows.Input;
    using Microsoft.Phone.Controls;

    public static class ContextMenuHelper
    {
        public static void ContextMenuOwner_ManipulationDelta(object owner, ManipulationDeltaEventArgs e)
        {
            if (e != null)
            {
                var dependencyObject = owner as DependencyObject;
                if (dependencyObject != null)
                {
                    var contextMenu = ContextMenuService.GetContextMenu(dependencyObject);
                    if (contextMenu != null)
                    {
                        if (contextMenu.IsOpen)
                        {
                            // Only an open menu sets Handled. A null argument, an owner that is
                            // not a DependencyObject, or an owner with no menu leaves the event
                            // untouched.
                            e.Handled = true;
                        }
                    }
                }
            }
        }
    }
}
