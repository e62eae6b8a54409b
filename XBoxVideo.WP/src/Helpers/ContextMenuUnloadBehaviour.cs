/*
 * Lets XAML make a ContextMenu drop its DataContext when it unloads. Setting the attached
 * UnloadDataContext property to true makes ContextMenuUnloader attach a fresh
 * ContextMenuUnloadBehaviour. That behaviour subscribes to the menu's Unloaded event and clears
 * the menu's DataContext there.
 */
using System.Linq;
using System.Windows;
using System.Windows.Interactivity;
using Microsoft.Phone.Controls;
using XBoxVideo.WP.Helpers;

namespace XBoxVideo.WP.Helpers 
{
    public class ContextMenuUnloadBehaviour : Behavior<ContextMenu> 
    {
        protected override void OnAttached() 
        {
            base.OnAttached();
            AssociatedObject.Unloaded += AssociatedObject_Unloaded;
        }

        //When the ContextMenu is unloaded we've detected that the data context will not be used again. Clear it
        private void AssociatedObject_Unloaded(object sender, RoutedEventArgs e) 
        {
            var menu = AssociatedObject;
            if (menu != null) 
            {
                // ClearValue removes the local value rather than assigning null, so a value
                // inherited from the element tree can apply again.
                menu.ClearValue(ContextMenu.DataContextProperty);
            }
        }

        protected override void OnDetaching() 
        {
            base.OnDetaching();
        }
    }

    public static class ContextMenuUnloader 
    {
        /// <summary>
        /// Defaults to false. The change callback acts only on a switch to true, so setting the
        /// property back to false leaves any attached behaviour in place.
        /// </summary>
        public static readonly DependencyProperty UnloadDataContextProperty =
            DependencyProperty.RegisterAttached("UnloadDataContext", typeof(bool), typeof(ContextMenuUnloader), new PropertyMetadata(false, OnUnloadDataContext));

        public static bool GetUnloadDataContext(DependencyObject obj) 
        {
            return (bool)obj.GetValue(UnloadDataContextProperty);
        }

        public static void SetUnloadDataContext(DependencyObject obj, bool value) 
        {
            obj.SetValue(UnloadDataContextProperty, value);
        }

        private static void OnUnloadDataContext(DependencyObject sender, DependencyPropertyChangedEventArgs args) 
        {
            if ((bool)args.NewValue) 
            {
                var behaviors = System.Windows.Interactivity.Interaction.GetBehaviors(sender);

                //We add the behavior fresh every time. So clear out the old one if it exists
                foreach (var behavior in behaviors.OfType<ContextMenuUnloadBehaviour>().ToList()) 
                {
                    behaviors.Remove(behavior);
                }

                var behaviour = new ContextMenuUnloadBehaviour();
                behaviors.Add(behaviour);
            }
        }
    }
}
