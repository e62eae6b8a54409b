// Stands in for the Windows Phone platform's controls XBoxVideo's pages use beyond those GamesHub's
// use (System.Windows.Controls ListBox, ListBoxItem, ProgressBar, RadioButton;
// System.Windows.Documents.Run; RoutedPropertyChangedEventArgs, ExceptionRoutedEventArgs; merged
// resource dictionaries): a list box selects only what is chosen, a radio button unchecks the others
// of its group; nothing is drawn.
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
    using System.Windows;
    using System.Windows.Controls.Primitives;

    /// <summary>A list whose selection is only what is chosen (nothing is selected on its own).</summary>
    public class ListBox : Selector
    {
        internal override void OnShowing()
        {
        }

        internal override void OnItemsChanged()
        {
            if (this.SelectedItem != null && !this.Items.Contains(this.SelectedItem))
            {
                this.SelectedIndex = -1;
            }
        }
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
                owner.SelectedItem = this;
            }
        }
    }

    public class ProgressBar : Control
    {
        public static readonly DependencyProperty ValueProperty =
            DependencyProperty.Register("Value", typeof(double), typeof(ProgressBar), new PropertyMetadata(0.0));

        public double Minimum { get; set; }

        public double Maximum { get; set; } = 100;

        /// <summary>
        /// Value is not kept between Minimum and Maximum here, and Minimum and Maximum are plain
        /// properties. The platform's ProgressBar coerces Value into that range, and Minimum and
        /// Maximum are dependency properties there.
        /// </summary>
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

        protected internal override void OnToggle()
        {
            this.IsChecked = true;
        }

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
            // Buttons with no GroupName all count as one group across the whole tree here. On the
            // platform, such buttons are grouped only with siblings under the same parent.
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
