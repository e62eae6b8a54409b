// Stands in for the Windows Phone platform's Pivot, Panorama and LongListSelector and for the Windows
// Phone Toolkit's ContextMenu, MenuItem, HubTileService and page transitions, as GamesHub.View uses
// them. Pivot and Panorama keep their items, a bindable title, bindable item headers and the selected one (raising
// SelectionChanged); a context menu raises Opened/Closed as IsOpen changes and opens on a Hold of its owner
// left unhandled; hub tile groups are kept frozen or not; a transition raises Completed when begun. Nothing is drawn.
namespace Microsoft.Phone.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;

    public class PivotItem : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(PivotItem), null);

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }
    }

    public class Pivot : Selector
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Pivot), null);

        public object Title
        {
            get { return this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }
    }

    public class PanoramaItem : ContentControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(PanoramaItem), null);

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }

        public Orientation Orientation { get; set; }
    }

    public class Panorama : Selector
    {
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(object), typeof(Panorama), null);

        public object Title
        {
            get { return this.GetValue(TitleProperty); }
            set { this.SetValue(TitleProperty, value); }
        }

        /// <summary>Gets or sets the item shown first; setting it selects it.</summary>
        public object DefaultItem
        {
            // Reading this gives the current SelectedItem, whereas the phone's Panorama keeps
            // DefaultItem as a value of its own that stays put as the user pans to other items.
            get
            {
                return this.SelectedItem;
            }

            set
            {
                this.SelectedItem = value;
            }
        }
    }

    /// <summary>A list with an optional header above its items.</summary>
    public partial class LongListSelector : Selector
    {
        public static readonly DependencyProperty ListHeaderProperty =
            DependencyProperty.Register("ListHeader", typeof(object), typeof(LongListSelector), null);

        public object ListHeader
        {
            get { return this.GetValue(ListHeaderProperty); }
            set { this.SetValue(ListHeaderProperty, value); }
        }

        public DataTemplate GroupHeaderTemplate { get; set; }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                if (this.ListHeader is FrameworkElement)
                {
                    yield return this.ListHeader;
                }

                foreach (object child in base.LogicalChildren)
                {
                    yield return child;
                }
            }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            if (dp == ListHeaderProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                this.RemoveLogicalChild(oldValue);
                this.AddLogicalChild(newValue);
            }

            base.OnValueChanged(dp, oldValue, newValue);
        }
    }

    /// <summary>A context-menu entry: it keeps its header and command.</summary>
    public class MenuItem : ItemsControl
    {
        public static readonly DependencyProperty HeaderProperty =
            DependencyProperty.Register("Header", typeof(object), typeof(MenuItem), null);

        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register("Command", typeof(ICommand), typeof(MenuItem), null);

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register("CommandParameter", typeof(object), typeof(MenuItem), null);

        public event RoutedEventHandler Click;

        public object Header
        {
            get { return this.GetValue(HeaderProperty); }
            set { this.SetValue(HeaderProperty, value); }
        }

        public ICommand Command
        {
            get { return (ICommand)this.GetValue(CommandProperty); }
            set { this.SetValue(CommandProperty, value); }
        }

        public object CommandParameter
        {
            get { return this.GetValue(CommandParameterProperty); }
            set { this.SetValue(CommandParameterProperty, value); }
        }

        /// <summary>Host side: taps the entry (raises Click, runs Command, closes its menu).</summary>
        public void PerformClick()
        {
            if (this.Click != null)
            {
                this.Click(this, new RoutedEventArgs { OriginalSource = this });
            }

            if (this.Command != null && this.Command.CanExecute(this.CommandParameter))
            {
                this.Command.Execute(this.CommandParameter);
            }

            ContextMenu menu = this.Parent as ContextMenu;
            if (menu != null)
            {
                menu.IsOpen = false;
            }
        }
    }

    /// <summary>A long-press menu: IsOpen raises Opened and Closed.</summary>
    public class ContextMenu : ItemsControl
    {
        public static readonly DependencyProperty IsOpenProperty =
            DependencyProperty.Register("IsOpen", typeof(bool), typeof(ContextMenu), new PropertyMetadata(false));

        public event RoutedEventHandler Opened;

        public event RoutedEventHandler Closed;

        public bool IsOpen
        {
            get { return (bool)this.GetValue(IsOpenProperty); }
            set { this.SetValue(IsOpenProperty, value); }
        }

        /// <summary>
        /// This is kept but never read, so nothing is zoomed; the toolkit's menu zooms out the page
        /// behind an open menu when this is true.
        /// </summary>
        public bool IsZoomEnabled { get; set; }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsOpenProperty && !object.Equals(oldValue, newValue))
            {
                RoutedEventHandler handler = (bool)newValue ? this.Opened : this.Closed;
                if (handler != null)
                {
                    handler(this, new RoutedEventArgs { OriginalSource = this });
                }
            }
        }
    }

    /// <summary>Attaches a context menu to an element.</summary>
    public static class ContextMenuService
    {
        public static readonly DependencyProperty ContextMenuProperty =
            DependencyProperty.RegisterAttached("ContextMenu", typeof(ContextMenu), typeof(ContextMenuService), new PropertyMetadata(null, OnContextMenuChanged));

        public static ContextMenu GetContextMenu(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return (ContextMenu)element.GetValue(ContextMenuProperty);
        }

        public static void SetContextMenu(DependencyObject element, ContextMenu value)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            element.SetValue(ContextMenuProperty, value);
        }

        /// <summary>
        /// The menu takes its owner's DataContext (and follows it), as on the phone, and opens on a
        /// Hold of its owner that the owner's earlier handlers left unhandled.
        /// </summary>
        private static void OnContextMenuChanged(DependencyObject owner, DependencyPropertyChangedEventArgs e)
        {
            ContextMenu menu = e.NewValue as ContextMenu;
            if (menu != null)
            {
                menu.SetBinding(FrameworkElement.DataContextProperty, new System.Windows.Data.Binding("DataContext") { Source = owner });
                ((UIElement)owner).Hold += (sender, args) =>
                {
                    if (!args.Handled)
                    {
                        menu.IsOpen = true;
                    }
                };
            }
        }
    }

    /// <summary>Hub tiles animate in groups; a frozen group stops until unfrozen.</summary>
    public static class HubTileService
    {
        private static readonly HashSet<string> FrozenGroups = new HashSet<string>();

        /// <summary>
        /// This only records the group name and no tile animates here, whereas the toolkit stops
        /// the flipping of the hub tiles in that group.
        /// </summary>
        public static void FreezeGroup(string group)
        {
            lock (FrozenGroups)
            {
                FrozenGroups.Add(group);
            }
        }

        public static void UnfreezeGroup(string group)
        {
            lock (FrozenGroups)
            {
                FrozenGroups.Remove(group);
            }
        }
    }

    /// <summary>
    /// This declares only Begin; the toolkit's ITransition also has Completed and the pause,
    /// resume, seek and stop members.
    /// </summary>
    public interface ITransition
    {
        void Begin();
    }

    /// <summary>A transition run on one element: Begin raises Completed (nothing is animated).</summary>
    internal sealed class ElementTransition : ITransition
    {
        private readonly UIElement element;

        internal ElementTransition(UIElement element)
        {
            this.element = element;
        }

        public event EventHandler Completed;

        /// <summary>
        /// Completed is raised at once and on the caller's thread, whereas the toolkit raises it
        /// after the animation has run.
        /// </summary>
        public void Begin()
        {
            if (this.Completed != null)
            {
                this.Completed(this.element, EventArgs.Empty);
            }
        }
    }

    public abstract class TransitionElement : DependencyObject
    {
        public ITransition GetTransition(UIElement element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // Every transition type gets this same transition, whatever its Mode; the toolkit's
            // types each build their own animation for the mode.
            return new ElementTransition(element);
        }
    }

    public enum RotateTransitionMode
    {
        In90Clockwise,
        In90Counterclockwise,
        In180Clockwise,
        In180Counterclockwise,
        Out90Clockwise,
        Out90Counterclockwise,
        Out180Clockwise,
        Out180Counterclockwise,
    }

    public enum SlideTransitionMode
    {
        SlideUpFadeIn,
        SlideUpFadeOut,
        SlideDownFadeIn,
        SlideDownFadeOut,
        SlideLeftFadeIn,
        SlideLeftFadeOut,
        SlideRightFadeIn,
        SlideRightFadeOut,
    }

    public enum SwivelTransitionMode
    {
        FullScreenIn,
        FullScreenOut,
        ForwardIn,
        ForwardOut,
        BackwardIn,
        BackwardOut,
    }

    public enum TurnstileTransitionMode
    {
        ForwardIn,
        ForwardOut,
        BackwardIn,
        BackwardOut,
    }

    public enum TurnstileFeatherTransitionMode
    {
        ForwardIn,
        ForwardOut,
        BackwardIn,
        BackwardOut,
    }

    public class RollTransition : TransitionElement
    {
    }

    public class RotateTransition : TransitionElement
    {
        public RotateTransitionMode Mode { get; set; }
    }

    public class SlideTransition : TransitionElement
    {
        public SlideTransitionMode Mode { get; set; }
    }

    public class SwivelTransition : TransitionElement
    {
        public SwivelTransitionMode Mode { get; set; }
    }

    public class TurnstileTransition : TransitionElement
    {
        public TurnstileTransitionMode Mode { get; set; }
    }

    public class TurnstileFeatherTransition : TransitionElement
    {
        public TurnstileFeatherTransitionMode Mode { get; set; }
    }
}
