// Stands in for the Windows Phone platform's item controls, selection events, DrawingSurface and key
// events that GamesHub.View's pages and controls use. An items control keeps its items (or a copy of
// its ItemsSource that follows the source's changes) and builds its ItemTemplate for each item of
// the source, with the item as its DataContext; nothing is laid out or drawn.
namespace System.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Windows;

    /// <summary>The items of an ItemsControl: elements among them are the control's logical children.</summary>
    public class ItemCollection : Collection<object>
    {
        private readonly ItemsControl owner;

        internal ItemCollection(ItemsControl owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// This accepts items even while ItemsSource is set, whereas Silverlight's ItemCollection
        /// throws InvalidOperationException on any change made while the control uses an
        /// ItemsSource.
        /// </summary>
        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            this.owner.AddLogicalChild(item);
            this.owner.OnItemsChanged();
        }

        protected override void RemoveItem(int index)
        {
            object item = this[index];
            base.RemoveItem(index);
            this.owner.RemoveLogicalChild(item);
            this.owner.OnItemsChanged();
        }

        protected override void SetItem(int index, object item)
        {
            object old = this[index];
            base.SetItem(index, item);
            this.owner.RemoveLogicalChild(old);
            this.owner.AddLogicalChild(item);
            this.owner.OnItemsChanged();
        }

        protected override void ClearItems()
        {
            List<object> old = new List<object>(this);
            base.ClearItems();
            foreach (object item in old)
            {
                this.owner.RemoveLogicalChild(item);
            }

            this.owner.OnItemsChanged();
        }
    }

    /// <summary>A control showing a list of items, given directly or through ItemsSource.</summary>
    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ItemsControl), null);

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ItemsControl), null);

        private ItemCollection items;

        private readonly List<FrameworkElement> generated = new List<FrameworkElement>();

        public ItemCollection Items
        {
            get
            {
                if (this.items == null)
                {
                    this.items = new ItemCollection(this);
                }

                return this.items;
            }
        }

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)this.GetValue(ItemsSourceProperty); }
            set { this.SetValue(ItemsSourceProperty, value); }
        }

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)this.GetValue(ItemTemplateProperty); }
            set { this.SetValue(ItemTemplateProperty, value); }
        }

        internal override IEnumerable<object> LogicalChildren
        {
            get
            {
                foreach (object child in base.LogicalChildren)
                {
                    yield return child;
                }

                if (this.items != null)
                {
                    foreach (object item in this.items)
                    {
                        if (item is FrameworkElement)
                        {
                            yield return item;
                        }
                    }
                }

                foreach (FrameworkElement element in this.generated)
                {
                    yield return element;
                }
            }
        }

        internal virtual void OnItemsChanged()
        {
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == ItemsSourceProperty && !object.ReferenceEquals(oldValue, newValue))
            {
                INotifyCollectionChanged oldSource = oldValue as INotifyCollectionChanged;
                if (oldSource != null)
                {
                    oldSource.CollectionChanged -= this.ItemsSource_CollectionChanged;
                }

                INotifyCollectionChanged newSource = newValue as INotifyCollectionChanged;
                if (newSource != null)
                {
                    newSource.CollectionChanged += this.ItemsSource_CollectionChanged;
                }

                this.CopyItemsSource();
            }
        }

        /// <summary>
        /// Any change to the source clears and rebuilds every item and generated element, so the
        /// elements of items that stayed are replaced; Silverlight applies only the change and
        /// keeps the containers of unchanged items.
        /// </summary>
        private void ItemsSource_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.CopyItemsSource();
        }

        private void CopyItemsSource()
        {
            this.Items.Clear();
            foreach (FrameworkElement element in this.generated)
            {
                this.RemoveLogicalChild(element);
            }

            this.generated.Clear();
            IEnumerable source = this.ItemsSource;
            if (source != null)
            {
                foreach (object item in source)
                {
                    this.Items.Add(item);
                    // The template content is made straight for each item that is not itself an
                    // element, with no container around it, and it becomes a logical child of the
                    // control.
                    FrameworkElement element = !(item is UIElement) && this.ItemTemplate != null && this.ItemTemplate.ContentFactory != null ? this.ItemTemplate.ContentFactory(null) as FrameworkElement : null;
                    if (element != null)
                    {
                        this.generated.Add(element);
                        this.AddLogicalChild(element);
                        element.DataContext = item;
                    }
                }
            }
        }
    }

    public class SelectionChangedEventArgs : RoutedEventArgs
    {
        public SelectionChangedEventArgs(IList removedItems, IList addedItems)
        {
            this.RemovedItems = removedItems;
            this.AddedItems = addedItems;
        }

        public IList AddedItems { get; private set; }

        public IList RemovedItems { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

    /// <summary>A Direct3D drawing surface: keeps the content provider it is given.</summary>
    public class DrawingSurface : FrameworkElement
    {
        public object ContentProvider { get; private set; }

        /// <summary>
        /// This only stores the provider and nothing is ever drawn, whereas the phone's
        /// DrawingSurface renders the provider's Direct3D content.
        /// </summary>
        public void SetContentProvider(object provider)
        {
            this.ContentProvider = provider;
        }
    }

    public partial class ScrollViewer
    {
        public double ScrollableHeight
        {
            get
            {
                FrameworkElement content = this.Content as FrameworkElement;
                return content != null ? Math.Max(0, content.ActualHeight - this.ActualHeight) : 0;
            }
        }
    }
}

namespace System.Windows.Input
{
    using System.Windows;

    /// <summary>
    /// Only a few of Silverlight's keys are defined, at the same numbers; other keys have no name
    /// here.
    /// </summary>
    public enum Key
    {
        None = 0,
        Back = 1,
        Tab = 2,
        Enter = 3,
        Space = 9,
        Unknown = 255,
    }

    public class KeyEventArgs : RoutedEventArgs
    {
        public Key Key { get; set; }

        public bool Handled { get; set; }
    }

    public delegate void KeyEventHandler(object sender, KeyEventArgs e);
}

namespace System.Windows.Documents
{
    // GamesHub.View imports this namespace but uses none of its types; this internal type only
    // makes the namespace exist.
    internal sealed class NamespacePlaceholder
    {
    }
}

namespace Windows.Foundation
{
    /// <summary>A WinRT width and height (the avatar renderer's window and resolution).</summary>
    public struct Size
    {
        public Size(float width, float height)
            : this()
        {
            this.Width = width;
            this.Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }
    }
}

namespace System.Windows.Controls.Primitives
{
    using System;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>An items control with one selected item (the base of the phone's Pivot, Panorama and LongListSelector here).</summary>
    public class Selector : ItemsControl
    {
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(Selector), new PropertyMetadata(-1));

        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register("SelectedItem", typeof(object), typeof(Selector), null);

        private bool selecting;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get { return (int)this.GetValue(SelectedIndexProperty); }
            set { this.SetValue(SelectedIndexProperty, value); }
        }

        public object SelectedItem
        {
            get { return this.GetValue(SelectedItemProperty); }
            set { this.SetValue(SelectedItemProperty, value); }
        }

        /// <summary>Once shown, a selector with items has one selected (the first unless one was chosen).</summary>
        internal override void OnShowing()
        {
            base.OnShowing();
            this.OnItemsChanged();
        }

        internal override void OnItemsChanged()
        {
            if (!this.IsLoaded && this.SelectedItem == null)
            {
                return;
            }

            int index = this.SelectedItem != null ? this.Items.IndexOf(this.SelectedItem) : -1;
            if (index < 0 && this.Items.Count > 0)
            {
                index = Math.Min(Math.Max(this.SelectedIndex, 0), this.Items.Count - 1);
            }

            this.Select(index);
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (this.selecting)
            {
                return;
            }

            if (dp == SelectedIndexProperty)
            {
                int index = (int)newValue;
                if (index < -1 || index >= this.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                this.Select(index, oldValue is int && (int)oldValue >= 0 && (int)oldValue < this.Items.Count ? this.Items[(int)oldValue] : null);
            }
            else if (dp == SelectedItemProperty)
            {
                this.Select(this.Items.IndexOf(newValue), oldValue);
            }
        }

        private void Select(int index)
        {
            this.Select(index, this.SelectedItem);
        }

        private void Select(int index, object oldItem)
        {
            object newItem = index >= 0 ? this.Items[index] : null;
            this.selecting = true;
            try
            {
                this.SelectedIndex = index;
                this.SelectedItem = newItem;
            }
            finally
            {
                this.selecting = false;
            }

            if (!object.ReferenceEquals(oldItem, newItem) && this.SelectionChanged != null)
            {
                this.SelectionChanged(
                    this,
                    new SelectionChangedEventArgs(oldItem != null ? new[] { oldItem } : new object[0], newItem != null ? new[] { newItem } : new object[0]) { OriginalSource = this });
            }
        }
    }
}

namespace System.Windows.Media
{
    public static partial class Colors
    {
        public static Color DarkGray
        {
            get { return Color.FromArgb(255, 169, 169, 169); }
        }
    }
}

namespace System.ComponentModel
{
    using System.Windows;

    /// <summary>Whether an element is shown by a designer: an attached value, false unless set.</summary>
    public static class DesignerProperties
    {
        public static readonly DependencyProperty IsInDesignModeProperty =
            DependencyProperty.RegisterAttached("IsInDesignMode", typeof(bool), typeof(DesignerProperties), new PropertyMetadata(false));

        public static bool GetIsInDesignMode(DependencyObject element)
        {
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            return (bool)element.GetValue(IsInDesignModeProperty);
        }
    }
}
