/*
 * Builds a context menu for an element from the auxiliary commands its DataContext exposes, and
 * removes it again. Each command becomes a menu item bound to the command's Description and
 * Command properties. Tile animation in a named group is frozen while the menu is open.
 * AttachContextMenu and ReleaseContextMenu work as a pair: Release undoes the manipulation, Opened
 * and Closed subscriptions that Attach made.
 */
namespace GamesHub.View
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using GamesHub.ViewModel;
    using Microsoft.Phone.Controls;

    public static class NotificationTileHelper
    {
        private const string ComponentName = "NotificationTileHelper";

        private const string DescriptionPropertyName = "Description";
        private const string CommandPropertyName = "Command";

        /// <summary>
        /// Does nothing unless the DataContext implements IAuxiliaryCommandsContainer and has at
        /// least one command.
        /// </summary>
        public static void AttachContextMenu(FrameworkElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            var commandContainer = element.DataContext as IAuxiliaryCommandsContainer;
            if (commandContainer != null)
            {
                if (commandContainer.Commands != null)
                {
                    if (commandContainer.Commands.Count > 0)
                    {
                        // Lets ContextMenuHelper mark drags as handled while this element's menu
                        // is open.
                        element.ManipulationDelta += ContextMenuHelper.ContextMenuOwner_ManipulationDelta;

                        var contextMenu = new ContextMenu();
                        contextMenu.IsZoomEnabled = false;
                        contextMenu.Opened += ContextMenu_Opened;
                        contextMenu.Closed += ContextMenu_Closed;

                        ContextMenuService.SetContextMenu(element, contextMenu);

                        GamesHubMenuItem menuItem;
                        foreach (var c in commandContainer.Commands)
                        {
                            menuItem = new GamesHubMenuItem();
                            menuItem.DataContext = c;
                            // Copies the element's flow direction, so right-to-left layouts lay
                            // out the menu items the same way.
                            menuItem.FlowDirection = element.FlowDirection;

                            contextMenu.Items.Add(menuItem);

                            // Both bindings resolve against the command object set as DataContext
                            // above, taking Header from its Description and Command from its
                            // Command.
                            menuItem.SetBinding(MenuItem.HeaderProperty, new Binding(DescriptionPropertyName));
                            menuItem.SetBinding(MenuItem.CommandProperty, new Binding(CommandPropertyName));
                        }
                    }
                }
            }
        }

        public static void ReleaseContextMenu(FrameworkElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Does nothing when no menu is attached, which covers elements whose DataContext had
            // no commands. The items inside the menu are left as they are.
            var contextMenu = ContextMenuService.GetContextMenu(element);
            if (contextMenu != null)
            {
                element.ManipulationDelta -= ContextMenuHelper.ContextMenuOwner_ManipulationDelta;

                contextMenu.Opened -= ContextMenu_Opened;
                contextMenu.Closed -= ContextMenu_Closed;
                ContextMenuService.SetContextMenu(element, null);
            }
        }

        private static void ContextMenu_Opened(object sender, RoutedEventArgs e)
        {
            // Stops animation for tiles in the AnimatedGroup freeze group while the menu is shown;
            // ContextMenu_Closed resumes it.
            HubTileService.FreezeGroup("AnimatedGroup");
        }

        private static void ContextMenu_Closed(object sender, RoutedEventArgs e)
        {
            HubTileService.UnfreezeGroup("AnimatedGroup");
        }
    }
}
