// Stands in for the Windows Phone platform's list and selection controls (System.Windows.Controls
// ItemsControl, ListBox, ListBoxItem, ProgressBar, RadioButton; System.Windows.Documents.Run;
// RoutedPropertyChangedEventArgs, ExceptionRoutedEventArgs) as XBoxVideo's pages use them: items
// are kept (from Items or ItemsSource), selecting raises SelectionChanged; nothing is drawn.
namespace System.Windows
{
    using System;

    public delegate void RoutedPropertyChangedEventHandler<T>(object sender, RoutedPropertyChangedEventArgs<T> e);

    public class RoutedPropertyChangedEventArgs<T> : RoutedEventArgs
    {
        public RoutedPropertyChangedEventArgs(T oldValue, T newValue)
        {
            this.OldValue = oldValue;
            this.NewValue = newValue;
        }

        public T OldValue { get; private set; }

        public T NewValue { get; private set; }
    }

    public class ExceptionRoutedEventArgs : RoutedEventArgs
    {
        public ExceptionRoutedEventArgs(Exception errorException)
        {
            this.ErrorException = errorException;
        }

        public Exception ErrorException { get; private set; }
    }
}

namespace System.Windows.Documents
{
    using System.Windows;

    /// <summary>A run of text inside a TextBlock.</summary>
    public class Run : DependencyObject
    {
        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof(string), typeof(Run), new PropertyMetadata(string.Empty));

        public string Text
        {
            get { return (string)this.GetValue(TextProperty); }
            set { this.SetValue(TextProperty, value); }
        }

        public string Name { get; set; }
    }
}

namespace System.Windows.Controls
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Collections.Specialized;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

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

    /// <summary>The items of an ItemsControl; items that are elements become its children.</summary>
    public sealed class ItemCollection : ObservableCollection<object>
    {
        private readonly ItemsControl owner;

        internal ItemCollection(ItemsControl owner)
        {
            this.owner = owner;
        }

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

    /// <summary>A control that shows a list: its own Items, or those of ItemsSource (followed while it changes).</summary>
    public class ItemsControl : Control
    {
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable), typeof(ItemsControl), null);

        public static readonly DependencyProperty ItemTemplateProperty =
            DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(ItemsControl), null);

        private ItemCollection items;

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

                if (this.items != null && this.ItemsSource == null)
                {
                    foreach (object item in this.items.ToList())
                    {
                        if (item is FrameworkElement)
                        {
                            yield return item;
                        }
                    }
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
                    oldSource.CollectionChanged -= this.OnSourceChanged;
                }

                INotifyCollectionChanged newSource = newValue as INotifyCollectionChanged;
                if (newSource != null)
                {
                    newSource.CollectionChanged += this.OnSourceChanged;
                }

                this.Refill();
            }
        }

        private void OnSourceChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            this.Refill();
        }

        private void Refill()
        {
            IEnumerable source = this.ItemsSource;
            this.Items.Clear();
            if (source != null)
            {
                foreach (object item in source.Cast<object>().ToList())
                {
                    this.Items.Add(item);
                }
            }
        }
    }
}

namespace System.Windows.Controls.Primitives
{
    using System;
    using System.Collections;
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>An items control with one selected item; changing it raises SelectionChanged.</summary>
    public class Selector : ItemsControl
    {
        private int selectedIndex = -1;

        public event SelectionChangedEventHandler SelectionChanged;

        public int SelectedIndex
        {
            get
            {
                return this.selectedIndex;
            }

            set
            {
                if (value < -1 || value >= this.Items.Count)
                {
                    throw new ArgumentOutOfRangeException("value", "The index " + value + " is not among the " + this.Items.Count + " items.");
                }

                this.Select(value);
            }
        }

        public object SelectedItem
        {
            get { return this.selectedIndex >= 0 && this.selectedIndex < this.Items.Count ? this.Items[this.selectedIndex] : null; }
            set { this.Select(value == null ? -1 : this.Items.IndexOf(value)); }
        }

        /// <summary>Gets a value indicating whether the first item is selected as soon as there is one (pivots and panoramas).</summary>
        internal virtual bool SelectsFirstItem
        {
            get { return false; }
        }

        internal override void OnItemsChanged()
        {
            if (this.selectedIndex >= this.Items.Count)
            {
                this.Select(-1);
            }

            if (this.selectedIndex < 0 && this.SelectsFirstItem && this.Items.Count > 0)
            {
                this.Select(0);
            }
        }

        private void Select(int index)
        {
            if (index == this.selectedIndex)
            {
                return;
            }

            object old = this.SelectedItem;
            this.selectedIndex = index;
            ListBoxItem oldContainer = old as ListBoxItem;
            if (oldContainer != null)
            {
                oldContainer.IsSelected = false;
            }

            object added = this.SelectedItem;
            ListBoxItem newContainer = added as ListBoxItem;
            if (newContainer != null)
            {
                newContainer.IsSelected = true;
            }

            if (this.SelectionChanged != null)
            {
                this.SelectionChanged(this, new SelectionChangedEventArgs(old != null ? new ArrayList { old } : new ArrayList(), added != null ? new ArrayList { added } : new ArrayList()) { OriginalSource = this });
            }
        }

        internal void OnContainerSelected(ListBoxItem container)
        {
            int index = this.Items.IndexOf(container);
            if (index >= 0)
            {
                this.Select(index);
            }
        }
    }
}

namespace System.Windows.Controls
{
    using System;
    using System.Windows;
    using System.Windows.Controls.Primitives;

    public class ListBox : Selector
    {
    }

    public class ListBoxItem : ContentControl
    {
        public static readonly DependencyProperty IsSelectedProperty =
            DependencyProperty.Register("IsSelected", typeof(bool), typeof(ListBoxItem), new PropertyMetadata(false));

        public bool IsSelected
        {
            get { return (bool)this.GetValue(IsSelectedProperty); }
            set { this.SetValue(IsSelectedProperty, value); }
        }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            Selector owner = this.Parent as Selector;
            if (dp == IsSelectedProperty && (bool)newValue && owner != null)
            {
                owner.OnContainerSelected(this);
            }
        }
    }

    public class ProgressBar : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(ProgressBar), new PropertyMetadata(0.0));

        public double Minimum { get; set; }

        public double Maximum { get; set; }

        public double Value
        {
            get { return (double)this.GetValue(ValueProperty); }
            set { this.SetValue(ValueProperty, value); }
        }

        public bool IsIndeterminate { get; set; }
    }

    /// <summary>A toggle button that unchecks the others of its group (same GroupName under the same root) when checked.</summary>
    public class RadioButton : ToggleButton
    {
        public string GroupName { get; set; }

        internal override void OnValueChanged(DependencyProperty dp, object oldValue, object newValue)
        {
            base.OnValueChanged(dp, oldValue, newValue);
            if (dp == IsCheckedProperty && (bool?)newValue == true)
            {
                FrameworkElement root = this;
                while (root.Parent is FrameworkElement)
                {
                    root = (FrameworkElement)root.Parent;
                }

                this.UncheckOthers(root);
            }
        }

        private void UncheckOthers(FrameworkElement element)
        {
            RadioButton other = element as RadioButton;
            if (other != null && other != this && other.GroupName == this.GroupName && other.IsChecked == true)
            {
                other.IsChecked = false;
            }

            foreach (object child in new System.Collections.Generic.List<object>(element.LogicalChildren))
            {
                FrameworkElement childElement = child as FrameworkElement;
                if (childElement != null)
                {
                    this.UncheckOthers(childElement);
                }
            }
        }
    }
}

namespace System.Windows
{
    using System.Collections.ObjectModel;

    /// <summary>Merged dictionaries: a key not in the dictionary itself is looked up in them, the last added first.</summary>
    public partial class ResourceDictionary
    {
        private Collection<ResourceDictionary> mergedDictionaries;

        public Collection<ResourceDictionary> MergedDictionaries
        {
            get
            {
                if (this.mergedDictionaries == null)
                {
                    this.mergedDictionaries = new Collection<ResourceDictionary>();
                }

                return this.mergedDictionaries;
            }
        }

        private object FindMerged(object key)
        {
            if (this.mergedDictionaries == null)
            {
                return null;
            }

            for (int i = this.mergedDictionaries.Count - 1; i >= 0; i--)
            {
                object value = this.mergedDictionaries[i][key];
                if (value != null)
                {
                    return value;
                }
            }

            return null;
        }
    }
}
